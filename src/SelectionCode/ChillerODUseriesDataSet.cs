/*
 * Loads chiller outdoor-unit series rows from the ChillerODUseries table in ShowOrder. Only
 * available series are kept in mylist, keyed by SeriesID, for lookup by ID or in stored order.
 * GetAllData rereads the table and returns every row, unavailable ones included. isMatchOK decides
 * whether a series suits a project's cooling type, refrigerant, unit type and power supply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    public class ChillerODUseriesDataSet : AbsSetData
    {
        public ChillerODUseriesDataSet() { }
        
        /// <summary>
        /// Rebuilds mylist from scratch on each call. A null query result returns false with the
        /// list already cleared.
        /// </summary>
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [ChillerODUseries] order by ShowOrder asc");
            if (ds == null)
                return false;
            ChillerODUseriesData d;
            try
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
                {
                    d = new ChillerODUseriesData(ds.Tables[0].Rows[i]);
                    // Unavailable series are skipped, so the indexer and GetAllSeries never see
                    // them.
                    if (d.Available)
                        mylist.Add(d.SeriesID, d);
                }
            }
            catch { return false; }
            ds.Dispose();
            return true;
        }

        /// <summary>
        /// Independent of mylist; returns a fresh list of every row, unavailable or not. Returns an
        /// empty list on no data and a partial list if a row throws.
        /// </summary>
        public List<ChillerODUseriesData> GetAllData()
        {
            List<ChillerODUseriesData> list = new List<ChillerODUseriesData>();
            DataSet ds = ak.QuerySQL("select * from [ChillerODUseries] order by ShowOrder asc"); 
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return list;
            ChillerODUseriesData d;

            try
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; ++i)
                {
                    d = new ChillerODUseriesData(ds.Tables[0].Rows[i]);
                    list.Add(d);
                }
            }
            catch { return list; }
            ds.Dispose();
            return list;
        }

        /// <summary>
        /// Casts whatever mylist holds under the given SeriesID; only series that loaded as
        /// available were stored.
        /// </summary>
        public ChillerODUseriesData this[string seriesid]
        {
            get
            {
                return (ChillerODUseriesData)mylist[seriesid];
            }
        }

        /// <summary>
        /// Walks mylist by position, 0 to Count-1, giving the series in the order GetData added
        /// them.
        /// </summary>
        public List<ChillerODUseriesData> GetAllSeries()
        {
            List<ChillerODUseriesData> list = new List<ChillerODUseriesData>();
            for (int i = 0; i < mylist.Count; i++)
            {
                list.Add((ChillerODUseriesData)mylist[i]);
            }
            return list;
        }


    }

    public class ChillerODUseriesData
    {
        public string Series;
        public string SeriesID;
        public bool Available;
        public string Refriherant;
        public bool isWaterCooled;
        public bool isHeatPump;
        
        /// <summary>
        /// Missing columns fall back to empty strings, and the three flags default to true. The
        /// series name goes through the language manager, so Series holds translated text.
        /// </summary>
        public ChillerODUseriesData(DataRow r)
        {
            SeriesID = ExtractFromDataRow.GetString(r,"SeriesID","");
            Series = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(r, "SeriesName", ""));
            Available = ExtractFromDataRow.GetBoolean(r, "Available", true);
            Refriherant = ExtractFromDataRow.GetString(r, "Refrigerant","");
            isWaterCooled = ExtractFromDataRow.GetBoolean(r, "isWaterCooled", true);
            isHeatPump = ExtractFromDataRow.GetBoolean(r, "isHeatPump", true);
        }

        public override string ToString()
        {
            return Series;
        }

        /// <summary>
        /// Every test must pass. The project must not be MRV/Multi; its lists must contain this
        /// series' cooling code, refrigerant and unit-type code; and at least one outdoor unit of
        /// this series must fit its power supply.
        /// </summary>
        public bool isMatchOK(MyProject curProj)
        {
            if (curProj.FirstSeries == "MRV/Multi")
                return false;
            // Cooling code 1 means not water-cooled and 2 means water-cooled. For a water-cooled
            // series, CooledType must contain 2.
            int ct = 1;
            if (isWaterCooled)
                ct = 2;
            if (!curProj.CooledType.Contains(ct))
                return false;

            if (!curProj.WaterRefrigerant.Contains(Refriherant))
                return false;
           
            // Unit-type code 1 means not a heat pump and 2 means a heat pump, checked against
            // WaterUnitType.
            int upt = 1;
            if (isHeatPump)
                upt = 2;
            if (!curProj.WaterUnitType.Contains(upt))
                return false;

            bool Has=false;
            ChillerOutdoorData od;
            // Stops at the first outdoor unit of this series whose PowerHz includes the project
            // frequency and whose voltage is among the project voltages. With no such unit, the
            // series does not match.
            foreach (string modelid in MyAppConfig.deviceDataManager.ChillerOutdoorUnits.DataLists.Keys)
            {
                od = MyAppConfig.deviceDataManager.ChillerOutdoorUnits[modelid];
                if (od.SeriesID == SeriesID &&
                    od.PowerHz.Contains(curProj.WaterPowerHz) &&
                    curProj.WaterPowerVoltage.Contains(od.PowerVol))
                {
                    Has = true; break;
                }
            }
            return Has;
        }

    }
}
