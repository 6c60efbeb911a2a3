/*
 * Matches keys between two parts of one Excel workbook opened through ExcelCommonOpt and copies
 * values across. For each key read at (1, i, 1), every row j whose cell at (2, j, 1) has the same
 * text supplies its value at (2, j, 2) to (1, i, 3), and "*" is written to (2, j, 3). The
 * constructor keeps the workbook only if the file exists and ExcelWorkedOK reports success; Update
 * then does the copy. AbstractReader and AbstractWriter store a workbook, an index, a start cell,
 * a width and height, and a cell list for subclasses' GetData and PutData.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace MyCommonTools
{
    public class ModelUpdate
    {
        ExcelCommonOpt excel;
        /// <summary>
        /// When the file is missing or Excel reports it did not work, excel stays null (after
        /// ExitExcel in the latter case), which makes Update return false.
        /// </summary>
        public ModelUpdate(string excel_fn)
        {
            if (!File.Exists(excel_fn))
            {
                this.excel = null;
                return;
            }

            this.excel = new ExcelCommonOpt(excel_fn);
            if (excel == null || !excel.ExcelWorkedOK())
            {
                if (excel != null)
                {
                    excel.ExitExcel();
                }
                excel = null;
            }
        }
        public bool Update()
        {
            if (this.excel == null)
            {
                return false;
            }

            try
            {
                if (this.excel.ExcelWorkedOK())
                {
                    object key, val;
                    int modelrows = this.excel.GetRowsCount(1, 1);
                    int fxrows = this.excel.GetRowsCount(2, 1);

                    // Both loops run from 1 up to one less than the row count, so a count of 5
                    // visits indices 1 to 4.
                    for (int i = 1; i < modelrows; i++)
                    {
                        key = this.excel.GetCellContent(1, i, 1);

                        // Every row of the second part is checked for each key, so when several
                        // rows match, each one writes to (1, i, 3) in turn and the last match
                        // wins.
                        for (int j = 1; j < fxrows; j++)
                        {
                            // A null cell makes ToString throw; the catch below then exits Excel
                            // and returns false.
                            if (key.ToString() == this.excel.GetCellContent(2, j, 1).ToString())
                            {
                                val = this.excel.GetCellContent(2, j, 2);
                                this.excel.SetCellContent(1, i, 3, val);
                                this.excel.SetCellContent(2, j, 3, "*");
                            }
                        }

                    }
                    // Reached only after every write in both loops has succeeded.
                    this.excel.OperationOK();
                }
            }
            catch
            {
                if (this.excel != null)
                {
                    this.excel.ExitExcel();
                }
                return false;
            }
            // Also returns true when ExcelWorkedOK was false and nothing was written.
            return true;
        }

    }


    /// <summary>
    /// The three setters only store state and can be called in any order; nothing here checks that
    /// they were called before a subclass's PutData.
    /// </summary>
    public abstract class AbstractWriter
    {
        protected ExcelCommonOpt target;
        protected ExcelCellLocation start;
        protected int index;
        protected int width;
        protected int height;
        protected List<ExcelCellLocation> position;

        public abstract bool PutData(List<object> src);

        public void SetDataSource(ExcelCommonOpt target, int index, ExcelCellLocation tgt_loc)
        {
            this.target = target;
            this.start = tgt_loc;
            this.index = index;
        }
        public void SetRect(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
        public void SetPositions(List<ExcelCellLocation> pos)
        {
            this.position = pos;
        }
    }

    /// <summary>
    /// Mirrors AbstractWriter on the reading side: the setters fill the fields that a subclass's
    /// GetData works from.
    /// </summary>
    public abstract class AbstractReader
    {
        protected ExcelCommonOpt source;
        protected ExcelCellLocation start;
        protected int index;
        protected int width;
        protected int height;
        protected List<ExcelCellLocation> position;  
        
        public abstract List<object> GetData();

        public void SetDataSource(ExcelCommonOpt source, int index, ExcelCellLocation src_loc)
        {
            this.source = source;
            this.start = src_loc;
            this.index = index;
        }
        public void SetRect(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
        public void SetPositions(List<ExcelCellLocation> pos)
        {
            this.position = pos;
        }
    }   
 
}
