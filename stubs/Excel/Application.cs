// Stand-in for Microsoft Excel's COM interop (Excel is a host program that Mono lacks): only the
// members this program calls. Workbook files are handed on to NPOI, so what the code writes is a
// real .xls (HSSF) or .xlsx (XSSF) file and what it reads comes from a real file. Excel's window,
// left open for the user, is not here: the workbooks of a visible application that are still open
// when the program ends are saved, as Excel would offer to (Workbook.Save: BookN.xlsx in the
// documents folder for a new one).
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The Excel application. There is no window: while it is visible, the workbooks still open
    /// when the program ends are saved.
    /// </summary>
    public class ApplicationClass
    {
        private bool visible;

        public ApplicationClass()
        {
            Workbooks = new Workbooks();
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                AppDomain.CurrentDomain.ProcessExit -= SaveOpenWorkbooks;
                if (value)
                {
                    AppDomain.CurrentDomain.ProcessExit += SaveOpenWorkbooks;
                }
                visible = value;
            }
        }

        public Workbooks Workbooks { get; private set; }

        private void SaveOpenWorkbooks(object sender, EventArgs e)
        {
            Workbooks.Save();
        }

        /// <summary>
        /// Closes every workbook without saving it.
        /// </summary>
        public void Quit()
        {
            Workbooks.Close();
        }
    }

    public class Workbooks
    {
        private List<Workbook> books = new List<Workbook>();

        /// <summary>
        /// A new workbook (.xlsx) with three empty sheets and no file yet.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            IWorkbook book = new XSSFWorkbook();
            for (int i = 1; i <= 3; i++)
            {
                book.CreateSheet("Sheet" + i);
            }
            return Keep(new Workbook(this, book, null));
        }

        /// <summary>
        /// Reads the whole file; the other arguments (Missing.Value in the callers) are ignored. A
        /// missing or unreadable file throws, as Excel does.
        /// </summary>
        public Workbook Open(string Filename, params object[] options)
        {
            string path = Path.GetFullPath(Filename);
            IWorkbook book;
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
            {
                book = WorkbookFactory.Create(ms);
            }
            return Keep(new Workbook(this, book, path));
        }

        public Workbook _Open(string Filename, params object[] options)
        {
            return Open(Filename, options);
        }

        public void Close()
        {
            foreach (Workbook wb in books.ToArray())
            {
                wb.Close(false);
            }
        }

        internal void Save()
        {
            foreach (Workbook wb in books)
            {
                wb.Save();
            }
        }

        internal void Forget(Workbook wb)
        {
            books.Remove(wb);
        }

        private Workbook Keep(Workbook wb)
        {
            books.Add(wb);
            return wb;
        }
    }

    public class Workbook
    {
        private Workbooks owner;
        private string path;
        private Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();

        internal IWorkbook Book;

        internal Workbook(Workbooks owner, IWorkbook book, string path)
        {
            this.owner = owner;
            Book = book;
            this.path = path;
            Sheets = new Sheets(this);
        }

        public Sheets Sheets { get; private set; }

        /// <summary>
        /// Like Excel, a new workbook that has no file yet is saved as BookN.xlsx in the user's
        /// documents folder.
        /// </summary>
        public void Save()
        {
            if (path == null)
            {
                string dir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                Directory.CreateDirectory(dir);
                int n = 1;
                while (File.Exists(Path.Combine(dir, "Book" + n + ".xlsx"))) n++;
                path = Path.Combine(dir, "Book" + n + ".xlsx");
            }
            SaveAs(path);
        }

        /// <summary>
        /// The extension must fit the kind of workbook: .xls for one read from an .xls file,
        /// .xlsx otherwise (NPOI cannot convert between them).
        /// </summary>
        public void SaveAs(string Filename, params object[] options)
        {
            string full = Path.GetFullPath(Filename);
            bool xls = Path.GetExtension(full).Equals(".xls", StringComparison.OrdinalIgnoreCase);
            if (xls != (Book is NPOI.HSSF.UserModel.HSSFWorkbook))
            {
                throw new NotSupportedException("Cannot save this workbook as " + Path.GetExtension(full));
            }
            try
            {
                // Store the formula results too, for readers that do not recalculate.
                Book.GetCreationHelper().CreateFormulaEvaluator().EvaluateAll();
            }
            catch
            {
            }
            using (MemoryStream ms = new MemoryStream())
            {
                Book.Write(ms, true);
                File.WriteAllBytes(full, ms.ToArray());
            }
            path = full;
        }

        /// <summary>
        /// SaveChanges true saves first; anything else drops the changes.
        /// </summary>
        public void Close(object SaveChanges = null)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                Save();
            }
            owner.Forget(this);
        }

        /// <summary>
        /// One shared style per number format and original style, so that the .xls limit of
        /// about 4000 styles is not reached.
        /// </summary>
        internal ICellStyle StyleWithFormat(ICellStyle old, string format)
        {
            string key = old.Index + "|" + format;
            ICellStyle style;
            if (!styles.TryGetValue(key, out style))
            {
                style = Book.CreateCellStyle();
                style.CloneStyleFrom(old);
                style.DataFormat = Book.CreateDataFormat().GetFormat(format);
                styles[key] = style;
            }
            return style;
        }
    }

    /// <summary>
    /// The sheets of a workbook, by 1-based number or by name.
    /// </summary>
    public class Sheets
    {
        private Workbook wb;

        internal Sheets(Workbook wb)
        {
            this.wb = wb;
        }

        public int Count
        {
            get { return wb.Book.NumberOfSheets; }
        }

        public object this[object Index]
        {
            get
            {
                int i = Index is string
                    ? wb.Book.GetSheetIndex((string)Index)
                    : Convert.ToInt32(Index) - 1;
                if (i < 0 || i >= Count)
                {
                    throw new ArgumentOutOfRangeException("Index", "No such sheet: " + Index);
                }
                return new _Worksheet(wb, wb.Book.GetSheetAt(i));
            }
        }
    }
}
