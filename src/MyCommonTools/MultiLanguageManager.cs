using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MyCommonTools
{
    /// <summary>
    /// The program's strings in the current language. Language\Languages.ini lists the languages
    /// (ID from 1 in list order, the Excel translation file, the string file and the names of all
    /// languages in this one); a string file holds one "key TAB text" line per string.
    /// </summary>
    public class MultiLanguageManager
    {
        public class LanguageData
        {
            public int ID;
            public string TranslateFileName;
            public string DataFile;
        }

        public class LanguagesData
        {
            public string TranslateDirectory;
            public List<LanguageData> Languages = new List<LanguageData>();
        }

        public static LanguagesData LanguagesInfo;
        /// <summary>LanguageName[i, j]: the name of language j written in language i.</summary>
        public static string[,] LanguageName;

        public LanguageChangedHandler LanguageChangedListener;

        private string startupPath;
        private Dictionary<string, string> strings = new Dictionary<string, string>();

        public MultiLanguageManager(string startupPath)
        {
            this.startupPath = startupPath;
            IniFile ini = new IniFile(startupPath + @"\Language\Languages.ini");
            LanguagesInfo = new LanguagesData();
            LanguagesInfo.TranslateDirectory = ini.IniReadValue("Languages", "TranslateDirectory");
            int count = Convert.ToInt32(ini.IniReadValue("Languages", "Count"));
            LanguageName = new string[count, count];
            for (int i = 0; i < count; i++)
            {
                string sec = "Language" + (i + 1);
                LanguageData l = new LanguageData();
                l.ID = Convert.ToInt32(ini.IniReadValue(sec, "ID"));
                l.TranslateFileName = ini.IniReadValue(sec, "TranslateFileName");
                l.DataFile = ini.IniReadValue(sec, "DataFile");
                LanguagesInfo.Languages.Add(l);
                for (int j = 0; j < count; j++)
                    LanguageName[i, j] = ini.IniReadValue(sec, "Name" + (j + 1));
            }
            // The manager reloads its own strings first, so the listeners added later read the
            // new language.
            LanguageChangedListener = new LanguageChangedHandler(LoadStrings);
            LoadStrings();
        }

        /// <summary>
        /// Loads the strings of MyConfig.CurrentLanguage (an ID from 1); an unknown ID loads the first
        /// language.
        /// </summary>
        public bool LoadStrings()
        {
            LanguageData lang = LanguagesInfo.Languages.Find(l => l.ID == MyAppConfig.MyConfig.CurrentLanguage);
            if (lang == null) lang = LanguagesInfo.Languages[0];
            strings.Clear();
            foreach (string line in File.ReadAllLines(startupPath + lang.DataFile, Encoding.UTF8))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                    strings[line.Substring(0, tab).Trim()] = line.Substring(tab + 1).Replace(@"\r\n", "\r\n");
            }
            return true;
        }

        /// <summary>
        /// A key with no string (names from the device data among them) is shown as it is.
        /// </summary>
        public string GetLanguageString(string key)
        {
            string s;
            return strings.TryGetValue(key, out s) ? s : key;
        }
    }
}
