using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Special connections: indoor-unit sets an outdoor model may take even outside its usual
    /// count limits (table IDUconnODU: an outdoor model ID and the indoor model IDs of one allowed
    /// set, comma separated, a model repeated once per unit). An outdoor model may have several
    /// rows.
    /// </summary>
    public class IDUconnODUdata
    {
        private List<string> oduModels = new List<string>();
        private List<List<string>> iduSets = new List<List<string>>();

        public IDUconnODUdata() { }

        /// <summary>
        /// An empty table is fine: then no outdoor unit is special.
        /// </summary>
        public bool GetData(MySQLiteDbHelper db)
        {
            oduModels.Clear();
            iduSets.Clear();
            if (db == null)
                return false;
            DataSet ds = db.QuerySQL("select * from [IDUconnODU]");
            if (ds == null || ds.Tables.Count == 0)
                return false;
            try
            {
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    List<string> ids = new List<string>();
                    foreach (string s in ExtractFromDataRow.GetListString(r, "IDUmodelIDs", ','))
                    {
                        if (s.Trim().Length > 0)
                            ids.Add(s.Trim());
                    }
                    ids.Sort(StringComparer.Ordinal);
                    oduModels.Add(ExtractFromDataRow.GetString(r, "ODUmodelID", ""));
                    iduSets.Add(ids);
                }
            }
            catch
            {
                return false;
            }
            ds.Dispose();
            return true;
        }

        /// <summary>
        /// True when the outdoor model has special connections at all.
        /// </summary>
        public bool isSpecODU(string modelID)
        {
            return modelID != null && oduModels.Contains(modelID.Trim());
        }

        /// <summary>
        /// True when the indoor units are exactly one of the sets listed for this outdoor model,
        /// in any order.
        /// </summary>
        public bool isMatched(OutdoorUnitData odu, List<ProjectIDUsData> idus)
        {
            if (odu == null || idus == null || idus.Count == 0)
                return false;
            List<string> ids = new List<string>();
            foreach (ProjectIDUsData p in idus)
            {
                if (p == null)
                    return false;
                ids.Add(p.ModelID);
            }
            ids.Sort(StringComparer.Ordinal);

            for (int i = 0; i < oduModels.Count; i++)
            {
                if (oduModels[i] != odu.ModelID || iduSets[i].Count != ids.Count)
                    continue;
                bool same = true;
                for (int j = 0; j < ids.Count && same; j++)
                    same = iduSets[i][j] == ids[j];
                if (same)
                    return true;
            }
            return false;
        }
    }
}
