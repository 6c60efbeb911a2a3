/*
 * Builds a cover page into an iTextSharp Document inside the constructor: first a welcome image,
 * then an invisible one-column table of project and client details. Every piece of text comes from
 * public static fields, which must be set before an instance is created because the constructor
 * reads them directly. The values are shared by all instances.
 */
using System;
using System.Windows.Forms;

using MyCommonTools;
using static MyCommonTools.MyAppConfig;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.draw;


namespace SelectionCode
{
    public class FirstPagertf
    {
        /// <summary>
        /// These static values are read once, during construction. Setting them afterwards does not
        /// change a page that is already built.
        /// </summary>
        public static string WellcomePicture, CompanyName, ClientName, ClientAddress, Tel, Email, Fax, ProjectName, Writer;
    
        public FirstPagertf(Document doc)
        {
            // The image is loaded from the WellcomePicture path and adjusted by
            // ImageToFitPage.FitImage before doc.Add, so it sits on the page ahead of the table.
            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(WellcomePicture);
            ImageToFitPage.FitImage(img, 1, "");                   
            doc.Add(img);
         
            // Despite their names, all three fonts use the same Arial base font from the system
            // Fonts folder, with Identity-H encoding and no embedding. They differ only in size:
            // 20, 25 and 18.
            BaseFont basechinesefont = BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"), BaseFont.IDENTITY_H, false);
            Font Times_New_Roman = new Font(basechinesefont, 20);
            Font Bold = new Font(basechinesefont, 25);
            Font TimesNewRoman = new Font(basechinesefont, 18);

            Phrase empty = new Phrase("", Bold);
            Phrase clientname = new Phrase(ClientName, Times_New_Roman);
            Phrase clientaddress = new Phrase(ClientAddress, Times_New_Roman);
            Phrase telp = new Phrase(Tel, Times_New_Roman);
            Phrase email = new Phrase(Email, Times_New_Roman);
            Phrase fax = new Phrase(Fax, Times_New_Roman);
            Phrase projectname = new Phrase(ProjectName, Bold);
            Phrase writername = new Phrase(Writer, Times_New_Roman);
            // The last line joins today's short date with "V" and MyConfig.Version.
            Phrase time = new Phrase(DateTime.Now.ToShortDateString() + "   V" + MyConfig.Version, TimesNewRoman); 

            float[] fa = new float[] { 1 };
            // The table has a single column at width 80. Its white border and background, like
            // every cell's, leave only the text visible on a white page.
            Table tab = new Table(1);
            tab.BorderColor = Color.WHITE;
            tab.Widths = fa;
            tab.BackgroundColor = Color.WHITE;
            tab.Width = 80;
            
            // This is a spacer: the word "blank" in white text on a white cell takes up a line of
            // space but shows nothing.
            Cell ce = new Cell(new Phrase("blank", MyFont.GetFont(20, 0, Color.WHITE)));
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_RIGHT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);
            // An empty phrase in the 25-point font acts as a second spacer whose height comes from
            // that font.
            ce = new Cell(empty);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_RIGHT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);

            ce = new Cell(new Phrase("blank", MyFont.GetFont(20, 0, Color.WHITE)));
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_RIGHT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);
            // The project name uses the largest, 25-point font and is left aligned like the client
            // details below.
            ce = new Cell(projectname);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_LEFT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);

            ce = new Cell(new Phrase("blank", MyFont.GetFont(20, 0, Color.WHITE)));
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_RIGHT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);
            // Client name and address follow one spacer, and telephone, email and fax follow
            // another, all one per row.
            ce = new Cell(clientname);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_LEFT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);
            ce = new Cell(clientaddress);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_LEFT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);

            ce = new Cell(new Phrase("blank", MyFont.GetFont(20, 0, Color.WHITE)));
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_RIGHT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);
            ce = new Cell(telp);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_LEFT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);
            ce = new Cell(email);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_LEFT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);
            ce = new Cell(fax);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_LEFT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);

            // The writer's name and the date line are right aligned, which sets them apart from
            // the left-aligned details above.
            ce = new Cell(writername);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_RIGHT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);

            ce = new Cell(time);
            ce.BorderColor = Color.WHITE;
            ce.BackgroundColor = Color.WHITE;
            ce.Colspan = 1;
            ce.HorizontalAlignment = Element.ALIGN_RIGHT;
            ce.VerticalAlignment = Element.ALIGN_MIDDLE;
            tab.AddCell(ce);

            // The table is added after the image, so it follows the image on the page.
            doc.Add(tab);
        }

        public bool WriteDoc()
        {

            return true;
        }      
    }
}
