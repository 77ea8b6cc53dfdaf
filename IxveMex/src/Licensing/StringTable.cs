/*
 * Holds one decoded byte blob, loaded from the manifest resource named by the assembly name
 * written twice, and serves strings from it by byte offset.
 */
namespace Licensing
{
    internal sealed class StringTable
    {
        static StringTable()
        {
            if (StringData == null)
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.IO.Stream stream = assembly.GetManifestResourceStream(assembly.GetName().Name + assembly.GetName().Name);
                StringData = ResourceBlobReader.DecodeBlob(stream);
            }
        }

        /// <summary>
        /// index is the byte offset of a length prefix: a top bit of 0 gives a 7-bit length in one
        /// byte, 10 gives a 14-bit length in two bytes, and 11 gives a 30-bit length in four bytes.
        /// For example, 0x81 0x04 gives (1&lt;&lt;8)|4 = 260, and since the length counts UTF-16LE
        /// bytes, that yields 130 characters.
        /// </summary>
        internal static string GetString(int index)
        {
            int length = 0;
            if ((StringData[index] & 128) == 0)
            {
                length = StringData[index];
                index += 1;
            }
            else if ((StringData[index] & 64) == 0)
            {
                length = (StringData[index] & ~128) << 8;
                length |= StringData[index + 1];
                index += 2;
            }
            else
            {
                length = (StringData[index] & ~192) << 24;
                length |= StringData[index + 1] << 16;
                length |= StringData[index + 2] << 8;
                length |= StringData[index + 3];
                index += 4;
            }
            if (length < 1)
                return string.Empty;
            string value = System.Text.Encoding.Unicode.GetString(StringData, index, length);
            // Interned, so repeated lookups at one offset share a single string instance.
            return string.Intern(value);
        }

        internal static readonly byte[] StringData;
    }
}
