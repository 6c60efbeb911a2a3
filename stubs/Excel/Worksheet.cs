// Stand-in for Microsoft Excel's COM interop (Excel is a host program that Mono lacks): a sheet
// and its cell ranges, reading and writing the cells of the NPOI workbook behind them.
using System;
using System.Globalization;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class _Worksheet
    {
        internal Workbook Owner;
        internal ISheet Sheet;

        internal _Worksheet(Workbook owner, ISheet sheet)
        {
            Owner = owner;
            Sheet = sheet;
        }

        public string Name
        {
            get { return Sheet.SheetName; }
            set { Owner.Book.SetSheetName(Owner.Book.GetSheetIndex(Sheet), value); }
        }

        /// <summary>
        /// All cells of the sheet; Cells[row, col] (1-based) is one cell.
        /// </summary>
        public Range Cells
        {
            get { return new Range(this, 0, 0, int.MaxValue, int.MaxValue); }
        }

        /// <summary>
        /// The block between two A1 references, e.g. get_Range("F2", "F2").
        /// </summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            int r1, c1, r2, c2;
            ParseA1(Cell1.ToString(), out r1, out c1);
            string second = Cell2 as string;
            if (string.IsNullOrEmpty(second))
            {
                r2 = r1;
                c2 = c1;
            }
            else
            {
                ParseA1(second, out r2, out c2);
            }
            return new Range(this, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
        }

        // "B12" or "$B$12" to 0-based row 11, column 1.
        private static void ParseA1(string a1, out int row, out int col)
        {
            string s = a1.Replace("$", "").Trim().ToUpperInvariant();
            int i = 0;
            col = 0;
            while (i < s.Length && s[i] >= 'A' && s[i] <= 'Z')
            {
                col = col * 26 + (s[i] - 'A' + 1);
                i++;
            }
            if (i == 0 || i == s.Length)
            {
                throw new ArgumentException("Not a cell reference: " + a1);
            }
            row = int.Parse(s.Substring(i), CultureInfo.InvariantCulture) - 1;
            col--;
        }
    }

    /// <summary>
    /// A block of cells (0-based, inclusive bounds). Value2, Formula and NumberFormat read the
    /// top-left cell and write every cell of the block.
    /// </summary>
    public class Range
    {
        private _Worksheet ws;
        private int row1, col1, row2, col2;

        internal Range(_Worksheet ws, int row1, int col1, int row2, int col2)
        {
            this.ws = ws;
            this.row1 = row1;
            this.col1 = col1;
            this.row2 = row2;
            this.col2 = col2;
        }

        /// <summary>
        /// The cell at 1-based (row, col) from the top-left of this block. As with Excel's
        /// interop, the result is dynamic: read .Value2 from it, or assign a value to it.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return CellAt(RowIndex, ColumnIndex); }
            set { CellAt(RowIndex, ColumnIndex).Value2 = (object)value; }
        }

        private Range CellAt(object rowIndex, object columnIndex)
        {
            int r = row1 + Convert.ToInt32(rowIndex) - 1;
            int c = col1 + Convert.ToInt32(columnIndex) - 1;
            if (r < 0 || c < 0)
            {
                throw new ArgumentOutOfRangeException("rowIndex", "Cells are counted from 1");
            }
            return new Range(ws, r, c, r, c);
        }

        /// <summary>
        /// Reads as Excel gives it: a number as double, text as string, true/false as bool, the
        /// result for a formula, null for an empty cell. Writing text that reads as a number
        /// stores the number, text beginning with "=" stores a formula, and null or "" empties
        /// the cell.
        /// </summary>
        public object Value2
        {
            get
            {
                ICell cell = GetCell(row1, col1, false);
                if (cell == null)
                {
                    return null;
                }
                CellType type = cell.CellType;
                if (type == CellType.Formula)
                {
                    try
                    {
                        CellValue v = ws.Owner.Book.GetCreationHelper().CreateFormulaEvaluator().Evaluate(cell);
                        switch (v.CellType)
                        {
                            case CellType.Numeric: return v.NumberValue;
                            case CellType.String: return Text(v.StringValue);
                            case CellType.Boolean: return v.BooleanValue;
                            default: return null;
                        }
                    }
                    catch
                    {
                        type = cell.CachedFormulaResultType;
                    }
                }
                switch (type)
                {
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.String: return Text(cell.StringCellValue);
                    case CellType.Boolean: return cell.BooleanCellValue;
                    default: return null;
                }
            }
            set
            {
                ForEachCell(cell => SetValue(cell, value));
            }
        }

        public object Formula
        {
            get
            {
                ICell cell = GetCell(row1, col1, false);
                if (cell != null && cell.CellType == CellType.Formula)
                {
                    return "=" + cell.CellFormula;
                }
                return Value2 ?? "";
            }
            set
            {
                Value2 = value;
            }
        }

        public object NumberFormat
        {
            get
            {
                ICell cell = GetCell(row1, col1, false);
                return cell == null ? "General" : cell.CellStyle.GetDataFormatString();
            }
            set
            {
                string format = Convert.ToString(value, CultureInfo.InvariantCulture);
                ForEachCell(cell => cell.CellStyle = ws.Owner.StyleWithFormat(cell.CellStyle, format));
            }
        }

        private static string Text(string s)
        {
            return string.IsNullOrEmpty(s) ? null : s;
        }

        private static void SetValue(ICell cell, object value)
        {
            // A value written over a formula replaces it, as in Excel (NPOI would keep the formula
            // and change only its cached result).
            if (cell.CellType == CellType.Formula)
            {
                cell.SetBlank();
            }
            if (value == null || value is System.Reflection.Missing)
            {
                cell.SetBlank();
                return;
            }
            if (value is bool)
            {
                cell.SetCellValue((bool)value);
                return;
            }
            if (value is string)
            {
                string s = (string)value;
                double d;
                if (s.Length == 0)
                {
                    cell.SetBlank();
                }
                else if (s.Length > 1 && s[0] == '=')
                {
                    cell.SetCellFormula(s.Substring(1));
                }
                else if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
                    && !double.IsNaN(d) && !double.IsInfinity(d))
                {
                    cell.SetCellValue(d);
                }
                else
                {
                    cell.SetCellValue(s);
                }
                return;
            }
            if (value is IConvertible && !(value is char) && !(value is DateTime))
            {
                try
                {
                    cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    return;
                }
                catch (FormatException)
                {
                }
            }
            SetValue(cell, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private void ForEachCell(Action<ICell> action)
        {
            if (row2 == int.MaxValue || col2 == int.MaxValue)
            {
                throw new NotSupportedException("Writing to all cells of a sheet");
            }
            for (int r = row1; r <= row2; r++)
            {
                for (int c = col1; c <= col2; c++)
                {
                    action(GetCell(r, c, true));
                }
            }
        }

        private ICell GetCell(int r, int c, bool create)
        {
            ISheet sheet = ws.Sheet;
            IRow row = sheet.GetRow(r);
            if (row == null)
            {
                if (!create) return null;
                row = sheet.CreateRow(r);
            }
            ICell cell = row.GetCell(c);
            if (cell == null && create)
            {
                cell = row.CreateCell(c);
            }
            return cell;
        }
    }
}
