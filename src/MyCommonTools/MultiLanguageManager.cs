using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MyCommonTools
{
    /// <summary>
    /// The program's strings in the current language. Language\Languages.ini lists the languages
    /// (ID from 1 in list order, the Excel translation file, the string file and the names of all
    /// languages in this one); a string file holds one "key TAB text" line per string. A
    /// translation workbook holds the same pairs on its first sheet: keys in column A, texts in
    /// column B, from row 2 (row 1 is the header).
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
        /// Rewrites every language's string file from its translation workbook, then reloads the
        /// current language. False when a workbook cannot be read; the string files read so far
        /// are already written.
        /// </summary>
        public bool GetDataFromExcel()
        {
            foreach (LanguageData lang in LanguagesInfo.Languages)
            {
                ExcelCommonOpt excel = new ExcelCommonOpt(startupPath + LanguagesInfo.TranslateDirectory + lang.TranslateFileName);
                if (!excel.ExcelWorkedOK())
                    return false;
                SortedDictionary<string, string> pairs = new SortedDictionary<string, string>(StringComparer.Ordinal);
                for (int row = 2; excel.GetCellContent(1, row, 1) != null; row++)
                    pairs[excel.GetCellContent(1, row, 1).ToString().Trim()] = excel.GetCellContent(1, row, 2, "").ToString().Replace("\r\n", "\n").Replace("\n", @"\r\n");
                excel.ExitExcel();
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> p in pairs)
                    lines.Add(p.Key + "\t" + p.Value);
                File.WriteAllLines(startupPath + lang.DataFile, lines.ToArray(), new UTF8Encoding(false));
            }
            return LoadStrings();
        }

        /// <summary>
        /// newFile is a copy of the reference (first) language's workbook, with every current key;
        /// each key that the old translation workbook has gets its old text, so only the new keys
        /// are left to translate.
        /// </summary>
        public bool GetUpdatedLanguageFile(string newFile, string oldFile)
        {
            ExcelCommonOpt old = new ExcelCommonOpt(oldFile);
            ExcelCommonOpt updated = new ExcelCommonOpt(newFile);
            if (!old.ExcelWorkedOK() || !updated.ExcelWorkedOK())
            {
                old.ExitExcel();
                updated.ExitExcel();
                return false;
            }
            Dictionary<string, object> oldTexts = new Dictionary<string, object>();
            for (int row = 2; old.GetCellContent(1, row, 1) != null; row++)
                oldTexts[old.GetCellContent(1, row, 1).ToString().Trim()] = old.GetCellContent(1, row, 2, "");
            old.ExitExcel();
            object text;
            for (int row = 2; updated.GetCellContent(1, row, 1) != null; row++)
            {
                if (oldTexts.TryGetValue(updated.GetCellContent(1, row, 1).ToString().Trim(), out text))
                    updated.SetCellContent(1, row, 2, text);
            }
            updated.OperationOK();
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
