/*
 * Lays out a PDF table of outdoor units in seven columns: picture, model, width, height, depth,
 * MCA and MFA. The constructor writes a header row from the given titles, and each AddRow call
 * appends one seven-cell row. OperationOK adds the finished table to a document, so call it after
 * the last row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MyCommonTools;
using iTextSharp.text;

namespace SelectionCode
{
    public class SubODUtable
    {
        /// <summary>
        /// Relative widths out of 12: the first five columns get 2/12 each and the last two 1/12
        /// each.
        /// </summary>
        int[] ColWidth = new int[] { 2, 2, 2, 2, 2, 1, 1 };

        List<string> Title;
        int RowHeight;

        Table table;
        iTextSharp.text.pdf.BaseFont bfArial;

        /// <summary>
        /// Titles should number seven so they fill exactly the header row. Header cells use white
        /// text on blue, while data rows use light gray.
        /// </summary>
        public SubODUtable(List<string> titles)
        {
            Title = titles;
            table = new Table(ColWidth.Length);
            RowHeight = 60;
            table.SetWidths(ColWidth);
            table.Width = 100f;
            table.Cellpadding = 3;

            bfArial = iTextSharp.text.pdf.BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"),
               iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.NOT_EMBEDDED
               );
            
            // 添加标题
            for (int i = 0; i < titles.Count; i++)
            {
                Cell cell = new Cell(new iTextSharp.text.Phrase(titles[i], MyFont.GetFont(10f, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
                cell.VerticalAlignment = 5;
                cell.HorizontalAlignment = 1;
                cell.BorderColor = iTextSharp.text.Color.WHITE;
                cell.BackgroundColor = iTextSharp.text.Color.BLUE;
                table.AddCell(cell);
            }
        }

        /// <summary>
        /// Does nothing for a null unit. Size is split on '*' and needs at least three parts: part
        /// 0 becomes width, part 2 height and part 1 depth, each converted to current units and
        /// parsed as double. With units unchanged, "800*300*600" shows width 800, height 600 and
        /// depth 300.
        /// </summary>
        public void AddRow(OutdoorUnitData odu)
        {
            if (odu == null)
                return;

            string[] tmpStrs = odu.Size.Split('*');
            // The path swaps the .jpg extension for .png and appends PictureFile directly after
            // ReportPic, so PictureFile must begin with its own separator.
            AddRow(Application.StartupPath + "\\Picture\\ReportPic" + odu.PictureFile.Replace(".jpg", ".png"),
                odu.Model, 
                double.Parse(MyAppConfig.UnitConverter.ToCurrentDimensions(tmpStrs[0])),
                double.Parse(MyAppConfig.UnitConverter.ToCurrentDimensions(tmpStrs[2])),
                double.Parse(MyAppConfig.UnitConverter.ToCurrentDimensions(tmpStrs[1])),
                odu.MCA,
                odu.MFA);
        }
        /// <summary>
        /// Adds exactly seven gray cells, one row, in the header's column order; numbers use
        /// default ToString formatting.
        /// </summary>
        public void AddRow(string picture, string model, double width, double height, double depth, double MCA, double MFA)
        {
            iTextSharp.text.Font font = new iTextSharp.text.Font(bfArial, 10);
            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(picture);
            Cell cell = new Cell(img);
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(model ,font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(width.ToString(), font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(height.ToString(),font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(depth.ToString(), font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(MCA.ToString(), font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(MFA.ToString(), font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);
        }


        /// <summary>
        /// Adds the table to the document, which must already be open; rows added after this call
        /// are not part of what was added.
        /// </summary>
        public void OperationOK(iTextSharp.text.Document document)
        {
            document.Add(table);
        }
    }
}
