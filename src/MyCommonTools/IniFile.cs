using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MyCommonTools
{
    /// <summary>
    /// Reads and writes one INI file ([Section] and Key=Value lines, names matched without regard
    /// to case). A value that is not there reads as an empty string; writing keeps every other line.
    /// </summary>
    public class IniFile
    {
        private string path;

        public IniFile(string iniPath)
        {
            path = iniPath;
        }

        public string IniReadValue(string section, string key)
        {
            List<string> lines = ReadLines();
            int i = FindKey(lines, section, key);
            if (i < 0) return "";
            string line = lines[i];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int i = FindKey(lines, section, key);
            if (i >= 0)
            {
                lines[i] = key + "=" + value;
            }
            else
            {
                // A new key goes at the end of its section; a new section at the end of the file.
                int s = FindSection(lines, section);
                if (s < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    int end = s + 1;
                    while (end < lines.Count && !lines[end].Trim().StartsWith("[")) end++;
                    while (end > s + 1 && lines[end - 1].Trim().Length == 0) end--;
                    lines.Insert(end, key + "=" + value);
                }
            }
            File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }

        /// <summary>
        /// An empty or unreadable value gives defaultValue; '.' and ',' are both read as the radix
        /// point.
        /// </summary>
        public static double GetDouble(IniFile ini, string section, string key, int defaultValue)
        {
            string s = ini.IniReadValue(section, key);
            if (s.Length == 0) return defaultValue;
            try
            {
                return MyConvert.ConvertToDoubleWithRadixPoint(s);
            }
            catch
            {
                return defaultValue;
            }
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(path)) return new List<string>();
            return new List<string>(File.ReadAllLines(path, Encoding.UTF8));
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string t = lines[i].Trim();
                if (t.StartsWith("[") && t.EndsWith("]")
                    && string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int s = FindSection(lines, section);
            if (s < 0) return -1;
            for (int i = s + 1; i < lines.Count; i++)
            {
                string t = lines[i].Trim();
                if (t.StartsWith("[")) break;
                if (t.StartsWith(";")) continue;
                int eq = t.IndexOf('=');
                if (eq > 0 && string.Equals(t.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
