using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// One indoor-unit model with its power supply (a row of IndModelPower) and the data it shares
    /// with the other power versions of the same unit (a row of IndDetailData, keyed by ID). AHU
    /// units are built in code by DeviceDataManager.RefreshAHUdata, field by field.
    /// </summary>
    public class IndoorUnitData
    {
        public string ModelID = "";
        public string Model = "";
        public string ID = "";                  // detail ID, the key of the capacity tables
        public bool IsAvailable = true;

        public string FamilyID = "";
        public string Family = "";              // translated family name
        public string SeriesID = "";
        public string Series = "";              // translated series name

        public string PowerType = "";           // "phase,voltage range,Hz", e.g. "1,220~240,50/60"
        public string PowerVoltage = "";
        public List<string> PowerHz = new List<string>();
        public string PowerConnection = "";
        public double Current;
        public int MFA;
        public int MCA;

        public string Refrigerant = "";
        public string PictureFile = "";
        public double CapacityHP;
        public double StdCoolingCapacity;
        public double StdHeatingCapacity;
        public string CoolingStdIndoorDBWB = "";
        public string CoolingStdOutdoorDBWB = "";
        public string HeatingStdIndoorDB = "";
        public string HeatingStdOutdoorDBWB = "";
        public int Airflow;
        public string Noise = "";
        public string ExternalStaticPressure = "";
        public double GasPipeDia;
        public double LiquidPipeDia;
        public string Size = "";
        public int Weight;
        public double WaterFlow;

        public List<string> ConnectingODUseriesID = new List<string>();
        public string CommunicationCable = "";  // series ID of the cable to the outdoor unit
        public string ComConnectionString = "";
        public string WiredConnectionString = "";
        public string WiredSlaveConnectingString = "";
        public List<string> WiredCtrlModelID = new List<string>();
        public List<string> WirelessCtrlModelID = new List<string>();
        public string WirelessReceiver = "";
        public string DefaultCtrl = "";
        // Highest address of a group-control group; 15 means the usual 16 units.
        public int MaxGroupCtrlAddress = 15;
        public int DipSwitchNum;                // which DIP switch sets the SuperMatch address

        public string MolectronBoard = "";
        public string Panel = "";
        public string Pump = "";
        public List<string> Filter = new List<string>();
        public string Memo = "";

        public IndoorUnitData() { }

        /// <summary>
        /// Fills the unit from its model row and its detail row. The family and series names are
        /// passed in because the family and series sets may not be loaded yet.
        /// </summary>
        public bool GetData(DataRow modelRow, DataRow detailRow, string familyName, string seriesID, string seriesName)
        {
            if (modelRow == null || detailRow == null)
                return false;

            ModelID = ExtractFromDataRow.GetString(modelRow, "IndModelID", "");
            if (ModelID.Length == 0)
                return false;
            Model = ExtractFromDataRow.GetString(modelRow, "Model", "");
            ID = ExtractFromDataRow.GetString(modelRow, "IndDataID", "");
            IsAvailable = ExtractFromDataRow.GetBoolean(modelRow, "Available", true);
            PowerType = ExtractFromDataRow.GetString(modelRow, "PowerType", "");
            PowerVoltage = ExtractFromDataRow.GetString(modelRow, "PowerVoltage", "");
            PowerHz = ExtractFromDataRow.GetListString(modelRow, "PowerHz", '|');
            PowerConnection = ExtractFromDataRow.GetString(modelRow, "PowerConnection", "");
            Current = ExtractFromDataRow.GetDouble(modelRow, "Current", 0);
            MFA = (int)Math.Round(ExtractFromDataRow.GetDouble(modelRow, "MFA", 0));
            MCA = (int)Math.Round(ExtractFromDataRow.GetDouble(modelRow, "MCA", 0));

            FamilyID = ExtractFromDataRow.GetString(detailRow, "IndFamilyID", "");
            Family = familyName;
            SeriesID = seriesID;
            Series = seriesName;

            Refrigerant = ExtractFromDataRow.GetString(detailRow, "Refrigerant", "");
            PictureFile = ExtractFromDataRow.GetString(detailRow, "PictureFile", "");
            CapacityHP = ExtractFromDataRow.GetDouble(detailRow, "CapacityHP", 0);
            StdCoolingCapacity = ExtractFromDataRow.GetDouble(detailRow, "StdCoolingCapacity", 0);
            StdHeatingCapacity = ExtractFromDataRow.GetDouble(detailRow, "StdHeatingCapacity", 0);
            CoolingStdIndoorDBWB = ExtractFromDataRow.GetString(detailRow, "CoolingStdIndoorDBWB", "");
            CoolingStdOutdoorDBWB = ExtractFromDataRow.GetString(detailRow, "CoolingStdOutdoorDBWB", "");
            HeatingStdIndoorDB = ExtractFromDataRow.GetString(detailRow, "HeatingStdIndoorDB", "");
            HeatingStdOutdoorDBWB = ExtractFromDataRow.GetString(detailRow, "HeatingStdOutdoorDBWB", "");
            // Airflow and weight are whole numbers in the program; a stored "720.0" still reads.
            Airflow = (int)Math.Round(ExtractFromDataRow.GetDouble(detailRow, "Airflow", 0));
            Noise = ExtractFromDataRow.GetString(detailRow, "Noise", "");
            ExternalStaticPressure = ExtractFromDataRow.GetString(detailRow, "ExternalStaticPressure", "");
            GasPipeDia = ExtractFromDataRow.GetDouble(detailRow, "GasPipeDia", 0);
            LiquidPipeDia = ExtractFromDataRow.GetDouble(detailRow, "LiquidPipeDia", 0);
            Size = ExtractFromDataRow.GetString(detailRow, "Size", "");
            Weight = (int)Math.Round(ExtractFromDataRow.GetDouble(detailRow, "Weight", 0));
            WaterFlow = ExtractFromDataRow.GetDouble(detailRow, "WaterFlow", 0);

            ConnectingODUseriesID = TrimmedList(ExtractFromDataRow.GetListString(detailRow, "ConnectingODUseriesID", ','));
            CommunicationCable = ExtractFromDataRow.GetString(detailRow, "ComCable", "");
            ComConnectionString = ExtractFromDataRow.GetString(detailRow, "ComConnectionString", "");
            WiredConnectionString = ExtractFromDataRow.GetString(detailRow, "WiredConnectionString", "");
            WiredSlaveConnectingString = ExtractFromDataRow.GetString(detailRow, "WiredSlaveConnectingString", "");
            WiredCtrlModelID = TrimmedList(ExtractFromDataRow.GetListString(detailRow, "WiredCtrlModelID", ','));
            WirelessCtrlModelID = TrimmedList(ExtractFromDataRow.GetListString(detailRow, "WirelessCtrlModelID", ','));
            WirelessReceiver = ExtractFromDataRow.GetString(detailRow, "WirelessReceiver", "");
            DefaultCtrl = ExtractFromDataRow.GetString(detailRow, "DefaultCtrl", "");
            MaxGroupCtrlAddress = ExtractFromDataRow.GetInt(detailRow, "MaxGroupCtrlAddress", 15);
            DipSwitchNum = ExtractFromDataRow.GetInt(detailRow, "DipSwitchNum", 0);

            MolectronBoard = ExtractFromDataRow.GetString(detailRow, "MolectronBoard", "");
            Panel = ExtractFromDataRow.GetString(detailRow, "Panel", "");
            Pump = ExtractFromDataRow.GetString(detailRow, "Pump", "");
            Filter = TrimmedList(ExtractFromDataRow.GetListString(detailRow, "Filter", ','));
            Memo = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(detailRow, "Memo", ""));
            return true;
        }

        // The list readers keep the blanks around commas; IDs are compared exactly, so drop them.
        private static List<string> TrimmedList(List<string> src)
        {
            List<string> ret = new List<string>();
            foreach (string s in src)
            {
                if (s.Trim().Length > 0)
                    ret.Add(s.Trim());
            }
            return ret;
        }

        /// <summary>
        /// Three-phase units have a power type starting with "3", e.g. "3,380~415,50".
        /// </summary>
        public bool is3Phase
        {
            get { return PowerType.Trim().StartsWith("3"); }
        }

        /// <summary>
        /// Gas and liquid pipe as "gas x liquid" in mm, the form UnitProcess.ToCurrentDia reads.
        /// </summary>
        public string GasLiquidPipe
        {
            get { return GasPipeDia.ToString() + "x" + LiquidPipeDia.ToString(); }
        }

        /// <summary>
        /// Models of the wired controllers that fit; IDs not in the controller table are left out.
        /// </summary>
        public List<string> WiredControllerModel
        {
            get
            {
                List<string> ret = new List<string>();
                foreach (string id in WiredCtrlModelID)
                {
                    WiredCtrlData c = MyAppConfig.deviceDataManager.WiredCtrls[id];
                    if (c != null)
                        ret.Add(c.Model);
                }
                return ret;
            }
        }

        public List<string> WirelessControllerModel
        {
            get
            {
                List<string> ret = new List<string>();
                foreach (string id in WirelessCtrlModelID)
                {
                    WirelessCtrlData c = MyAppConfig.deviceDataManager.WirelessCtrls[id];
                    if (c != null)
                        ret.Add(c.Model);
                }
                return ret;
            }
        }

        /// <summary>
        /// Model of the default controller, looked up as a wired one first, then as a wireless
        /// one, like ProjectIDUsData.ControllerID does; "" when it is in neither table.
        /// </summary>
        public string DefaultCtrlModel
        {
            get
            {
                WiredCtrlData wc = MyAppConfig.deviceDataManager.WiredCtrls[DefaultCtrl];
                if (wc != null)
                    return wc.Model;
                WirelessCtrlData wlc = MyAppConfig.deviceDataManager.WirelessCtrls[DefaultCtrl];
                if (wlc != null)
                    return wlc.Model;
                return "";
            }
        }

        /// <summary>
        /// Cooling capacity at the given outdoor dry bulb and indoor wet bulb, from the indoor
        /// cooling capacity table. AHUs have no table and keep their rated capacity, and so does a
        /// unit the table has no block for (the table then gives 0).
        /// </summary>
        public double GetCorrectedCoolingCapacity(double outdoorDB, double indoorWB, bool isT3)
        {
            if (FamilyID.Contains("_AHU"))
                return StdCoolingCapacity;
            double cap = MyAppConfig.deviceDataManager.IDUcoolingCapacityTable.GetCapacity(ModelID, outdoorDB, indoorWB, isT3);
            if (cap <= 0)
                return StdCoolingCapacity;
            return cap;
        }

        /// <summary>
        /// Heating capacity at the given outdoor wet bulb and indoor dry bulb, from the indoor
        /// heating capacity table; the same fallbacks as for cooling.
        /// </summary>
        public double GetCorrectedHeatingCapacity(double outdoorWB, double indoorDB)
        {
            if (FamilyID.Contains("_AHU"))
                return StdHeatingCapacity;
            double cap = MyAppConfig.deviceDataManager.IDUheatingCapacityTable.GetCapacity(ModelID, outdoorWB, indoorDB);
            if (cap <= 0)
                return StdHeatingCapacity;
            return cap;
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
