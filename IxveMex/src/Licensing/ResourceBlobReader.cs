/*
 * Turns an embedded resource stream into raw bytes by reading a one-byte flag header followed by
 * the payload. Flag bit 1 means the payload is DES-encrypted, with its IV and key held in its
 * first 16 bytes. Flag bit 2 means it is deflate-compressed, and decryption always runs before
 * decompression.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;
using System.IO.Compression;

namespace Licensing
{
    internal sealed class ResourceBlobReader
    {
        internal static byte[] DecodeBlob(Stream stream)
        {
            byte flags = (byte)stream.ReadByte();
            // The buffer is sized from stream.Length, so the stream must be seekable and
            // positioned at its start.
            byte[] data = new byte[stream.Length - 1];
            stream.Read(data, 0, data.Length);
            if ((flags & 1) != 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                Buffer.BlockCopy(data, 0, iv, 0, 8);
                des.IV = iv;
                byte[] key = new byte[8];
                // Bytes 8 to 15 hold the key; when all eight are zero, the assembly's public key
                // token is used instead.
                Buffer.BlockCopy(data, 8, key, 0, 8);
                bool keyIsEmpty = true;
                foreach (byte keyByte in key)
                {
                    if (keyByte != 0)
                    {
                        keyIsEmpty = false;
                        break;
                    }
                }
                if (keyIsEmpty)
                {
                    key = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
                }
                des.Key = key;
                // The ciphertext starts right after the 16 IV and key bytes.
                data = des.CreateDecryptor().
                TransformFinalBlock(data, 16, data.Length - 16);
            }
            if ((flags & 2) != 0)
            {
                try
                {
                    MemoryStream input = new MemoryStream(data);
                    DeflateStream deflate = new
                    DeflateStream(input,
                    CompressionMode.Decompress);
                    MemoryStream output = new
                    MemoryStream((int)input.Length * 2);
                    int bufferSize = 1000;
                    byte[] buffer = new
                    byte[bufferSize];
                    int read;
                    do
                    {
                        read =
                        deflate.Read(buffer, 0,
                        bufferSize);
                        if (read > 0)
                        {
                            output.Write(buffer, 0,
                            read);
                        }
                    }
                    while (read >= bufferSize);
                    data = output.ToArray();
                }
                catch (Exception)
                {
                }
            }
            // When neither flag is set, the payload is returned exactly as read.
            return data;
        }
    }
}
