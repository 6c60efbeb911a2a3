/*
 * Loads outdoor-unit records from the ODUmodelPower table into the inherited keyed list `mylist`
 * and answers lookups on that list by model ID, detail ID, model or series. GetData has to run
 * before any lookup: it rereads the shared sub-unit data, builds an OutdoorUnitData for each model
 * ID and keeps only units flagged available. The lookup methods scan the list in order and return
 * the first match. The power-option methods read the global deviceDataManager.OutdoorUnits
 * collection instead of this instance's list. SetAvailable writes the Available flag back to the
 * table.
 */
using System;
using System.Collections.Generic;

namespace SelectionCode
{
    public class OutdoorUnitSet : MyCommonTools.AbsSetData
    {
        /// <summary>
        /// Shared sub-unit collection taken from MyAppConfig at construction; every OutdoorUnitData
        /// read by this set receives it.
        /// </summary>
        private SubUnitsData FreeSubUnits;
        public OutdoorUnitSet()
            : base()
        {
            FreeSubUnits = MyCommonTools.MyAppConfig.SubUnits;
        }
        public override bool GetData(MyCommonTools.MySQLiteDbHelper db)
        {
            // The sub-unit data is reread before anything else, so each unit built below sees
            // current sub-units; if that read fails, false is returned and the list is left
            // untouched.
            if (!FreeSubUnits.ReadData()) return false;
            base.GetData(db);
            List<string> modelids = dh.GetKeyStrFromTable("ODUmodelPower", "ODUmodelID");
            OutdoorUnitData curP = null;
            // Cleared so repeated calls rebuild the list rather than add to it; if a unit read
            // fails partway, false is returned and the list keeps only the units added so far.
            mylist.Clear();
            foreach (string modelid in modelids)
            {
                curP = new OutdoorUnitData();
                if (!curP.GetData(modelid, dh, FreeSubUnits)) return false;
                if (curP.IsAvailable)
                    mylist.Add(modelid, curP);
            }
            modelids.Clear();
            return true;
        }
        /// <summary>
        /// Unlike GetData, this keeps unavailable units too and leaves `mylist` alone. A failed
        /// read ends the loop and returns the units gathered so far, with no failure signal. It
        /// relies on FreeSubUnits as last read by GetData.
        /// </summary>
        public List<OutdoorUnitData> GetAllData()
        {
            List<OutdoorUnitData> results = new List<OutdoorUnitData>();
            List<string> modelids = dh.GetKeyStrFromTable("ODUmodelPower", "ODUmodelID");
            OutdoorUnitData curP = null;
            foreach (string modelid in modelids)
            {
                curP = new OutdoorUnitData();
                if (!curP.GetData(modelid, dh, FreeSubUnits)) return results;
                results.Add(curP);
            }
            modelids.Clear();
            return results;
        }
        public OutdoorUnitData this[string OutdModelID]
        {
            get
            {
                return (OutdoorUnitData)mylist[OutdModelID];
            }
        }
        /// <summary>
        /// When no unit matches both the ID and the project, null is returned.
        /// </summary>
        public OutdoorUnitData GetDataByDetailID(MyProject CurrentProject, string dataID)
        {
            // A unit whose ID matches but which deviceDataManager rejects for the project is
            // skipped, and the scan continues to later entries.
            OutdoorUnitData curP = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                curP = (OutdoorUnitData)mylist[i];
                if (curP.ID == dataID && MyCommonTools.MyAppConfig.deviceDataManager.isODUdataMatched(CurrentProject, curP)) return curP;
            }
            return null;
        }

        /// <summary>
        /// ODU data search by dataID
        /// </summary>
        /// <param name="dataID"></param>
        /// <returns>OutdoorUnitData</returns>
        public OutdoorUnitData GetDataByDetailIDonly(string dataID)
        {
            OutdoorUnitData curP = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                curP = (OutdoorUnitData)mylist[i];
                if (curP.ID == dataID) return curP;
            }
            return null;
        }


        public string GetSeriesID(string DataID)
        {
            OutdoorUnitData curP = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                curP = (OutdoorUnitData)mylist[i];
                if (curP.ID == DataID) break;
            }
            if (curP == null) return "";
            else return curP.SeriesID;
        }

        /// <summary>
        /// False both for a non-water unit and for an ID that no unit has.
        /// </summary>
        public bool IsWater(string DataID)
        {
            OutdoorUnitData curP = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                curP = (OutdoorUnitData)mylist[i];
                if (curP.ID == DataID) return curP.isWater;
            }
            return false;
        }

        /// <summary>
        /// The first unit found in the series decides the result; a series with no units yields
        /// true.
        /// </summary>
        public bool IsT3(string seriesID)
        {
            OutdoorUnitData curP = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                curP = (OutdoorUnitData)mylist[i];
                if (curP.SeriesID == seriesID)
                    return curP.isT3;
            }
            return true;
        }

        /// <summary>
        /// Name comes from the first unit in the series; an unknown series gives an empty string.
        /// </summary>
        public string GetOutdoorSeriesName(string seriesID)
        {
            OutdoorUnitData tmpODU;
            for (int i = 0; i < mylist.Count; i++)
            {
                tmpODU = (OutdoorUnitData)mylist[i];
                if (tmpODU.SeriesID == seriesID)
                    return tmpODU.Series;
            }
            return "";
        }

        /// <summary>
        /// Collects every unit in the series that deviceDataManager accepts for the project, in
        /// list order; the result is empty, never null, when none qualify.
        /// </summary>
        public List<OutdoorUnitData> GetODUdataOfSeries(MyProject curProj, string seriesID)
        {
            List<OutdoorUnitData> returnValue = new List<OutdoorUnitData>();
            OutdoorUnitData tmpODU = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                tmpODU = (OutdoorUnitData)mylist[i];
                if (tmpODU.SeriesID == seriesID && MyCommonTools.MyAppConfig.deviceDataManager.isODUdataMatched(curProj, tmpODU))
                    returnValue.Add(tmpODU);
            }
            return returnValue;
        }
        /// <summary>
        /// Compares with string ==, so the match is exact and case-sensitive.
        /// </summary>
        public OutdoorUnitData GetDataByModel(string model)
        {
            OutdoorUnitData curP = null;
            for (int i = 0; i < mylist.Count; i++)
            {
                curP = (OutdoorUnitData)mylist[i];
                if (curP.Model == model) return curP;
            }
            return null;
        }
        /// <summary>
        /// Returns distinct voltages in first-seen order. For example, units in series sid with
        /// voltages A, B, A yield [A, B].
        /// </summary>
        public List<string> GetPowerVoltageOfODUsSeries(string sid)
        {
            List<string> results = new List<string>();
            OutdoorUnitData cursd;
            for (int i = 0; i < MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.DataLists.Count; i++)
            {
                cursd = (OutdoorUnitData)MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.DataLists[i];
                if (cursd.SeriesID == sid && !results.Contains(cursd.PowerVoltage))
                {
                    results.Add(cursd.PowerVoltage);
                }
            }
            return results;
        }
        /// <summary>
        /// Flattens the PowerHz lists of all units in the series and drops duplicates, keeping
        /// first-seen order.
        /// </summary>
        public List<string> GetPowerHzOfODUsSeries(string sid)
        {
            List<string> results = new List<string>();
            OutdoorUnitData cursd;
            for (int i = 0; i < MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.DataLists.Count; i++)
            {
                cursd = (OutdoorUnitData)MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.DataLists[i];
                if (cursd.SeriesID == sid)
                {
                    for (int j = 0; j < cursd.PowerHz.Count; j++)
                        if (!results.Contains(cursd.PowerHz[j]))
                            results.Add(cursd.PowerHz[j]);
                }
            }
            return results;
        }
        /// <summary>
        /// Each unit in the series is tested for "1," and "3," in its PowerType. If one unit
        /// matches "1," and another matches "3,", the result is "1,3". A series with no match gives
        /// an empty string.
        /// </summary>
        public string GetPowerPhaseofODUsSeries(string sid)
        {
            string returnvalue = "";
            OutdoorUnitData cursd;
            bool p1 = false, p3 = false;
            for (int i = 0; i < MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.DataLists.Count; i++)
            {
                cursd = (OutdoorUnitData)MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.DataLists[i];
                if (cursd.SeriesID == sid)
                {
                    if (cursd.PowerType.Contains("1,")) 
                        p1 = true;
                    if (cursd.PowerType.Contains("3,"))
                        p3 = true;
                }
            }
            if (p1 && p3)
                returnvalue = "1,3";
            else if (p1)
                returnvalue = "1";
            else if (p3)
                returnvalue = "3";
            return returnvalue;
        }

        public void SetAvailable(string modelid, bool available)
        {
            string sSQL;
            // Single quotes are doubled so the ID can sit inside the quoted SQL literal; null is
            // treated as an empty ID.
            string safeModelId = (modelid ?? "").Replace("'", "''");

            if (Convert.ToBoolean(available))
            {
                sSQL = "update [ODUmodelPower] set Available=1 where ODUmodelID='" + safeModelId + "'";
            }
            else
            {
                sSQL = "update [ODUmodelPower] set Available=0 where ODUmodelID='" + safeModelId + "'";
            }

            // Only the table is updated. Units already in `mylist` keep their state until GetData
            // runs again.
            dh.ExecSQL(sSQL);
            dh.UpdatedOK();
        }
    }
}
