/*
 * Finds the game's install folder from Steam uninstall registry entries, and reads and writes
 * strings stored as a 16-bit character count followed by UTF-16 bytes.
 */
using System;
using System.Text;
using Microsoft.Win32;
using System.IO;

namespace ETW_Formations_Extractor
{
    public class IOFunctions
    {
        public static string GetEmpireTotalWarDirectory()
        {
            string result = null;

            //First, we need to find the Empire Total War install path.
            if (string.IsNullOrEmpty(result))
                result = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Steam App 10500", "InstallLocation", "");

            // Each later lookup runs only if the earlier ones gave null or empty, so the first
            // InstallLocation found wins. If none is found, the result is null or the empty
            // default.
            if (string.IsNullOrEmpty(result))
                result = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Steam App 10600", "InstallLocation", "");

            if (string.IsNullOrEmpty(result))
                result = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Steam App 10500", "InstallLocation", "");

            if (string.IsNullOrEmpty(result))
                result = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Steam App 10600", "InstallLocation", "");

            return result;
        }

        public static string readCAString(BinaryReader reader)
        {
            // The prefix counts UTF-16 code units, not bytes, so a prefix of 5 reads 10 bytes.
            int stringSize = reader.ReadUInt16();
            return new string(Encoding.Unicode.GetChars(reader.ReadBytes(stringSize * 2)));
        }

        public static void writeCAString(BinaryWriter writer, string value)
        {
            // This writes the layout that readCAString reads. The cast keeps only the low 16 bits
            // of the length, so the prefix matches only for strings up to 65535 characters.
            writer.Write((UInt16)value.Length);
            writer.Write(Encoding.Unicode.GetBytes(value));
        }
    }
}
