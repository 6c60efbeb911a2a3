/*
 * Writes small translation workbooks into the program's Language/Translate folder, imports them
 * and checks the imported strings, then merges an updated workbook with an older one. The language
 * text files are read at the start and written back in finally, and the strings are reloaded, so
 * the import's effect ends with the test.
 */
using System.IO;
using System.Windows.Forms;
using MyCommonTools;
using Xunit;

namespace AirConditionSelection.Tests
{
    /// <summary>The translation workbooks of the administrator's language tools.</summary>
    public class LanguageWorkbookTests
    {
        static readonly string Dir = Application.StartupPath + "/Language/";

        public LanguageWorkbookTests()
        {
            Fresh.Config();
        }

        /// <summary>
        /// Sheet 1 gets a Key and Text header, then one row per key and text pair from row 2 on;
        /// four arguments fill rows 2 and 3. keyText needs an even count, or keyText[i + 1] is out
        /// of range.
        /// </summary>
        static void Workbook(string file, params string[] keyText)
        {
            ExcelCommonOpt excel = new ExcelCommonOpt();
            excel.SetCellContent(1, 1, 1, "Key");
            excel.SetCellContent(1, 1, 2, "Text");
            for (int i = 0; i < keyText.Length; i += 2)
            {
                excel.SetCellContent(1, i / 2 + 2, 1, keyText[i]);
                excel.SetCellContent(1, i / 2 + 2, 2, keyText[i + 1]);
            }
            excel.SaveAs(file);
            excel.ExitExcel();
        }

        [Fact]
        public void WorkbookStringsReachTheProgramAndAnUpdatedFileKeepsOldTranslations()
        {
            string english = File.ReadAllText(Dir + "English.txt"), chinese = File.ReadAllText(Dir + "Chinese.txt");
            Directory.CreateDirectory(Dir + "Translate");
            try
            {
                Workbook(Dir + "Translate/English.xlsx", "AboutForm.Title", "About this program", "UI.Main.Menu.Exit", "Quit\nnow");
                Workbook(Dir + "Translate/Chinese.xlsx", "AboutForm.Title", "关于本程序");
                Assert.True(MyAppConfig.LanguagesManager.GetDataFromExcel());
                Assert.Equal("About this program", MyAppConfig.LanguagesManager.GetLanguageString("AboutForm.Title"));
                // a cell's line break is a bare line feed
                Assert.Equal("Quit\r\nnow", MyAppConfig.LanguagesManager.GetLanguageString("UI.Main.Menu.Exit"));

                string updated = Path.GetTempFileName() + ".xlsx";
                File.Copy(Dir + "Translate/English.xlsx", updated);
                // The copied English workbook is merged with the Chinese one. Row 2's text becomes
                // the Chinese translation of its key. Row 3 holds a key the Chinese workbook
                // lacks, so it keeps its English text with the bare line feed.
                Assert.True(MyAppConfig.LanguagesManager.GetUpdatedLanguageFile(updated, Dir + "Translate/Chinese.xlsx"));
                ExcelCommonOpt result = new ExcelCommonOpt(updated);
                Assert.Equal("关于本程序", result.GetCellContent(1, 2, 2));
                Assert.Equal("Quit\nnow", result.GetCellContent(1, 3, 2));
                result.ExitExcel();
            }
            finally
            {
                File.WriteAllText(Dir + "English.txt", english);
                File.WriteAllText(Dir + "Chinese.txt", chinese);
                Directory.Delete(Dir + "Translate", true);
                MyAppConfig.LanguagesManager.LoadStrings();
            }
        }
    }
}
