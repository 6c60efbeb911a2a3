/*
 * Builds a three-column table of name, model and dip switch setting for an iTextSharp PDF
 * document, plus a plain holder class with name, model and SW2/SW3 fields. The constructor creates
 * the table and its header row, AddRow appends one data row per call, and OperationOK places the
 * finished table into the document. The intended order is construct, then any number of AddRow
 * calls, then OperationOK once.
 */
using System.Windows.Forms;

using iTextSharp;
using iTextSharp.text;
using MyCommonTools;

namespace SelectionCode
{
    public class IFdipswitch
    {
        private iTextSharp.text.Document doc;
        private Table table;
        /// <summary>
        /// Relative widths whose count also sets the column count: 20:30:50 gives the name column a
        /// fifth, the model column three tenths and the setting column half of the table width.
        /// </summary>
        private int[] headerWidths = new[] { 20, 30, 50 };

        /// <summary>
        /// The document is only stored here; nothing is written to it until OperationOK.
        /// </summary>
        public IFdipswitch(iTextSharp.text.Document document)
        {
            doc = document;

            table = new Table(headerWidths.Length);
            table.SetWidths(headerWidths);
            // With the 20:30:50 ratios above, the setting column gets half of these 60 width
            // units, which is 30.
            table.Width = 60f;
            table.Cellpadding = 3;
            table.BorderColor = Color.WHITE;
            SetTableTitle();
        }

        /// <summary>
        /// Adds the header cells in the same order as the columns, with localized text drawn white
        /// on blue.
        /// </summary>
        private void SetTableTitle()
        {
            Cell cell;
            cell = new Cell(new Phrase(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.Interface.Dipswitch.Name"), MyFont.GetFont(10f, Font.NORMAL, Color.WHITE)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.BorderColor = Color.WHITE;
            cell.BackgroundColor = Color.BLUE;
            table.AddCell(cell);
            cell = new Cell(new Phrase(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.Interface.Dipswitch.Model"), MyFont.GetFont(10f, Font.NORMAL, Color.WHITE)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.BorderColor = Color.WHITE;
            cell.BackgroundColor = Color.BLUE;
            table.AddCell(cell);
            cell = new Cell(new Phrase(MyAppConfig.LanguagesManager.GetLanguageString("Report.TableTitle.Interface.Dipswitch.DipSetting"), MyFont.GetFont(10f, Font.NORMAL, Color.WHITE)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.BorderColor = Color.WHITE;
            cell.BackgroundColor = Color.BLUE;
            table.AddCell(cell);
        }

        /// <summary>
        /// Three cells fill the three columns in order, so each call completes exactly one table
        /// row.
        /// </summary>
        public void AddRow(string name, string model, string dipswitch)
        {
            // Loads Arial from the system fonts folder on every call, so a machine without
            // that file fails here; IDENTITY_H allows non-Latin text in cell values.
            iTextSharp.text.pdf.BaseFont bf = iTextSharp.text.pdf.BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"), iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);

            iTextSharp.text.Font someFont = new Font(bf, 10f);

            Cell cell = new Cell(new Phrase(name, someFont));
            cell.BorderColor = Color.WHITE;
            // The light gray background sets data rows apart from the blue header row.
            cell.BackgroundColor = Color.LIGHT_GRAY;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(model, someFont));
            cell.BorderColor = Color.WHITE;
            cell.BackgroundColor = Color.LIGHT_GRAY;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(dipswitch, someFont));
            cell.BorderColor = Color.WHITE;
            cell.BackgroundColor = Color.LIGHT_GRAY;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
        }

        /// <summary>
        /// Call after the last AddRow so the added table holds every row.
        /// </summary>
        public void OperationOK()
        {
            doc.Add(table);
        }
    }

    /// <summary>
    /// 分组后的S-MIDASDIP SWITCH
    /// </summary>
    public class GroupedSMidusDipSwitch
    {
        public string Name;
        public string Model;
        public string SW2;                //SW2
        public string SW3;                //SW3
    }
}
