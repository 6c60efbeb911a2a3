/*
 * Builds a chiller selection report as a PDF. GenDoc opens an A4 iTextSharp document with a logo
 * header and a dated, versioned footer, then walks each chiller system of the current project. For
 * each system, GetTypeData groups its outdoor unit models by series. For oil-free centrifugal
 * series, GenDoc writes a title and attribute block, a product picture sized by SetImgSize, and a
 * chain of prebuilt PDF pages copied in by AddPDFfile. GenDoc assigns the pdf writer field that
 * AddPDFfile reads, so AddPDFfile only works during a GenDoc run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using System.Windows.Forms;

using MyCommonTools;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace SelectionCode
{
    public class ChillerReport
    {
        /// <summary>
        /// Project whose chiller systems GenDoc reports on; set once by the constructor.
        /// </summary>
        MyProject CurrentProject;

        public ChillerReport(MyProject curProj)
        {
            CurrentProject = curProj;
        }

        /// <summary>
        /// Writer bound to the output stream. GenDoc assigns it and AddPDFfile reads it to import
        /// pages, so it is null until GenDoc has run.
        /// </summary>
        PdfWriter pdf;

        /// <summary>
        /// Shrinks the image in whole-percent steps until it fits the usable page area. That area
        /// is the page size minus 70 points of width and 300 points of height, with A4 or A3 chosen
        /// by NewPdfOnly.isA4.
        /// </summary>
        public void SetImgSize(Image img)
        {
            int i;

            //图片宽度允许范围
            double picW;
            //图片高度允许范围
            double picH;

            if (NewPdfOnly.isA4)
            {
                picW = iTextSharp.text.PageSize.A4.Width - 70;
                picH = iTextSharp.text.PageSize.A4.Height - 300;
            }
            else
            {
                picW = iTextSharp.text.PageSize.A3.Width - 70;
                picH = iTextSharp.text.PageSize.A3.Height - 300;
            }

            // Tries 100%, 99% and so on, and stops at the first scale where both sides fit. For A4
            // (595 by 842 points) the limits are 525 by 542, so a 1000 by 400 image stops at 52%
            // and becomes 520 by 208. If even 1% is too large, the loop runs out with i at 0 and
            // the image is scaled to zero size.
            for (i = 100; i >= 1; i--)
            {
                if ((img.Width * 0.01 * i <= picW) && (img.Height * 0.01 * i <= picH))
                    break;
            }

            // An image that already fits stays at 100%.
            img.ScaleAbsolute((float)(img.Width * i * 0.01), (float)(img.Height * i * 0.01));
        }

        /// <summary>
        /// Appends every page of a PDF stored under the ChillerData folder beside the executable,
        /// each on a fresh page of doc. Returns false and adds nothing when the file is missing or
        /// PdfReader cannot open it. The callers in GenDoc ignore the result, so missing component
        /// files are simply skipped.
        /// </summary>
        private bool AddPDFfile(Document doc, PdfContentByte cb, string pdf_file)
        {
            int index;
            int i;
            PdfImportedPage page;

            // pdf_file is relative, for example a series ID followed by
            // \PDFComponent\debugging.pdf.
            pdf_file = Application.StartupPath + "\\ChillerData\\" + pdf_file;
            
            if (!File.Exists(pdf_file))
                return false;

            PdfReader reader = null;
            try
            {
                reader = new PdfReader(pdf_file);
            }
            catch
            {
                return false;
            }

            if (reader == null) return false;

            index = reader.NumberOfPages;
            i = 0;
            // PdfReader numbers pages from 1, so i is incremented before GetImportedPage and the
            // loop imports pages 1 through NumberOfPages.
            while (i < index)
            {
                doc.NewPage();
                i++;
                page = pdf.GetImportedPage(reader, i);
                // Stamps the imported page at the origin with an identity transform, so it keeps
                // its own size and position on the new page.
                cb.AddTemplate(page, 1f, 0, 0, 1, 0, 0);
                cb.SetRgbColorStroke(255, 0, 0);
                cb.Stroke();
            }
            return true;
        }

        /// <summary>
        /// Groups the system's outdoor unit models by series ID, keeping series and models in the
        /// order first seen and listing each model once. For models A (series S1), B (S2), A (S1),
        /// C (S1), the result is S1 with A and C, then S2 with B.
        /// </summary>
        private List<ChillerTypeStatisticData> GetTypeData(ProjectChillerSystemData curSystem)
        {
            List<ChillerTypeStatisticData> result;

            result = new List<ChillerTypeStatisticData>();

            List<string> aa;
            List<string> cc;

            // cc holds series IDs that already have an entry and aa holds models already recorded;
            // together they stop duplicates.
            cc = new List<string>();
            aa = new List<string>();

            ChillerTypeStatisticData aMD;
            string oduModel;

            for (int i = 0; i < curSystem.GetODUsCount(); i++)
            {
                oduModel = curSystem.GetODUmodel(i);
                // Looks up the model's data only to learn its series ID.
                ChillerOutdoorData chillerODU = MyCommonTools.MyAppConfig.deviceDataManager.ChillerOutdoorUnits.GetDataByModel(oduModel);

                // Known series: append the model to that series' entry unless the model was
                // already recorded.
                if (cc.Contains(chillerODU.SeriesID))
                {
                    if (!aa.Contains(oduModel))
                    {
                        for (int j = 0; j < result.Count; j++)
                        {
                            if (result[j].ODUseriesID == chillerODU.SeriesID)
                            {
                                result[j].Models.Add(oduModel);
                                break;
                            }
                        }
                        aa.Add(oduModel);
                    }
                }
                else
                {
                    // First model of a new series starts a new entry, which fixes the series'
                    // position in the result.
                    aMD = new ChillerTypeStatisticData();
                    aMD.ODUseriesID = chillerODU.SeriesID;
                    aMD.Models = new List<string>();
                    aMD.Models.Add(oduModel);
                    aa.Add(oduModel);
                    result.Add(aMD);
                    cc.Add(chillerODU.SeriesID);
                }
            }
            cc.Clear();
            aa.Clear();
            return result;
        }

        /// <summary>
        /// Writes the whole report to FileName and returns true. If closing the document or stream
        /// throws, it shows a localized error and returns false. Exceptions raised while building
        /// pages are not caught here.
        /// </summary>
        public bool GenDoc(string FileName)
        {
            Document document = new Document(PageSize.A4);
            // Arial from the Windows fonts folder, Identity-H encoded and not embedded, used for
            // the attribute lines.
            iTextSharp.text.pdf.BaseFont bfArial = iTextSharp.text.pdf.BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"),
                iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED);
            iTextSharp.text.Font fontIndoorNote = new Font(bfArial, 12);

            FileStream stream = new FileStream(FileName, FileMode.Create);   // the package's writer leaves it open
            pdf = PdfWriter.GetInstance(document, stream);

            //整页设置成白色
            Table tableHead = new Table(1);
            // A single full-width column holds the header logo, a rule and a spacer; the same
            // width array is reused for the picture table.
            float[] widthHead = { 100F };
            tableHead.Widths = widthHead;
            tableHead.Width = 100;
            tableHead.DefaultVerticalAlignment = 4;
            tableHead.BorderColor = iTextSharp.text.Color.WHITE;
            tableHead.Border = 0;
            tableHead.Cellspacing = 0;

            //第一行是图片
            Image image = Image.GetInstance(Application.StartupPath + "\\Picture\\System\\ReportHeader.png");
            // Draws the logo at half its size.
            image.ScalePercent(50);

            Cell cellHead = new Cell();
            cellHead.Add(image);
            cellHead.VerticalAlignment = 4;
            cellHead.HorizontalAlignment = 2;
            cellHead.BorderColor = iTextSharp.text.Color.WHITE;
            cellHead.Border = 0;
            tableHead.AddCell(cellHead);

            // A row of 110 underscores drawn in gray serves as a horizontal rule in both header
            // and footer.
            string lineString = new string('_', 110);
            Phrase lineHead = new Phrase(lineString,
                MyFont.GetFont(8, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.GRAY));
            Cell lineCellHead = new Cell(lineHead);
            lineCellHead.VerticalAlignment = 4;
            lineCellHead.HorizontalAlignment = 1;
            lineCellHead.BorderColor = iTextSharp.text.Color.WHITE;
            lineCellHead.Border = 0;
            tableHead.AddCell(lineCellHead);

            //第三行是白色的空格
            cellHead = new Cell(new Phrase("空格", MyFont.GetFont(20, iTextSharp.text.Font.NORMAL,
                iTextSharp.text.Color.WHITE)));
            // The spacer phrase is white text on white, so it only adds vertical space below the
            // rule.
            cellHead.BorderColor = iTextSharp.text.Color.WHITE;
            cellHead.BackgroundColor = iTextSharp.text.Color.WHITE;
            cellHead.HorizontalAlignment = Element.ALIGN_TOP;       //对齐方式
            cellHead.VerticalAlignment = Element.ALIGN_MIDDLE;            //设置垂直布局
            tableHead.AddCell(cellHead);

            Phrase headingHead = new Phrase();
            headingHead.Add(tableHead);
            // false means the header carries no page number.
            HeaderFooter headHead = new HeaderFooter(headingHead, false);
            headHead.Border = 0;
            headHead.BorderColor = iTextSharp.text.Color.WHITE;
            document.Header = headHead;

            //页脚
            string pageFooter = DateTime.Now.ToShortDateString();
            string pageBreak = new string(' ', 88);
            // Date, padding spaces, then the configured version number, all on one line below the
            // rule.
            pageFooter = pageFooter + pageBreak +
                "Version: " + MyAppConfig.MyConfig.Version + new string(' ', 88);
            Phrase headingFoot = new Phrase(lineString + "\n" + pageFooter, MyFont.GetFont(8, iTextSharp.text.Font.NORMAL, 
                iTextSharp.text.Color.GRAY));
            // true makes iTextSharp add the page number to the footer text.
            HeaderFooter headFoot = new HeaderFooter(headingFoot, true);
            headFoot.BorderColor = iTextSharp.text.Color.WHITE;
            document.Footer = headFoot;

            // Margins must be set before Open to apply from the first page; top and bottom are
            // each reduced by 5 points.
            document.SetMargins(document.LeftMargin, document.RightMargin, document.TopMargin - 5,
                document.BottomMargin - 5);
            document.Open();

            PdfContentByte cb = pdf.DirectContent;

            List<ChillerTypeStatisticData> aaa = null;
            // One section per chiller system, with a page break between consecutive systems.
            for (int ccc = 0; ccc < CurrentProject.projectChillerSystemManager.ChillerSystemCount(); ccc++)
            {
                ProjectChillerSystemData aSys;

                aSys = CurrentProject.projectChillerSystemManager.GetChillerSystemByIndex(ccc);
                // aaa holds this system's series groups in first-seen order.
                aaa = GetTypeData(aSys);

                for (int i = 0; i < aaa.Count; i++)
                {
                    string model;
                    model = aaa[i].ODUseriesID;

                    // Only oil-free centrifugal series are rendered; other groups add nothing to
                    // the report.
                    if ((model == "Air-cooled.OilFreeCentrifugal") || (model == "Water-cooled.OilFreeCentrifugal"))
                    {

                        // Series-level details come from the group's first model.
                        ChillerOutdoorData oduData = MyCommonTools.MyAppConfig.deviceDataManager.ChillerOutdoorUnits[aaa[i].Models[0]];

                        PdfPTable abb = new iTextSharp.text.pdf.PdfPTable(1);
                        abb.HorizontalAlignment = 5;
                        abb.SpacingAfter = 10;
                        abb.SpacingBefore = 10;

                        Table tableSeriesInfo = new Table(1);
                        tableSeriesInfo.DefaultHorizontalAlignment = Element.ALIGN_LEFT;
                        tableSeriesInfo.DefaultCellBorderColor = iTextSharp.text.Color.WHITE;
                        tableSeriesInfo.Border = 0;

                        // The title shows the series name and, on a second line, the system name.
                        string aaaaa = oduData.Series + "\nSystem: " + aSys.Name;

                        Phrase phraseSeriesTitle = new Phrase(aaaaa,
                        MyCommonTools.MyFont.GetFont(20, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK));
                        PdfPCell cellSeriesTitle = new PdfPCell(phraseSeriesTitle);
                        cellSeriesTitle.BorderColor = iTextSharp.text.Color.WHITE;
                        cellSeriesTitle.BackgroundColor = iTextSharp.text.Color.WHITE;
                        cellSeriesTitle.Colspan = 1;
                        cellSeriesTitle.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right, 3= Justified
                        cellSeriesTitle.VerticalAlignment = 5;
                        abb.AddCell(cellSeriesTitle);

                        document.Add(abb);

                        Phrase phraseInfo1, phraseInfo2, phraseInfo3, phraseInfo4;

                        // Four attribute lines: cooling medium, refrigerant, power type, and heat
                        // pump or cooling only.
                        if (oduData.isWaterCooled)
                            phraseInfo1 = new Phrase("Water Cooled", fontIndoorNote);
                        else
                            phraseInfo1 = new Phrase("Air Cooled", fontIndoorNote);
                        phraseInfo2 = new Phrase(oduData.Refriherant, fontIndoorNote);
                        phraseInfo3 = new Phrase(oduData.PowerType, fontIndoorNote);
                        if (!oduData.isHeatPump)
                            phraseInfo4 = new Phrase("Cooling Only", fontIndoorNote);
                        else
                            phraseInfo4 = new Phrase("Heat Pump", fontIndoorNote);

                        Cell cellInfo;

                        cellInfo = new Cell(phraseInfo1);
                        cellInfo.BorderColor = iTextSharp.text.Color.WHITE;
                        cellInfo.BackgroundColor = iTextSharp.text.Color.WHITE;
                        cellInfo.Colspan = 1;
                        //0=Left, 1=Centre, 2=Right, 3= Justified
                        cellInfo.HorizontalAlignment = 0;
                        cellInfo.VerticalAlignment = 5;
                        tableSeriesInfo.AddCell(cellInfo);

                        cellInfo = new Cell(phraseInfo2);
                        cellInfo.BorderColor = iTextSharp.text.Color.WHITE;
                        cellInfo.BackgroundColor = iTextSharp.text.Color.WHITE;
                        cellInfo.Colspan = 1;
                        //0=Left, 1=Centre, 2=Right, 3= Justified
                        cellInfo.HorizontalAlignment = 0;
                        cellInfo.VerticalAlignment = 5;
                        tableSeriesInfo.AddCell(cellInfo);

                        cellInfo = new Cell(phraseInfo3);
                        cellInfo.BorderColor = iTextSharp.text.Color.WHITE;
                        cellInfo.BackgroundColor = iTextSharp.text.Color.WHITE;
                        cellInfo.Colspan = 1;
                        //0=Left, 1=Centre, 2=Right, 3= Justified
                        cellInfo.HorizontalAlignment = 0;
                        cellInfo.VerticalAlignment = 5;
                        tableSeriesInfo.AddCell(cellInfo);

                        cellInfo = new Cell(phraseInfo4);
                        cellInfo.BorderColor = iTextSharp.text.Color.WHITE;
                        cellInfo.BackgroundColor = iTextSharp.text.Color.WHITE;
                        cellInfo.Colspan = 1;
                        //0=Left, 1=Centre, 2=Right, 3= Justified
                        cellInfo.HorizontalAlignment = 0;
                        cellInfo.VerticalAlignment = 5;
                        tableSeriesInfo.AddCell(cellInfo);

                        // White spacer line after the attributes.
                        cellInfo = new Cell(new Phrase("空格", MyCommonTools.MyFont.GetFont(20, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
                        cellInfo.BorderColor = iTextSharp.text.Color.WHITE;
                        cellInfo.BackgroundColor = iTextSharp.text.Color.WHITE;
                        cellInfo.Colspan = 1;
                        //0=Left, 1=Centre, 2=Right, 3= Justified
                        cellInfo.HorizontalAlignment = 0;
                        cellInfo.VerticalAlignment = 5;
                        tableSeriesInfo.AddCell(cellInfo);
                        document.Add(tableSeriesInfo);

                        // The same picture file is used for every series.
                        string pic = Application.StartupPath + "\\ChillerData\\CCPANI.jpg";
                        iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(pic);

                        SetImgSize(img);

                        Table table1 = new Table(1);
                        table1.Widths = widthHead;
                        table1.Width = 100;
                        table1.DefaultCellBorderColor = iTextSharp.text.Color.WHITE;
                        table1.Border = 0;

                        Cell cell = new Cell(img);
                        cell.BorderColor = iTextSharp.text.Color.WHITE;
                        cell.BackgroundColor = iTextSharp.text.Color.WHITE;
                        cell.Colspan = 1;
                        cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right, 3= Justified
                        cell.VerticalAlignment = 5;

                        table1.AddCell(cell);
                        document.Add(table1);

                        // Series-wide pages in a fixed order; any missing file is skipped.
                        AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\sellingpoint.pdf");
                        AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\powerCurve.pdf");
                        AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\waterSystem.pdf");
                        AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\sizeAndInstallRoom.pdf");
                        AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\wireDiagram.pdf");
                        AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\installDirect.pdf");
                        AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\debugging.pdf");
                        AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\runningAndProtect.pdf");

                        // For each model in the group, adds its parameter sheet, capacity and
                        // efficiency pages and exploded diagram, each file named after the model.
                        for (int j = 0; j < aaa[i].Models.Count; j++)
                        {
                            oduData = MyCommonTools.MyAppConfig.deviceDataManager.ChillerOutdoorUnits[aaa[i].Models[j]];

                            AddPDFfile(document, cb, oduData.SeriesID + "\\Parameter\\" + oduData.Model + ".pdf");
                            AddPDFfile(document, cb, oduData.SeriesID + "\\CapacityEfficiency\\" + oduData.Model + ".pdf");
                            AddPDFfile(document, cb, oduData.SeriesID + "\\PDFComponent\\explodeDiagram\\" + oduData.Model + "-EX.pdf");
                        }

                        // A page break separates groups within a system, but none is added after
                        // the last group.
                        if (i < (aaa.Count - 1))
                            document.NewPage();
                    }
                }
                if (ccc < (CurrentProject.projectChillerSystemManager.ChillerSystemCount() - 1))
                    document.NewPage();
            }

            try
            {
                // Closing the document flushes the remaining content through the writer; the
                // stream is closed separately afterwards.
                document.Close();
                stream.Close();
            }
            catch
            {
                MessageBox.Show(MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.SavingError"),
                    MyCommonTools.MyAppConfig.LanguagesManager.GetLanguageString("MessageBox.ButtonText.Error"));
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// One series ID and its distinct models, built by GetTypeData.
    /// </summary>
    public class ChillerTypeStatisticData
    {
        public string ODUseriesID;
        public List<string> Models;
    }
}
