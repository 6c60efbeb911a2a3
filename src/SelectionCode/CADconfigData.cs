using System.Data;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Where and how large a device's DXF drawing is inserted into an exported diagram (device
    /// database, table CADconfigTab). There is one row per drawing and diagram kind: FileName is
    /// the .dxf path below the program folder with the kind ("_piping", "_wiring", "_ctrl") before
    /// ".dxf", e.g. \Picture\OutdPic\MRV5_piping.dxf. An empty table still loads; a drawing with no
    /// row is exported as its picture.
    /// </summary>
    public class CADconfigDataSet : AbsSetData
    {
        public CADconfigDataSet() : base() { }

        public override bool GetData(MySQLiteDbHelper db)
        {
            if (!base.GetData(db)) { return false; }
            mylist.Clear();
            DataSet ds = ak.QuerySQL("select * from [CADconfigTab]");
            if (ds == null) { return false; }
            CADconfigData data;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                try
                {
                    data = new CADconfigData(ds.Tables[0].Rows[i]);
                    mylist.Add(ToKey(data.FileName), data);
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
        /// The entry of a .dxf file given by its full path (MyDXF.AddBlock passes the path below
        /// Application.StartupPath), or null when it has none.
        /// </summary>
        public CADconfigData this[string dxfFile]
        {
            get
            {
                if (dxfFile == null) { return null; }
                return (CADconfigData)mylist[ToKey(dxfFile)];
            }
        }

        // Both the stored names and the asked paths become "\lower\case\path.dxf" below the
        // program folder, whatever their case, separators or the folder the program runs from.
        private static string ToKey(string file)
        {
            string key = file.Trim().Replace('/', '\\').ToLower();
            string start = Application.StartupPath.Replace('/', '\\').ToLower().TrimEnd('\\');
            if (start.Length > 0 && key.StartsWith(start + "\\"))
            {
                key = key.Substring(start.Length);
            }
            if (!key.StartsWith("\\"))
            {
                key = "\\" + key;
            }
            return key;
        }
    }

    public class CADconfigData
    {
        public string FileName;
        /// <summary>Offset added to the insertion point, in drawing units.</summary>
        public double posX;
        public double posY;
        /// <summary>Scale of the inserted block in X and Y.</summary>
        public double Scale;

        public CADconfigData(DataRow r)
        {
            FileName = ExtractFromDataRow.GetString(r, "FileName", "");
            posX = ExtractFromDataRow.GetDouble(r, "posX", 0);
            posY = ExtractFromDataRow.GetDouble(r, "posY", 0);
            Scale = ExtractFromDataRow.GetDouble(r, "Scale", 1);
        }
    }
}
