using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using MyCommonTools;
using AirConditionSelection;

namespace SelectionCode
{
    /// <summary>
    /// Get CommunicationCable from database.
    /// </summary>
    public class CommunicationCableSet : MyCommonTools.AbsSetData
    {
        public CommunicationCableSet() : base()
        {

        }

        /// <summary>
        /// Initialize CommunicationCableSet from database table ComCable.
        /// </summary>
        /// <returns> Is successfully or not?</returns>
        public override bool GetData(MySQLiteDbHelper db)
        {
            // The query below uses ak, which base.GetData sets from db.
            base.GetData(db);
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [ComCable]");
            // An empty ComCable table counts as a failed load.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return false;
            CommunicationCableData ahuData;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    ahuData = new CommunicationCableData(ds.Tables[0].Rows[i]);
                    // The key is SeriesID followed by the translated model, e.g. "S1" and "Cable
                    // A" give "S1Cable A". If any row throws, the load returns false and rows
                    // added before it stay in mylist.
                    this.mylist.Add(ahuData.SeriesID + ahuData.ToString(), ahuData);
                }
                catch
                {
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }

        /// <summary>
        /// Get minimum length of suitable communication cable.
        /// </summary>
        /// <param name="seriesID">Id of CCL series.</param>
        /// <param name="length">Cable length</param>
        /// <returns>The structure CommunicationCableData.</returns>
        public CommunicationCableData GetSuitableCable(string seriesID, double length)
        {
            // Picks the cable in the series whose MaxLength covers length with the least spare.
            // For length 30 and cables of 25, 40 and 60 it picks 40, with a spare of 10. A
            // negative length counts as 0.
            CommunicationCableData theCableData = null;
            double headEnablePressure = 99999999;
            int headPress = -1;
            if (length < 0) length = 0;
            for (int i = 0; i < this.mylist.Count; i++)
            {
                theCableData = (CommunicationCableData)mylist[i];
                if (theCableData.SeriesID != seriesID)
                    continue;
                if (theCableData.MaxLength < length)
                    continue;
                // The comparison is strict, so on equal spare the cable earlier in mylist wins.
                if (headEnablePressure > theCableData.MaxLength - length)
                {
                    headEnablePressure = theCableData.MaxLength - length;
                    headPress = i;
                }
            }
            if (headPress < 0 || headPress >= this.mylist.Count)
                return null;
            return (CommunicationCableData)mylist[headPress];
        }
    }

    /// <summary>
    /// The type of Communication Cable, contain the informations of cable.
    /// </summary>
    public class CommunicationCableData
    {
        #region member
        public double MaxLength;
        public string CableModel;
        public string CableID;
        public string SeriesID;
        #endregion

        public CommunicationCableData(System.Data.DataRow r)
        {
            MaxLength = ExtractFromDataRow.GetDouble(r, "MaxLength", 0);
            CableID = ExtractFromDataRow.GetString(r, "CableModel", "");
            // CableID keeps the raw column value, and CableModel holds its translated text.
            // ToString returns the translated text, which also forms part of the set key.
            CableModel = MyAppConfig.LanguagesManager.GetLanguageString(CableID);
            SeriesID = ExtractFromDataRow.GetString(r, "CableSeriesID", "");
        }

        public override string ToString()
        {
            return CableModel;
        }
    }
    /// <summary>
    /// Get AHUvbDataSet and AHUvbData
    /// </summary>
    public class AHUvbDataSet : MyCommonTools.AbsSetData
    {
        public AHUvbDataSet() : base()
        {

        }

        /// <summary>
        /// Initialize AHUvbDataSet form DataBase AHUvbTab.
        /// </summary>
        /// <returns> Is successfully or not?</returns>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            // Rows are loaded in ascending MaxCapacity, so the last item has the largest capacity.
            // GetSuitableVB falls back on it. An empty table still counts as a successful load.
            DataSet ds = ak.QuerySQL("select * from [AHUvbTab] order by MaxCapacity asc");
            if (ds == null)
                return false;
            AHUvbData ahuData;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    ahuData = new AHUvbData(ds.Tables[0].Rows[i]);
                    this.mylist.Add(ahuData.ID, ahuData);
                }
                catch
                {
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }

        /// <summary>
        /// Get the AHUvbData from the AHUvbDataset with certain vbID.
        /// </summary>
		/// <param name="vbid">VB unit ID</param>
        public AHUvbData this[string vbid]
        {
            get
            {
                return (AHUvbData)mylist[vbid];
            }
        }
        /// <summary>
        /// Get suitable vb unit.
        /// </summary>
		/// <param name="capacity"> Ahu capacity</param>
		/// <param name="cnt"> Ahu number</param>
        /// <returns>the suitable vb unit</returns>
        public AHUvbData GetSuitableVB(double capacity, int cnt)
        {
            // Picks the unit with the smallest MaxCapacity at or above capacity that also takes at
            // least cnt AHUs. For capacity 28 and cnt 3, units of 20/2, 32/4 and 45/8 give 32. On
            // equal spare the earlier unit wins.
            double headEnablePressure = 999999;
            int headPress = 0;
            int vbIdx = -1;
            AHUvbData theAHUvb = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                theAHUvb = (AHUvbData)mylist[i];
                if (theAHUvb.MaxCapacity < capacity) continue;
                if (headEnablePressure > theAHUvb.MaxCapacity - capacity &&
                    theAHUvb.MaxAHUs >= cnt)
                {
                    headEnablePressure = theAHUvb.MaxCapacity - capacity;
                    vbIdx = i;
                }
            }
            // When no unit qualifies, the last loaded one is returned, which is the largest given
            // the load order.
            if (vbIdx == -1) vbIdx = mylist.Count - 1;
            return (AHUvbData)mylist[vbIdx];
        }
        /// <summary>
        /// Get vb unit by model.
        /// </summary>
        ///  <param name="model">VB unit model</param>
        /// <returns>vbData</returns>
        public AHUvbData getGetDataByModel(string model)
        {
            foreach (string valveID in mylist.Keys)
            {
                if (this[valveID].Model == model)
                    return this[valveID];
            }
            return null;
        }

        /// <summary>
        ///get max capacity of all vb units.
        /// </summary>
        ///<returns>capacity</returns>
        public double GetMaxCapacity()
        {
            double headEnablePressure = -99999;
            foreach (string valveID in mylist.Keys)
            {
                if (this[valveID].MaxCapacity > headEnablePressure)
                    headEnablePressure = this[valveID].MaxCapacity;
            }
            return headEnablePressure;
        }
    }

    public class AHUvbData
    {

        #region member
        /// <summary>
        /// VB unit ID.
        /// </summary>
        public string ID;
        /// <summary>
        /// VB unit model.
        /// </summary>
        public string Model;
        /// <summary>
        /// VB valve picture file name.
        /// </summary>
        public string PictureFile;
        /// <summary>
        /// VB unit Max Capacity(kW).
        /// </summary>
        public double MaxCapacity;
        /// <summary>
        /// VB unit max AHU.
        /// </summary>
        public int MaxAHUs;
        /// <summary>
        /// Gas pipe diameter.
        /// </summary>
        public double GasPipeDia;
        /// <summary>
        /// Liquid pipe diameter.
        /// </summary>
        public double LiquidPipeDia;
        /// <summary>
        /// Maximum length from the VB unit to AHU.
        /// </summary>
        public double MaxLenToAHU;
        /// <summary>
        /// Note.
        /// </summary>
        public string Memo;

        #endregion
        /// <summary>
        /// GasLiquid Diameter.
        /// </summary>
        public string GasLiquidDia
        {
            get
            {
                // Both numbers use the current culture's format, e.g. 15.88 and 9.52 give
                // "15.88x9.52".
                return GasPipeDia.ToString() + "x" + LiquidPipeDia.ToString();
            }
        }



        public AHUvbData(System.Data.DataRow r)
        {
            ID = ExtractFromDataRow.GetString(r, "VBid", "");
            Model = ExtractFromDataRow.GetString(r, "VBmodel", "");
            PictureFile = ExtractFromDataRow.GetString(r, "Picture", "");
            MaxCapacity = ExtractFromDataRow.GetDouble(r, "MaxCapacity", 0);
            MaxAHUs = ExtractFromDataRow.GetInt(r, "MaxAHUs", 0);
            GasPipeDia = ExtractFromDataRow.GetDouble(r, "GasDia", 0);
            LiquidPipeDia = ExtractFromDataRow.GetDouble(r, "LiquidDia", 0);
            MaxLenToAHU = ExtractFromDataRow.GetInt(r, "MaxLength", 0);
            Memo = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(r, "MultiLangStr", ""));
        }
    }

}
