using System;
using System.Windows.Forms;
using SelectionCode;

namespace MyCommonTools
{
    /// <summary>
    /// The environment data: regions, their countries, the cities with their design temperatures
    /// and the room types of each city, loaded from the environment database ([EnvironmentData]
    /// DatabaseFile beside the program). Names are shown in the current language, so the sets are
    /// reloaded when the language changes.
    /// </summary>
    public class EnvironmentManager
    {
        string ExcelConfigFile = Application.StartupPath + MyAppConfig.MyConfig.EnvironmentExcelConfig;
        string ExcelDataFile = Application.StartupPath + MyAppConfig.MyConfig.EnvironmentDataFile;
        string DatabaseFile = Application.StartupPath + MyAppConfig.MyConfig.EnviromentDatabase;

        MySQLiteDbHelper envdata;

        public RegionDataSet Regions;
        public CountrySet Countries;
        public CitySet Cities;
        public RoomTypeSet RoomTypes;

        public EnvironmentManager()
        {
            Regions = new RegionDataSet();
            Countries = new CountrySet();
            Cities = new CitySet();
            RoomTypes = new RoomTypeSet();

            // As for the device data, a failed load is shown, not thrown; the sets after the
            // failing one stay empty.
            try
            {
                if (!InitData())
                    MessageBox.Show("Environment Database Initial Error!");
            }
            catch (Exception e)
            {
                MessageBox.Show("Environment Database Error!\r\n" + e.ToString());
            }

            MyAppConfig.LanguagesManager.LanguageChangedListener += new LanguageChangedHandler(InitData);
        }

        /// <summary>
        /// Loads (or reloads) every set from the open database, opening it first when needed.
        /// </summary>
        public bool InitData()
        {
            if (envdata == null)
                envdata = new MySQLiteDbHelper(DatabaseFile);

            if (!Regions.GetData(envdata))
                return false;
            if (!Countries.GetData(envdata))
                return false;
            if (!Cities.GetData(envdata))
                return false;
            if (!RoomTypes.GetData(envdata))
                return false;
            return true;
        }

        /// <summary>
        /// Rebuilds the environment database from the environment Excel data file, as its config
        /// workbook describes, then reloads the sets from it.
        /// </summary>
        public bool ResetDatabase()
        {
            if (envdata != null)
                envdata.CloseDatabase();
            envdata = new MySQLiteDbHelper(DatabaseFile, ExcelConfigFile);

            if (!envdata.ImportDatabase(ExcelDataFile, true))
                return false;

            return InitData();
        }
    }
}
