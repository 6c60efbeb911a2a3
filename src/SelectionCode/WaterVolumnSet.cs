/*
 * Loads water volume rows from the WaterVolumn table into mylist, keyed by outdoor data ID, and
 * serves them through a string indexer. When an outdoor unit in the device catalogue lists more
 * than one sub unit, the indexer builds a new record instead. That record's volumes are the
 * element-by-element sum of the sub units' records, each looked up through the same indexer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// 水量的设置
    /// </summary>
    public class WaterVolumnSet : AbsSetData
    { 
        public WaterVolumnSet()
        {
        }
        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [WaterVolumn]");
            // A failed query returns false with mylist already cleared.
            if (ds == null)
            {
                return false;
            }
            WaterVolumnData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    // Any exception while building or adding a row returns false at once, leaving
                    // only the rows loaded so far.
                    data = new WaterVolumnData(ds.Tables[0].Rows[i]);
                    mylist.Add(data.ODUdataID, data);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            ds.Dispose();
            return true;
        }
        /// <summary>
        /// 加载直流多联机内机组水量设置
        /// </summary>
        public WaterVolumnData this[string DataID]
        {
            get 
            {
                OutdoorUnitData Oudata = MyAppConfig.deviceDataManager.OutdoorUnits[DataID];
                // The result length is taken from the first sub unit's record. Each position is
                // then the sum over all sub units; for example, [1,2,0,0] and [3,4,0,0] give
                // [4,6,0,0]. A fresh record is built on every call.
                if (Oudata.SubUnitsIDs.Count > 1)
                {
                    WaterVolumnData data = new WaterVolumnData();
                    data.ODUdataID = DataID;
                    data.WaterVolumn = new List<double>();
                    for (int i = 0; i <this[Oudata.SubUnitsIDs[0]].WaterVolumn.Count; i++ )
                    {
                        data.WaterVolumn.Add(0);
                    }
                    for (int i = 0; i < Oudata.SubUnitsIDs.Count; i++)
                    {
                        for (int j = 0; j < data.WaterVolumn.Count;j++)
                        {
                            data.WaterVolumn[j] = data.WaterVolumn[j] + this[Oudata.SubUnitsIDs[i]].WaterVolumn[j];
                        }
                    }
                    return data;
                }
                else
                {
                    // A unit with one sub unit or none is looked up directly in mylist.
                    return (WaterVolumnData)mylist[DataID];
                }
            }
        }
    }
    /// <summary>
    /// 水量的数据
    /// </summary>
    public class WaterVolumnData
    {
        public string ODUdataID;
        public List<double> WaterVolumn;
        public WaterVolumnData()
        {
        }
        public WaterVolumnData(DataRow r)
        {
            ODUdataID = ExtractFromDataRow.GetString(r, "OutdDataID", "");
            WaterVolumn = new List<double>();
            // Four volume columns are always read, with missing values defaulting to 0, so every
            // loaded record holds exactly four entries.
            WaterVolumn.Add(ExtractFromDataRow.GetDouble(r, "Volumn1",0));
            WaterVolumn.Add(ExtractFromDataRow.GetDouble(r, "Volumn2", 0));
            WaterVolumn.Add(ExtractFromDataRow.GetDouble(r, "Volumn3", 0));
            WaterVolumn.Add(ExtractFromDataRow.GetDouble(r, "Volumn4", 0));
        }
    }
}
