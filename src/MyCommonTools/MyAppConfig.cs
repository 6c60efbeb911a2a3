using System.Windows.Forms;

namespace MyCommonTools
{
    /// <summary>
    /// What the whole program shares: the settings of Config.ini beside the program, the strings of
    /// the chosen language and the unit conversions.
    /// </summary>
    public static class MyAppConfig
    {
        public static MyConfigData MyConfig = new MyConfigData(Application.StartupPath + @"\Config.ini");
        public static MultiLanguageManager LanguagesManager = new MultiLanguageManager(Application.StartupPath);
        public static UnitProcess UnitConverter = new UnitProcess();
        /// <summary>The diagram kind ("_piping", "_wiring", "_ctrl") a DXF file is being written for.</summary>
        public static string CurrentDXFtype = "";
    }
}
