using System;
using System.IO;
using System.Text;

namespace inicls
{
    public class IniControl
    {
        /// <summary>
        /// The value of key in [section] of a UTF-8 INI file, or "" when the file, the section or
        /// the key is missing. Names match without regard to case, as the Windows profile
        /// functions do.
        /// </summary>
        public static string getIni(string file, string section, string key)
        {
            if (!File.Exists(file))
            {
                return "";
            }
            string current = null;
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(eq + 1).Trim();
                }
            }
            return "";
        }
    }
}
