/*
 * Builds a machine fingerprint from WMI properties of three classes, interleaved with three
 * string-table separators, and reduces it to an MD5 hex string. Value computes this once and
 * caches it in a static field, so later calls return the same string without querying WMI again.
 * Each GetHardwareIdPart method chooses which WMI properties feed its part and reads them through
 * GetIdentifier, which yields the first readable value among a class's instances or an empty
 * string.
 */
using System;
using System.Text;
using System.Management;
using System.Security.Cryptography;
using Licensing;

namespace Licensing
{
    public sealed class MachineID
    {
        public MachineID()
        {

        }

        /// <summary>
        /// An empty value means not yet computed, so an empty result is recomputed on the next
        /// call.
        /// </summary>
        private static string cachedValue = string.Empty;

        public static string Value()
        {

            if (string.IsNullOrEmpty(cachedValue))
            {
                // The six parts are concatenated in this order before hashing, so reordering them
                // changes the resulting id.
                string[] parts = new string[6];
                parts[0] = StringTable.GetString(809);
                parts[1] = GetHardwareIdPart1();
                parts[2] = StringTable.GetString(824);
                parts[3] = GetHardwareIdPart2();
                parts[4] = StringTable.GetString(843);
                parts[5] = GetHardwareIdPart3();
                cachedValue = GetHash(string.Concat(parts));
            }

            return cachedValue;
        }

        private static string GetHash(string input)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // ASCIIEncoding turns every non-ASCII character into '?', so all such characters hash
            // alike.
            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] bytes = encoding.GetBytes(input);
            return GetHexString(md5.ComputeHash(bytes));
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits, high nibble first, and inserts a table
        /// separator after every second byte except the last. For example, byte 0x3F gives n2=3 and
        /// n1=15, producing "3F"; 16 MD5 bytes give 32 digits and 7 separators.
        /// </summary>
        private static string GetHexString(byte[] bytes)
        {
            string e = string.Empty;
            for (int i = 0; i < bytes.Length; i++)
            {
                Byte b = bytes[i];
                int n0 = (int)b;
                int n1 = n0 & 0xF;
                int n2 = (n0 >> 4) & 0xF;
                if (n2 > 9)
                    e += ((char)(n2 - 10 + (int)'A')).ToString();
                else
                    e += n2.ToString();
                if (n1 > 9)
                    e += ((char)(n1 - 10 + (int)'A')).ToString();
                else
                    e += n1.ToString();
                if ((i + 1) != bytes.Length && (i + 1) % 2 == 0)
                    e += StringTable.GetString(862);
            }
            return e;// byte array to hex string
        }

        /// <summary>
        /// Considers only instances whose filter property, as a string, equals a table string, and
        /// returns the first of their wanted property values that reads without throwing, or "".
        /// </summary>
        private static string GetIdentifier(string wmiClass, string wmiProperty, string filterProperty)
        {
            string ret = "";
            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (mo[filterProperty].ToString() == StringTable.GetString(865) && ret == "")
                {
                    try
                    {
                        ret = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first instance's property value that converts without throwing, or "" when
        /// there are no instances or every read fails.
        /// </summary>
        private static string GetIdentifier(string wmiClass, string wmiProperty)
        {
            string ret = "";
            ManagementClass mc = new ManagementClass(wmiClass);
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (ret == "")
                {
                    try
                    {
                        ret = mo[wmiProperty].ToString();
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// A fallback chain on one WMI class takes the first non-empty of the first three
        /// properties. If it gets as far as the third, an empty third is replaced by the fourth,
        /// and the fifth is appended either way.
        /// </summary>
        private static string GetHardwareIdPart1()
        {
            string ret = GetIdentifier(StringTable.GetString(874), StringTable.GetString(905));
            if (ret == "")
            {
                ret = GetIdentifier(StringTable.GetString(874), StringTable.GetString(922));
                if (ret == "")
                {
                    ret = GetIdentifier(StringTable.GetString(874), StringTable.GetString(945));
                    if (ret == "")
                    {
                        ret = GetIdentifier(StringTable.GetString(874), StringTable.GetString(954));
                    }
                    ret += GetIdentifier(StringTable.GetString(874), StringTable.GetString(979));
                }
            }
            return ret;
        }

        /// <summary>
        /// Concatenates six properties of a second class; an empty property adds nothing, so the
        /// whole part can be empty.
        /// </summary>
        private static string GetHardwareIdPart2()
        {
            string[] ret = new string[6];
            ret[0] = GetIdentifier(StringTable.GetString(1006), StringTable.GetString(954));
            ret[1] = GetIdentifier(StringTable.GetString(1006), StringTable.GetString(1027));
            ret[2] = GetIdentifier(StringTable.GetString(1006), StringTable.GetString(1062));
            ret[3] = GetIdentifier(StringTable.GetString(1006), StringTable.GetString(1099));
            ret[4] = GetIdentifier(StringTable.GetString(1006), StringTable.GetString(1124));
            ret[5] = GetIdentifier(StringTable.GetString(1006), StringTable.GetString(1147));
            return string.Concat(ret);
        }

        private static string GetHardwareIdPart3()
        {


            // Concatenates four properties of a third class in fixed order.
            return GetIdentifier(
                 StringTable.GetString(1162),
                 StringTable.GetString(1193)) +
                 GetIdentifier(
                 StringTable.GetString(1162),
                 StringTable.GetString(954)) +
                GetIdentifier(
                 StringTable.GetString(1162),
                 StringTable.GetString(945)) +
                GetIdentifier(
                 StringTable.GetString(1162),
                 StringTable.GetString(1099));


        }
    }
}
