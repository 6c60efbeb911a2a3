using System;
using System.Collections.Generic;
using System.Data;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// A match table of the SuperMatch outdoor units: the indoor combinations each outdoor model
    /// accepts. One row per combination, the outdoor model ID and the capacity classes (HP) of its
    /// indoor units joined with '+', e.g. "1+1.5+2". The cooling and the heating table have the
    /// same layout; the table name is given when the set is made.
    /// </summary>
    public class MatchTableDataSet
    {
        private string tableName;
        private List<string> oduModels = new List<string>();
        private List<List<double>> combinations = new List<List<double>>();

        public MatchTableDataSet(string table)
        {
            tableName = table;
        }

        /// <summary>
        /// An empty table is fine: then no SuperMatch combination passes.
        /// </summary>
        public bool GetData(MySQLiteDbHelper db)
        {
            oduModels.Clear();
            combinations.Clear();
            if (db == null)
                return false;
            // The table name is one of the program's own constants, not user input.
            DataSet ds = db.QuerySQL("select * from [" + tableName + "]");
            if (ds == null || ds.Tables.Count == 0)
                return false;
            try
            {
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    List<double> hps = ExtractFromDataRow.GetListDouble(r, "IDUsCombination", '+');
                    hps.Sort();
                    oduModels.Add(ExtractFromDataRow.GetString(r, "ODUmodelID", ""));
                    combinations.Add(hps);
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
        /// True when the indoor units' capacity classes, in any order, are a combination listed
        /// for this outdoor model.
        /// </summary>
        public bool isMatchOK(OutdoorUnitData odu, List<IndoorUnitData> idus)
        {
            if (odu == null || idus == null || idus.Count == 0)
                return false;
            List<double> hps = new List<double>();
            foreach (IndoorUnitData u in idus)
            {
                if (u == null)
                    return false;
                hps.Add(u.CapacityHP);
            }
            hps.Sort();

            for (int i = 0; i < oduModels.Count; i++)
            {
                if (oduModels[i] != odu.ModelID || combinations[i].Count != hps.Count)
                    continue;
                bool same = true;
                for (int j = 0; j < hps.Count && same; j++)
                    same = Math.Abs(combinations[i][j] - hps[j]) < 0.001;
                if (same)
                    return true;
            }
            return false;
        }
    }
}
