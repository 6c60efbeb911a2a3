using System;
using System.Globalization;
using Microsoft.Office.Interop.Excel;

namespace MyCommonTools
{
    /// <summary>
    /// One workbook driven through Excel's interop. Sheets, rows and columns count from 1.
    /// </summary>
    public class ExcelCommonOpt
    {
        private ApplicationClass app;
        private Workbook book;

        /// <summary>
        /// A new empty workbook.
        /// </summary>
        public ExcelCommonOpt()
        {
            try
            {
                app = new ApplicationClass();
                app.Visible = false;
                book = app.Workbooks.Add();
            }
            catch
            {
                ExitExcel();
            }
        }

        /// <summary>
        /// Opens the file; when it cannot be opened, ExcelWorkedOK() is false.
        /// </summary>
        public ExcelCommonOpt(string fileName)
        {
            try
            {
                app = new ApplicationClass();
                app.Visible = false;
                book = app.Workbooks.Open(fileName);
            }
            catch
            {
                ExitExcel();
            }
        }

        public bool ExcelWorkedOK()
        {
            return book != null;
        }

        public void SetExcelVisible(bool visible)
        {
            if (app != null)
            {
                app.Visible = visible;
            }
        }

        public int GetSheetsCount()
        {
            return book.Sheets.Count;
        }

        public _Worksheet GetSheet(int sheet)
        {
            return (_Worksheet)book.Sheets[sheet];
        }

        public string NameOfSheets(int sheet)
        {
            return GetSheet(sheet).Name;
        }

        /// <summary>
        /// The cell's value (double, string or bool), or null when it is empty or cannot be read
        /// (no such sheet, workbook closed).
        /// </summary>
        public object GetCellContent(int sheet, int row, int col)
        {
            try
            {
                return GetSheet(sheet).Cells[row, col].Value2;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gives defaultValue when the cell is empty, blank or unreadable, and also when
        /// defaultValue is a number and the cell does not hold one.
        /// </summary>
        public object GetCellContent(int sheet, int row, int col, object defaultValue)
        {
            object val = GetCellContent(sheet, row, col);
            if (val == null || val.ToString().Trim().Length == 0)
            {
                return defaultValue;
            }
            if ((defaultValue is double || defaultValue is int) && !(val is double))
            {
                double d;
                if (!double.TryParse(val.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    return defaultValue;
                }
            }
            return val;
        }

        public void SetCellContent(int sheet, int row, int col, object value)
        {
            GetSheet(sheet).Cells[row, col] = value;
        }

        /// <summary>
        /// Number of filled cells in the column, from row 1 down to the first empty one.
        /// </summary>
        public int GetRowsCount(int sheet, int col)
        {
            int row = 1;
            while (GetCellContent(sheet, row, col) != null) row++;
            return row - 1;
        }

        /// <summary>
        /// Number of filled cells in the row, from column 1 right to the first empty one.
        /// </summary>
        public int GetColumnsCount(int sheet, int row)
        {
            int col = 1;
            while (GetCellContent(sheet, row, col) != null) col++;
            return col - 1;
        }

        /// <summary>
        /// Saves to the file under a new name (a new workbook gets its first file here).
        /// </summary>
        public void SaveAs(string fileName)
        {
            book.SaveAs(fileName);
        }

        /// <summary>
        /// Saves and closes. A new workbook never given a file is saved as Excel saves one:
        /// BookN.xlsx in the documents folder.
        /// </summary>
        public void OperationOK()
        {
            try
            {
                if (book != null)
                {
                    book.Save();
                }
            }
            finally
            {
                ExitExcel();
            }
        }

        /// <summary>
        /// Closes without saving.
        /// </summary>
        public void ExitExcel()
        {
            if (book != null)
            {
                book.Close(false);
                book = null;
            }
            if (app != null)
            {
                app.Quit();
                app = null;
            }
        }
    }

    /// <summary>
    /// A cell position (1-based), or an offset from a start cell.
    /// </summary>
    public class ExcelCellLocation
    {
        public int Row;
        public int Col;

        public ExcelCellLocation(int row, int col)
        {
            Row = row;
            Col = col;
        }
    }
}
