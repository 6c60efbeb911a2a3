/*
 * Adds content to iTextSharp PDF reports. RefrigerantCharge does all its work in its constructor:
 * it reads labels and values from a Hashtable, sums the two weight values, builds a two-column
 * table and adds it to the document. MyHeaderFooter is a page event handler that, on every page
 * after the first, draws the header texts, the logo, two rule lines, two footer lines and a page
 * number. Both read shared static fields, so callers must set RefrigerantCharge.Total and the
 * MyHeaderFooter strings and logo path before the table is built or pages are finished.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Collections;
using MyCommonTools;
using System.Windows.Forms;

namespace SelectionCode
{
     public class RefrigerantCharge
     {//当地系统制冷剂加注量计算
        public string Refrigerant;

        public string Text1;
        public string Text1Value;
        public string Text2;
        public string Text2Value;
        /// <summary>
        /// Total is static, so the label of the total row is shared by every instance and must be
        /// set before construction; each instance keeps its own computed TotalValue.
        /// </summary>
        public static string Total;
        public string TotalValue;

        /// <summary>
        /// The 5:2 ratio gives the label column five sevenths of the table width and the value
        /// column two sevenths.
        /// </summary>
        private int[] headerWidths = { 5, 2 };
        Table table = new Table(2);
        BaseFont bfArial = BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"), BaseFont.IDENTITY_H, false);
    
        /// <summary>
        /// Title and Text hold the font sizes of the label cells and the value cells, set to 10 and
        /// 8 in the constructor.
        /// </summary>
        private int Title;
        private int Text;

        /// <summary>
        /// Every key read here must be present in the Hashtable: a missing key yields null and
        /// ToString then throws NullReferenceException.
        /// </summary>
        public RefrigerantCharge(Document document, Hashtable tab)
        {
            Refrigerant = tab["Refrigerant"].ToString();
            Text1 = tab["Text1"].ToString();
            Text1Value = tab["Text1Value"].ToString();
            Text2 = tab["Text2"].ToString();
            Text2Value = tab["Text2Value"].ToString();
            // The current weight unit text is stripped from both values before parsing, so if the
            // unit were "kg", "12.5kg" and "3kg" would give 15.5 and TotalValue "15.5 kg".
            // Double.Parse uses the current culture, so the values must be written in that
            // culture's number format.
            double total = Double.Parse(Text1Value.Replace(MyAppConfig.UnitConverter.GetWeightStr(), "")) + Double.Parse(Text2Value.Replace(MyCommonTools.MyAppConfig.UnitConverter.GetWeightStr(), ""));
            TotalValue = total.ToString()+" "+ MyAppConfig.UnitConverter.GetWeightStr();
            Title = 10;
            Text = 8;
            
            table.SetWidths(headerWidths);
            table.Width = 80; 
            table.Cellpadding = 3;

            Cell cell;
            // The first cell spans both columns and shows the refrigerant on a light grey
            // background at 15 points as the table heading.
            cell = new Cell(new Phrase(Refrigerant, MyFont.GetFont(15f, 0, Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.BorderColor = Color.BLACK;
            cell.Colspan = 2;
            cell.BackgroundColor = Color.LIGHT_GRAY;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Text1, MyFont.GetFont(Title, 0, Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.BorderColor = Color.BLACK;
            cell.Colspan = 1;
            cell.BackgroundColor = Color.WHITE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Text1Value, MyFont.GetFont(Text, 0, Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_MIDDLE;
            cell.BorderColor = Color.BLACK;
            cell.BackgroundColor = Color.WHITE;
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Text2, MyFont.GetFont(Title, 0, Color.BLACK)));
            cell.BackgroundColor = Color.WHITE;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.BorderColor = Color.BLACK;
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Text2Value, MyFont.GetFont(Text, 0, Color.BLACK)));
            cell.BackgroundColor = Color.WHITE;
            cell.HorizontalAlignment = Element.ALIGN_MIDDLE;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.BorderColor = Color.BLACK;
            cell.Colspan = 1;
            table.AddCell(cell);

            // The label of the total row comes from the static Total field, not from the
            // Hashtable.
            cell = new Cell(new Phrase(Total, MyFont.GetFont(12f, 0, Color.BLACK)));
            cell.BackgroundColor = Color.WHITE;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.BorderColor = Color.BLACK;
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(TotalValue, MyFont.GetFont(12f, 0, Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.BorderColor = Color.BLACK;
            cell.BackgroundColor = Color.WHITE;
            cell.Colspan = 1;
            table.AddCell(cell);
            // The finished table is added to the document here, so each construction adds one
            // table to the report.
            document.Add(table);
        }


    }
    class MyHeaderFooter : PdfPageEventHelper
    {
        public static string LogoPicture;
        public static string SoftwareName;
        public static string ProjectName;
        public static string FooterStr1;
        public static string FooterStr2;
        public Phrase header, headerright,headerleft,Footer1,Footer2;
        /// <summary>
        /// The constructor ignores its arguments; everything drawn comes from the static fields
        /// when a page ends.
        /// </summary>
        public MyHeaderFooter(Document document, PdfWriter writer) {
        
        }

        /// <summary>
        /// iTextSharp calls OnEndPage as each page is completed when this object is registered as
        /// the writer's page event, drawing straight onto the page content.
        /// </summary>
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            PdfContentByte cb = writer.DirectContent;
            // The logo is read from the LogoPicture path at every page end, including page 1,
            // where nothing is drawn.
            Image image1 = Image.GetInstance(LogoPicture);
            
            header = new Phrase(SoftwareName, MyFont.GetFont(10f, 0, Color.BLACK));
            headerright = new Phrase(ProjectName, MyFont.GetFont(10f, 0, Color.BLACK));
            headerleft = new Phrase(new Chunk(image1, 20f, 10f));
            Footer1 = new Phrase(FooterStr1, MyFont.GetFont(8f, 0, Color.GRAY));
            Footer2 = new Phrase(FooterStr2, MyFont.GetFont(10f, 0, Color.BLACK));

            // Page 1 gets no header, footer or rule lines; everything below applies from page 2
            // onward.
            if (document.PageNumber > 1)
            {
                ColumnText.ShowTextAligned(cb, Element.ALIGN_RIGHT, new Phrase("    ___________________________________________________________________________________________________________________"), document.Right, document.Top, 0);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_RIGHT, new Phrase("    ___________________________________________________________________________________________________________________"), document.Right, document.Bottom + 20, 0);

                // The offsets work out to Bottom + 5 for the first footer line and Bottom - 5 for
                // the second, so FooterStr1 in 8-point grey sits above FooterStr2.
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, Footer1, document.Left + document.LeftMargin, document.Bottom - 5 + 10, 0);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, Footer2, document.Left + document.LeftMargin, document.Bottom - 15 + 10, 0);

                // The software name is placed near the middle of the page: half the content width,
                // less 40, plus the left margin, 10 points above the top edge.
                ColumnText.ShowTextAligned(cb, Element.ALIGN_MIDDLE, header, (document.Right - document.Left) / 2 - 40+ document.LeftMargin, document.Top + 10, 0);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_RIGHT, headerright, document.Right - 30+ document.LeftMargin, document.Top + 10, 0);
                ColumnText.ShowTextAligned(cb, Element.ALIGN_RIGHT, headerleft, document.Left + 20 + document.LeftMargin, document.Top - 10, 0);
            }
            if (document.PageNumber > 1)
            {
                // The number shown is PageNumber - 1, so the second physical page shows 1,
                // matching the unnumbered first page.
                ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, new Phrase(Convert.ToString(document.PageNumber - 1)), document.Left, document.Bottom + 6, 0);
            }
        }
    }


    
    
}
