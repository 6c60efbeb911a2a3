using System.Windows.Forms;

namespace MyCommonTools
{
    /// <summary>
    /// What the whole program shares: the settings of Config.ini beside the program, the strings of
    /// the chosen language, the unit conversions, and the device, environment and price data.
    /// </summary>
    public static class MyAppConfig
    {
        public static MyConfigData MyConfig = new MyConfigData(Application.StartupPath + @"\Config.ini");
        public static MultiLanguageManager LanguagesManager = new MultiLanguageManager(Application.StartupPath);
        public static UnitProcess UnitConverter = new UnitProcess();
        // SubUnits first: the outdoor-unit set of the device data reads it while it loads.
        public static SelectionCode.SubUnitsData SubUnits = new SelectionCode.SubUnitsData();
        public static SelectionCode.DeviceDataManager deviceDataManager = new SelectionCode.DeviceDataManager();
        public static EnvironmentManager environmentManager = new EnvironmentManager();
        public static SelectionCode.DevicePriceDataManager devicePriceDataManager = new SelectionCode.DevicePriceDataManager();
        /// <summary>The diagram kind ("_piping", "_wiring", "_ctrl") a DXF file is being written for.</summary>
        public static string CurrentDXFtype = "";
    }
}
