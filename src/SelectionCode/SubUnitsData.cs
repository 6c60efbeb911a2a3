using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Which modules each combined outdoor model is built from (table ODUsubUnits: the model ID and
    /// the module model IDs, comma separated). Held once by MyAppConfig.SubUnits and read again
    /// each time the outdoor units load. A model that is not listed is a single unit.
    /// </summary>
    public class SubUnitsData
    {
        private Dictionary<string, List<string>> combinations = new Dictionary<string, List<string>>();

        public SubUnitsData() { }

        /// <summary>
        /// Reads the table from the device database through a connection of its own, because it
        /// is called before the outdoor set gets the device manager's one. False when the database
        /// cannot be read; the list is then empty.
        /// </summary>
        public bool ReadData()
        {
            combinations.Clear();
            MySQLiteDbHelper db = null;
            try
            {
                db = new MySQLiteDbHelper(Application.StartupPath + MyAppConfig.MyConfig.DeviceDatabase);
                DataSet ds = db.QuerySQL("select * from [ODUsubUnits]");
                if (ds == null || ds.Tables.Count == 0)
                    return false;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    string model = ExtractFromDataRow.GetString(r, "ODUmodelID", "");
                    List<string> ids = new List<string>();
                    foreach (string s in ExtractFromDataRow.GetListString(r, "SubUnitsIDs", ','))
                    {
                        if (s.Trim().Length > 0)
                            ids.Add(s.Trim());
                    }
                    if (model.Length > 0)
                        combinations[model] = ids;
                }
                ds.Dispose();
                return true;
            }
            catch
            {
                combinations.Clear();
                return false;
            }
            finally
            {
                if (db != null)
                    db.CloseDatabase();
            }
        }

        /// <summary>
        /// A new list of the module model IDs of the model, empty for a single unit; a new list,
        /// so that Setcombination on one unit does not change this table.
        /// </summary>
        public List<string> GetSubUnitsIDs(string modelID)
        {
            List<string> ids;
            if (modelID != null && combinations.TryGetValue(modelID.Trim(), out ids))
                return new List<string>(ids);
            return new List<string>();
        }
    }
}
