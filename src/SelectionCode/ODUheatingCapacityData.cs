/*
 * Reads outdoor-unit heating capacity from the OutdHeatingCapacity table cached by GetData, which
 * must run first. The table is a run of blocks, one per unit. Each GetCapacity walks the block
 * starts, skipping whole blocks sized by their series header, until a row's OutdDataID equals the
 * requested ID. Inside the block it reads the rows for the two combination ratios that bracket the
 * request, with steps of 10 clamped to 50–130, by a two-axis lookup and interpolates between them.
 * The first overload serves air units keyed by outdoor wet bulb, and the second serves water units
 * keyed by inlet temperature and water volume.
 */
using System;
using System.Data;
using System.Data.SQLite;
using MyCommonTools;

namespace SelectionCode
{
    public class ODUheatingCapacityData
    {
        DataSet ds = null;
        MySQLiteDbHelper database = null;

        public bool GetData(MySQLiteDbHelper db)
        {
            database = db;
            string strSql = "select * from [OutdHeatingCapacity]";
            ds = database.QuerySQL(strSql);

            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            return true;
        }


        //premised ODUdataID is unique, combination, outdoorWB, indoorDB parameters are realistic
        public double GetCapacity(string ODUdataID, double combination, double outdoorWB, double indoorDB)
        {
            // IDs containing -SM- skip the table and return the standard heating capacity.
            if (ODUdataID.Contains("-SM-"))
            {
                OutdoorUnitData currentUnit = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[ODUdataID];
                return currentUnit.StdHeatingCapacity;
            }

            // A unit with more than one sub-unit returns the sum of each sub-unit's capacity under
            // the same conditions, so 20.0 and 25.0 give 45.0; each sub-unit goes through this
            // method again.
            if (MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[ODUdataID].SubUnitsIDs.Count > 1)
            {
                double sumCapa = 0;
                OutdoorUnitData combinationUnit = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[ODUdataID];
                for(int index = 0; index < combinationUnit.SubUnitsIDs.Count; ++index)
                    sumCapa += this.GetCapacity(combinationUnit.SubUnitsIDs[index], combination, outdoorWB, indoorDB);
                return sumCapa;
            }

            if (ds == null)
                return 0;

            int index1 = 0;
            DataTable dt = ds.Tables[0];
            string strID;
            

            ODUheatingHeaderData theHeader = null;
            // Used only as the fallback when the walk does not find the ID.
            OutdoorUnitData currentODUdata = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.GetDataByDetailIDonly(ODUdataID);
            index1 = 0;

            // index1 always points at a block start. A non-matching air unit whose header has 9
            // combinations and 6 wet-bulb values skips 54 rows, and a water unit skips 216. The
            // walk relies on blocks being contiguous and sized exactly as their headers say.
            while (index1 < dt.Rows.Count)
            {
                strID = dt.Rows[index1]["OutdDataID"].ToString().Trim();
                if (strID == ODUdataID)
                    break;
                
                theHeader = MyCommonTools.MyAppConfig.deviceDataManager.ODUheatingHeader[MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.GetSeriesID(strID)];

                if (MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.IsWater(strID))
                {//water by far
                    index1 += theHeader.Combinations.Count * theHeader.OutdoorWBsInlet.Count * 4;
                }
                else
                {//air by far
                    index1 += theHeader.Combinations.Count * theHeader.OutdoorWBsInlet.Count;
                }
            }

            // An ID not found in the table falls back to the standard heating capacity.
            if (index1 >= dt.Rows.Count)
            {
                return currentODUdata.StdHeatingCapacity;
            }

            theHeader = MyCommonTools.MyAppConfig.deviceDataManager.ODUheatingHeader[MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.GetSeriesID(ODUdataID)];

            // minO is the combination floored to a multiple of 10, and maxO is the next multiple
            // unless the value is exact: 87 gives 80 and 90, and 100 gives 100 and 100. Clamping
            // to 50–130 then turns 45 into 50 and 50, and 135 into 130 and 130.
            double minO = (int)(combination / 10) * 10;
            double maxO = minO < combination ? minO + 10 : minO;

            if (minO < 50)
                minO = 50;

            if (minO > 130)
                minO = 130;

            if (maxO < 50)
                maxO = 50;

            if (maxO > 130)
                maxO = 130;

            // When both bounds coincide, one row set is read with no interpolation or rounding.
            // Each combination takes OutdoorWBsInlet.Count rows, so its offset is that count times
            // its index in Combinations.
            if (Math.Abs(minO - maxO) < 0.01)
            {
                index1 += theHeader.OutdoorWBsInlet.Count * theHeader.Combinations.IndexOf(minO);
                return ExtractDataFromTable.GetData(ds, index1,
                    theHeader.IndoorDBs,
                    theHeader.OutdoorWBsInlet,
                    indoorDB,
                    outdoorWB);
            }

            int index_1 = index1 + theHeader.OutdoorWBsInlet.Count * theHeader.Combinations.IndexOf(minO);
            int index_2 = index1 + theHeader.OutdoorWBsInlet.Count * theHeader.Combinations.IndexOf(maxO);

            double Q_1 = ExtractDataFromTable.GetData(ds, index_1,
                theHeader.IndoorDBs,
                theHeader.OutdoorWBsInlet,
                indoorDB,
                outdoorWB);
             
            double Q_2 = ExtractDataFromTable.GetData(ds, index_2,
                theHeader.IndoorDBs,
                theHeader.OutdoorWBsInlet,
                indoorDB,
                outdoorWB);

            double Q = 0;

            // Linear interpolation between the two bounds: combination 87 with 10.0 at 80 and 11.0
            // at 90 gives 10.7.
            Q = Q_1 + (combination - minO) / (maxO - minO) * (Q_2 - Q_1);
            
            // Rounds to three decimals with halves rounding up for positive values, so 12.3456
            // becomes 12.346.
            return (int)(Q * 1000 + 0.5) / 1000.0;
        }


        //premised ODUdataID is unique, combination, inletTemp, waterVolumn parameters are realistic
        public double GetCapacity(string ODUdataID, double combination, double inletTemp, double waterVolumn, double indoorDB)
        {
            // This water overload has no -SM- shortcut; combination units still sum their
            // sub-units.
            if (MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[ODUdataID].SubUnitsIDs.Count > 1)
            {
                double sumCapa = 0;
                OutdoorUnitData combinationUnit = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits[ODUdataID];
                for (int index = 0; index < combinationUnit.SubUnitsIDs.Count; ++index)
                    sumCapa += this.GetCapacity(combinationUnit.SubUnitsIDs[index], combination, inletTemp, waterVolumn, indoorDB);
                return sumCapa;
            }

            if (ds == null)
                return 0;

            int index1 = 0;
            DataTable dt = ds.Tables[0];
            string strID;


            ODUheatingHeaderData theHeader = null;
            OutdoorUnitData currentODUdata = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.GetDataByDetailIDonly(ODUdataID);
            index1 = 0;

            while (index1 < dt.Rows.Count)
            {
                strID = dt.Rows[index1]["OutdDataID"].ToString().Trim();
                if (strID == ODUdataID)
                    break;

                theHeader = MyCommonTools.MyAppConfig.deviceDataManager.ODUheatingHeader[MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.GetSeriesID(strID)];

                if (MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.IsWater(strID))
                {//water by far
                    index1 += theHeader.Combinations.Count * theHeader.OutdoorWBsInlet.Count * 4;
                }
                else
                {//air by far
                    index1 += theHeader.Combinations.Count * theHeader.OutdoorWBsInlet.Count;
                }
            }

            if (index1 >= dt.Rows.Count)
            {
                return currentODUdata.StdHeatingCapacity;
            }

            theHeader = MyCommonTools.MyAppConfig.deviceDataManager.ODUheatingHeader[MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.GetSeriesID(ODUdataID)];

            double minO = (int)(combination / 10) * 10;
            double maxO = minO < combination ? minO + 10 : minO;

            if (minO < 50)
                minO = 50;

            if (minO > 130)
                minO = 130;

            if (maxO < 50)
                maxO = 50;

            if (maxO > 130)
                maxO = 130;



            if (Math.Abs(minO - maxO) < 0.01)
            {
                // In water blocks each combination spans OutdoorWBsInlet.Count × 4 rows and each
                // inlet value spans 4 rows. With 6 inlet values, combination index 3 and inlet
                // index 2 start 72 + 8 = 80 rows into the block.
                index1 += theHeader.OutdoorWBsInlet.Count * theHeader.Combinations.IndexOf(minO) * 4;
                // The inlet temperature is replaced by the axis value GetValIndex returns, so
                // IndexOf searches for a value taken from the same list.
                inletTemp = ExtractDataFromTable.GetValIndex(inletTemp, theHeader.OutdoorWBsInlet).Val;
                index1 += theHeader.OutdoorWBsInlet.IndexOf(inletTemp) * 4;
                // A water volume within 0.3 of a listed volume is snapped to it, so 2.8 becomes
                // 3.0 when 3.0 is listed; otherwise it is passed on unchanged.
                for (int i1 = 0; i1 < MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn.Count; ++i1)
                {
                    if (Math.Abs(waterVolumn - MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn[i1]) < 0.3)
                    {
                        waterVolumn = MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn[i1];
                        break;
                    }
                }

                // The lookup axes here are indoor dry bulb and the unit's water-volume list, not
                // the inlet values.
                return ExtractDataFromTable.GetData(ds, index1,
                    theHeader.IndoorDBs,
                    MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn,
                    indoorDB,
                    waterVolumn);
            }

            int index_1 = index1 + theHeader.OutdoorWBsInlet.Count * theHeader.Combinations.IndexOf(minO) * 4;
            int index_2 = index1 + theHeader.OutdoorWBsInlet.Count * theHeader.Combinations.IndexOf(maxO) * 4;

            inletTemp = ExtractDataFromTable.GetValIndex(inletTemp, theHeader.OutdoorWBsInlet).Val;
            // Both bracketing offsets get the same inlet offset, since the inlet rows repeat
            // inside every combination.
            index_1 += theHeader.OutdoorWBsInlet.IndexOf(inletTemp) * 4;
            index_2 += theHeader.OutdoorWBsInlet.IndexOf(inletTemp) * 4;
            for (int i1 = 0; i1 < MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn.Count; ++i1)
            {
                if (Math.Abs(waterVolumn - MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn[i1]) < 0.3)
                {
                    waterVolumn = MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn[i1];
                    break;
                }
            }

            double Q_1 = ExtractDataFromTable.GetData(ds, index_1,
                theHeader.IndoorDBs,
                MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn,
                indoorDB,
                waterVolumn);

            double Q_2 = ExtractDataFromTable.GetData(ds, index_2,
                theHeader.IndoorDBs,
                MyCommonTools.MyAppConfig.deviceDataManager.WaterODUsVolumn[ODUdataID].WaterVolumn,
                indoorDB,
                waterVolumn);

            double Q = 0;

            Q = Q_1 + (combination - minO) / (maxO - minO) * (Q_2 - Q_1);

            // This uses the same three-decimal rounding as the air overload; the single-bound path
            // above returns the lookup unrounded.
            return (int)(Q * 1000 + 0.5) / 1000.0;
        }

    }
}
