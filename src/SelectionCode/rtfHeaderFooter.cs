using System;
using System.IO;
using iTextSharp.text;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// Page header and footer of the project report. Document.Header/Footer work for both the PDF
    /// and the RTF writer, so one class serves both. The static texts must be set before the
    /// constructor, which reads them, and the constructor must run before Document.Open.
    /// </summary>
    public class rtfHeaderFooter
    {
        public static string LogoPicture;
        public static string SoftwareName;
        public static string ProjectName;
        public static string FooterStr1;

        /// <summary>
        /// Header: logo on the left, software name in the middle, project name on the right, then
        /// a grey rule. Footer: the rule, the footer text and the page number.
        /// </summary>
        public rtfHeaderFooter(Document document)
        {
            string rule = new string('_', 110);

            Table head = new Table(3);
            head.Widths = new float[] { 30f, 40f, 30f };
            head.Width = 100;
            head.Border = 0;
            head.BorderColor = Color.WHITE;
            head.DefaultCellBorderColor = Color.WHITE;
            head.Cellspacing = 0;

            Cell cell;
            // A missing logo leaves the cell empty instead of stopping the report.
            if (LogoPicture != null && File.Exists(LogoPicture))
            {
                Image logo = Image.GetInstance(LogoPicture);
                logo.ScalePercent(50);
                cell = new Cell(logo);
            }
            else
            {
                cell = new Cell(new Phrase(" ", MyFont.GetFont(8, Font.NORMAL, Color.WHITE)));
            }
            cell.Border = 0;
            cell.BorderColor = Color.WHITE;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            head.AddCell(cell);

            cell = new Cell(new Phrase(SoftwareName ?? "", MyFont.GetFont(10f, Font.NORMAL, Color.BLACK)));
            cell.Border = 0;
            cell.BorderColor = Color.WHITE;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            head.AddCell(cell);

            cell = new Cell(new Phrase(ProjectName ?? "", MyFont.GetFont(10f, Font.NORMAL, Color.BLACK)));
            cell.Border = 0;
            cell.BorderColor = Color.WHITE;
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            head.AddCell(cell);

            cell = new Cell(new Phrase(rule, MyFont.GetFont(8f, Font.NORMAL, Color.GRAY)));
            cell.Border = 0;
            cell.BorderColor = Color.WHITE;
            cell.Colspan = 3;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            head.AddCell(cell);

            Phrase headPhrase = new Phrase();
            headPhrase.Add(head);
            HeaderFooter header = new HeaderFooter(headPhrase, false);
            header.Border = 0;
            header.BorderColor = Color.WHITE;
            document.Header = header;

            // The true argument appends the page number after the footer text.
            Phrase footPhrase = new Phrase(rule + "\n" + (FooterStr1 ?? "") + "   ", MyFont.GetFont(8f, Font.NORMAL, Color.GRAY));
            HeaderFooter footer = new HeaderFooter(footPhrase, true);
            footer.Border = 0;
            footer.BorderColor = Color.WHITE;
            document.Footer = footer;
        }
    }
}
