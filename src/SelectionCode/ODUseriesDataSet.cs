/*
 * Loads outdoor-unit series definitions from the ODUseriesData table and exposes them by series
 * ID. ODUseriesDataSet.GetData calls the base loader, clears the inherited cache and refills it
 * with available series in ShowOrder, keyed by SeriesID. The indexer and GetAllSeries read that
 * cache, so they see only what the last GetData stored. GetAllData queries the table again and
 * returns every row, unavailable ones included, without touching the cache. SetAvailable writes
 * the Available flag back to the database, and ODUseriesData turns one row into typed fields with
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using System.Windows.Forms;

using MyCommonTools;

namespace SelectionCode
{
    public class ODUseriesDataSet : AbsSetData
    {
        public ODUseriesDataSet()
        {
        }

        public override bool GetData(MySQLiteDbHelper db)
        {
            base.GetData(db);
            // Cleared before refilling so a repeated call keeps no series from an earlier load.
            mylist.Clear();

            // Ordering by ShowOrder sets the order in which series are added to the cache.
            DataSet ds = ak.QuerySQL("select * from [ODUseriesData] order by ShowOrder asc");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return false;

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    ODUseriesData u = new ODUseriesData(ds.Tables[0].Rows[i]);
                    if (u.isAvailable)
                        mylist.Add(u.SeriesID, u);
                }
                catch
                {
                    // A row that fails to convert ends the load with false; series added before it
                    // stay in the cache.
                    return false;
                }
            }

            ds.Dispose();
            return true;
        }

        public List<ODUseriesData> GetAllData()
        {
            List<ODUseriesData> li = new List<ODUseriesData>();
            // Same query as GetData, but every row is returned whatever its Available value, and
            // the cache is left as it is.
            DataSet ds = ak.QuerySQL("select * from [ODUseriesData] order by ShowOrder asc");
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return li;

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    ODUseriesData u = new ODUseriesData(ds.Tables[0].Rows[i]);
                    li.Add(u);
                }
                catch
                {
                    // On a failing row, the series converted up to that point are returned.
                    return li;
                }
            }

            ds.Dispose();
            return li;
        }

        /// <summary>
        /// Looks up a cached series by SeriesID; only available series stored by GetData can be
        /// found here.
        /// </summary>
        public ODUseriesData this[string seriesid]
        {
            get
            {
                return ((ODUseriesData)mylist[seriesid]);
            }
        }

        public List<ODUseriesData> GetAllSeries()
        {
            List<ODUseriesData> li = new List<ODUseriesData>();
            for (int i = 0; i < mylist.Count; i++)
            {
                // Reads the cache by position, so the list follows the order in which mylist holds
                // its entries.
                li.Add((ODUseriesData)mylist[i]);
            }
            return li;
        }

        public void SetAvailable(string seriesid, bool available)
        {
            // Single quotes are doubled so the ID stays inside the SQL string literal; a null ID
            // becomes an empty one.
            string safeid = (seriesid ?? "").Replace("'", "''");
            string s;
            if (available)
                s = "update [ODUseriesData] set Available=1 where ODUseriesID='" + safeid + "'";
            else
                s = "update [ODUseriesData] set Available=0 where ODUseriesID='" + safeid + "'";

            // Only the database row changes here; the cached series and its isAvailable keep their
            // old values until GetData runs again.
            ak.ExecSQL(s);
            ak.UpdatedOK();
        }
    }

    /// <summary>
    /// 室外机系列数据
    /// </summary>
    public class ODUseriesData
    {
        /// <summary>
        /// Key under which GetData stores the series, matched by SetAvailable against the
        /// ODUseriesID column.
        /// </summary>
        public string SeriesID;				//系列型号
        public string Series;				//系列名称
        public int ShowOrder;				//显示次序
        public string NickName;				//系列昵称
        /// <summary>
        /// Series with this false are skipped by GetData but kept by GetAllData.
        /// </summary>
        public bool isAvailable;			//是否有效

        public string ExtraHandleClassName;		//额外台数处理

        public string Refrigerant;			//冷媒
        public bool isT3;					//T3
        public bool isWater;				//WA/WM
        public bool is3Pipe;				//3管
        public bool isMini;					    //小型

        public double MaxLength;			//最大管长计算法因子

        public string ComCable;				//通讯线名字
        public string SubUnitsComCable;     //子机之间的通信线
        public string ComCableString;		//界面选型通讯线接线串写法

        public List<string> BranchPipeSeriesIDs;				//配分歧管系列ID列表

        public List<string> RefPipeSeriesIDs;				//配管模块号
        public string GatherRefPipeSeriesID;				//集管模块号

        public List<string> CentralConverterIDs;				//适合该系列的转换器列表
        public List<string> BacNetConverterIDs;                //适合该系列的转换器列表
        public List<string> LonworksConverterIDs;              //适合该系列的转换器列表

        public List<string> CentralCtrlIDs;				//该系列的可用的集中控制器ID列表

        public string WiredCtrlCableSeriesID;             //有线控制线系列
        public string CentralCtrlCableSeriesID;             //集控线系列

        public string IDUsPowerCableID;             //内机与外机（通信线）之间的室内机组之间的电源线


        /// <summary>
        /// Each column falls back to a default when missing: empty text, 0 for numbers and true for
        /// every flag, so a row without Available counts as available.
        /// </summary>
        public ODUseriesData(DataRow r)
        {
            SeriesID = ExtractFromDataRow.GetString(r, "ODUseriesID", "");				//系列型号
            // Series and ComCable are stored as translated strings, while the other text fields
            // keep the raw column value.
            Series = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(r, "ODUSeriesName", ""));				//系列名称
            ShowOrder = ExtractFromDataRow.GetInt(r, "ShowOrder", 0);				//显示次序
            NickName = ExtractFromDataRow.GetString(r, "NickName", "");				//系列昵称
            isAvailable = ExtractFromDataRow.GetBoolean(r, "Available", true);			//是否有效

            ExtraHandleClassName = ExtractFromDataRow.GetString(r, "ExtraHandleClass", "");		//额外台数处理

            Refrigerant = ExtractFromDataRow.GetString(r, "Refrigerant", "");			//冷媒
            isT3 = ExtractFromDataRow.GetBoolean(r, "isT3", true);					//T3
            isWater = ExtractFromDataRow.GetBoolean(r, "isWater", true);				//WA/WM
            is3Pipe = ExtractFromDataRow.GetBoolean(r, "is3Pipe", true);				//3管
            isMini = ExtractFromDataRow.GetBoolean(r, "isMini", true);					    //小型

            MaxLength = ExtractFromDataRow.GetDouble(r, "MaxLength", 0);			//最大管长计算因子

            ComCable = MyAppConfig.LanguagesManager.GetLanguageString(ExtractFromDataRow.GetString(r, "ComCable", ""));				//通讯线名字
            SubUnitsComCable = ExtractFromDataRow.GetString(r, "SubUnitsComCable", "");				//子机之间的通信线
            ComCableString = ExtractFromDataRow.GetString(r, "ComCableStr", "");			//界面选型通讯线接线串写法

                    //配分歧管系列ID列表
            BranchPipeSeriesIDs = ExtractFromDataRow.GetListString(r, "BranchPipeSeriesID", ',');

            RefPipeSeriesIDs = ExtractFromDataRow.GetListString(r, "RefPipeSeriesID", ',');				//配管模块号
            GatherRefPipeSeriesID = ExtractFromDataRow.GetString(r, "GatherRefPipeSeriesID", "");			//集管模块号

            CentralConverterIDs = ExtractFromDataRow.GetListString(r, "CentralConverterID", ',');				//适合该系列的转换器列表
            BacNetConverterIDs = ExtractFromDataRow.GetListString(r, "BacNetConverterID", ',');             //适合该系列的转换器列表
            LonworksConverterIDs = ExtractFromDataRow.GetListString(r, "LonworksConverterID", ',');           //适合该系列的转换器列表

            CentralCtrlIDs = ExtractFromDataRow.GetListString(r, "CentralCtrlIDs", ',');	//该系列的可用的集中控制器ID列表

            WiredCtrlCableSeriesID = ExtractFromDataRow.GetString(r, "WiredCtrlCableSeriesID", "");    //有线控制器线
            CentralCtrlCableSeriesID = ExtractFromDataRow.GetString(r, "CentralCtrlCableSeriesID", "");    //集控线

            IDUsPowerCableID = ExtractFromDataRow.GetString(r, "IDUsPowerCableID", "");//内机之间的电源线型号
        }

        public override string ToString()
        {
            // Returns the translated series name, so controls that list these objects show that
            // name.
            return Series;
        }
    }
}
