/*
 * Loads every branch pipe fitting row from the BranchTab table into a keyed collection and picks
 * the fitting whose capacity best fits a load. The set's GetData reads all BranchID keys and has
 * each BranchPipeData query its own row, so the set must be loaded before the indexer or
 * GetSuitableBranchPipe is used.
 */
namespace SelectionCode
{
    /// <summary>
    /// 配管分歧器集合
    /// </summary>
    public class BranchPipeSet : MyCommonTools.AbsSetData
    {
        /// <summary>
        /// 配管分歧器集合 构造函数
        /// </summary>
        public BranchPipeSet() { }

        /// <summary>
        /// 从数据库中一次完全获取全部配管分歧器数据
        /// </summary>
        /// <param name="db">数据源数据库</param>
        /// <returns>返回bool数据 成功/失败</returns>        
        public override bool GetData(MyCommonTools.MySQLiteDbHelper db)
        {
            base.GetData(db);
            System.Collections.Generic.List<string> keylist = ak.GetKeyStrFromTable("BranchTab", "BranchID");
            BranchPipeData dt = null;
            // Cleared first so a reload replaces the earlier contents instead of adding the same
            // keys again.
            mylist.Clear();
            foreach (string tmpid in keylist)
            {
                dt = new BranchPipeData();
                // One failed row aborts the load with false and keeps the entries added so far.
                if (!dt.GetData(tmpid, ak)) return false;
                mylist.Add(tmpid, dt);
            }
            keylist.Clear();
            return true;
        }

        /// <summary>
        /// 设置索引
        /// </summary>
        /// <param name="BranchPipeID">配管分歧器ID号</param>
        /// <returns>返回单条配管分歧器数据类</returns>
        public BranchPipeData this[string BranchPipeID]
        {
            get
            {
                return (BranchPipeData)mylist[BranchPipeID];
            }
        }

        public BranchPipeData GetSuitableBranchPipe(string seriesID, double capacity,string oduSeriesID)
        {
            // Index starts at -1, so when no fitting qualifies null is returned.
            int index = -1;
            double det = 99999999.0;

            for (int i = 0; i < mylist.Count; i++)
            {
                BranchPipeData tmp = (BranchPipeData)mylist[i];
                if (tmp.SeriesID != seriesID) continue;
                if (tmp.MaxCapacity < capacity) continue;
                // Keeps the smallest non-negative gap, and on a tie the earlier fitting wins.
                // Example: with capacities 56, 112 and 180 and a load of 100, 56 is skipped, and
                // 112 (gap 12) beats 180 (gap 80).
                if (det > (tmp.MaxCapacity - capacity))
                {
                    det = tmp.MaxCapacity - capacity;
                    index = i;
                }
            }
            if (index<0 || index >= mylist.Count) return null;

            // For the Normal series with an outdoor series lacking MX7, a chosen fitting above 136
            // is swapped for the entry one position earlier, and that entry's series and capacity
            // are not checked.
            if (seriesID == "BranchPipeSeries-Normal" && !oduSeriesID.Contains("MX7") && ((BranchPipeData)mylist[index]).MaxCapacity > 136 && index > 0)
            {
                return (BranchPipeData)mylist[index - 1];
            }

            return (BranchPipeData)mylist[index];
        }
    }

    public class BranchPipeData
    {
        public string Model;
        public string ID;
        public string PictureFile;
        public double MaxCapacity;
        public string SeriesID;
        public string Memo;

        private MyCommonTools.MySQLiteDbHelper database;

        public bool GetData(string branchid, MyCommonTools.MySQLiteDbHelper db)
        {
            database = db;
            ID = branchid.Trim();
            // Returns false with no database or a blank trimmed ID, and ID is already set by then.
            if (database == null || ID.Length == 0) return false;
            // Single quotes are doubled so the ID stays inside the SQL string literal.
            string sql = "select * from [BranchTab] where BranchID='" + ID.Replace("'", "''") + "'";
            System.Data.DataSet ds = database.QuerySQL(sql);
            if (ds == null || ds.Tables[0].Rows.Count == 0) return false;
            Model = MyCommonTools.ExtractFromDataset.GetString(ds, 0, "BranchModle", "");
            PictureFile = MyCommonTools.ExtractFromDataset.GetString(ds, 0, "BranchPic", "");
            MaxCapacity = MyCommonTools.ExtractFromDataset.GetDouble(ds, 0, "MaxCapacity", 0.0);
            SeriesID = MyCommonTools.ExtractFromDataset.GetString(ds, 0, "BranchPipeSeriesID", "");
            // Memo holds the language manager's text for the row's MultiLangStr key, not the raw
            // column.
            Memo = MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString(MyCommonTools.ExtractFromDataset.GetString(ds, 0, "MultiLangStr", ""));
            ds.Dispose();
            return true;
        }

        public override string ToString()
        {
            return Model;
        }

    }

}
