using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The AHU list, kept outside the device database in Database\AHU.xml so that it can be
    /// edited and carried inside project files. Tables[0] has the columns Model, CoolingCapacity,
    /// HeatingCapacity (kW) and Current (A). An empty file name means the program's own files.
    /// </summary>
    public class AHUdataset : DataSet
    {
        private const string XmlFile = "\\Database\\AHU.xml";
        private const string ExcelFile = "\\Database\\AHU.xlsx";

        public AHUdataset()
        {
            DataSetName = "AHUdata";
            DataTable t = Tables.Add("AHU");
            t.Columns.Add("Model", typeof(string));
            t.Columns.Add("CoolingCapacity", typeof(double));
            t.Columns.Add("HeatingCapacity", typeof(double));
            t.Columns.Add("Current", typeof(double));
        }

        /// <summary>
        /// Replaces the rows with those of the XML file; false when it is missing or unreadable.
        /// </summary>
        public bool DataFromXml(string file)
        {
            string path = (file == null || file.Trim().Length == 0) ? Application.StartupPath + XmlFile : file;
            try
            {
                if (!File.Exists(path))
                    return false;
                Tables[0].Clear();
                // The columns are fixed above; elements the table does not have are skipped.
                ReadXml(path, XmlReadMode.IgnoreSchema);
                return true;
            }
            catch
            {
                Tables[0].Clear();
                return false;
            }
        }

        /// <summary>
        /// Writes the rows as plain XML, the form DataFromXml reads.
        /// </summary>
        public bool DataToXml(string file)
        {
            string path = (file == null || file.Trim().Length == 0) ? Application.StartupPath + XmlFile : file;
            try
            {
                WriteXml(path, XmlWriteMode.IgnoreSchema);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the rows with those of the first sheet of a workbook: a heading row, then one
        /// AHU per row with Model, cooling capacity, heating capacity and current in columns A to
        /// D, down to the first row without a model. False when the workbook cannot be opened or
        /// a number cannot be read.
        /// </summary>
        public bool DataFromExcel(string file)
        {
            string path = (file == null || file.Trim().Length == 0) ? Application.StartupPath + ExcelFile : file;
            ExcelCommonOpt excel = new ExcelCommonOpt(path);
            if (!excel.ExcelWorkedOK())
                return false;
            try
            {
                Tables[0].Clear();
                for (int row = 2; ; row++)
                {
                    object model = excel.GetCellContent(1, row, 1);
                    if (model == null || model.ToString().Trim().Length == 0)
                        break;
                    DataRow dr = Tables[0].NewRow();
                    dr["Model"] = model.ToString().Trim();
                    dr["CoolingCapacity"] = CellNumber(excel, row, 2);
                    dr["HeatingCapacity"] = CellNumber(excel, row, 3);
                    dr["Current"] = CellNumber(excel, row, 4);
                    Tables[0].Rows.Add(dr);
                }
                return true;
            }
            catch
            {
                Tables[0].Clear();
                return false;
            }
            finally
            {
                excel.ExitExcel();
            }
        }

        // An empty cell is 0; text is read with either '.' or ',' as the radix point.
        private static double CellNumber(ExcelCommonOpt excel, int row, int col)
        {
            object v = excel.GetCellContent(1, row, col);
            if (v == null || v.ToString().Trim().Length == 0)
                return 0;
            return MyConvert.ConvertToDoubleWithRadixPoint(v.ToString());
        }
    }

    /// <summary>
    /// One AHU of the AHU list; DeviceDataManager turns each into an indoor unit.
    /// </summary>
    public class AHUclass
    {
        public string Model { get; set; }
        public double CoolingCapacity { get; set; }
        public double HeatingCapacity { get; set; }
        public double Current { get; set; }

        public AHUclass()
        {
            Model = "";
        }

        public AHUclass(DataRow r)
        {
            Model = ExtractFromDataRow.GetString(r, "Model", "");
            CoolingCapacity = ExtractFromDataRow.GetDouble(r, "CoolingCapacity", 0);
            HeatingCapacity = ExtractFromDataRow.GetDouble(r, "HeatingCapacity", 0);
            Current = ExtractFromDataRow.GetDouble(r, "Current", 0);
        }

        public override string ToString()
        {
            return Model;
        }
    }
}
