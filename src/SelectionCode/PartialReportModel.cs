/*
 * Builds two kinds of tables for an iTextSharp PDF report. PipingConstrains reads 30 strings from
 * a Hashtable and, in its constructor alone, adds a finished three-column table to the document: a
 * length block and a height block, each a gray header row over four text rows, parted by one blank
 * row. DipSwitch1 builds a seven-column table in three steps. Its constructor makes a blue header
 * row from static strings, AddRow appends one gray row per call, and OperationOK adds the table to
 * the document. The two classes share no state.
 */
using System.Collections;
using MyCommonTools;
using System.Net.Mail;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Management.Instrumentation;
using System.Security.Permissions;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Imaging;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Office.Interop.Excel;//EXCEL必须引入
using System.Data.SQLite;

namespace SelectionCode
{
    /// <summary>
    /// Does all its work in the constructor. Once that returns, the table is already in the
    /// document, so changing the public fields afterwards does not change the PDF.
    /// </summary>
    public class PipingConstrains
    {
        int Title = 10;
        int Text = 8;
        /// <summary>
        /// These are relative column weights, not absolute sizes. They sum to 9, so at 80 percent
        /// of the page width the label column gets 5/9, about 44.4 percent of the page, and each
        /// value column gets 2/9, about 17.8 percent.
        /// </summary>
        int[] headerWidths = { 5, 2, 2 }; // headerWidths
        /// <summary>
        /// Field initializers run before the constructor body, so this three-column table already
        /// exists when the constructor starts adding cells.
        /// </summary>
        iTextSharp.text.Table table = new iTextSharp.text.Table(3);
        /// <summary>
        /// Loads ARIAL.TTF from the Windows Fonts folder each time an instance is created, with
        /// Identity-H encoding and the embed flag set to false. The file has to be in that folder
        /// before construction can get as far as the constructor body.
        /// </summary>
        BaseFont bfArial = BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"),BaseFont.IDENTITY_H,false);
        /// <summary>
        /// The caller must pass a document that can take a table, and a Hashtable that holds every
        /// one of the 30 keys read below. The cells are laid out in the order they are added, three
        /// to a row.
        /// </summary>
        public PipingConstrains(iTextSharp.text.Document document,Hashtable tab)
	    {
            // A Hashtable indexer returns null for a missing key, so any absent key throws a
            // NullReferenceException on ToString here. That happens before any cell is built, so
            // nothing is added to the document.
            LengthPipingRules = tab["LengthPipingRules"].ToString();
            LCurrent = tab["LCurrent"].ToString();
            LMax = tab["LMax"].ToString();
            LText1 = tab["LText1"].ToString();
            LText1Current = tab["LText1Current"].ToString();
            LText1Max = tab["LText1Max"].ToString();
            LText2 = tab["LText2"].ToString();
            LText2Current = tab["LText2Current"].ToString();
            LText2Max = tab["LText2Max"].ToString();
            LText3 = tab["LText3"].ToString();
            LText3Current = tab["LText3Current"].ToString();
            LText3Max = tab["LText3Max"].ToString();
            LText4 = tab["LText4"].ToString();
            LText4Current = tab["LText4Current"].ToString();
            LText4Max = tab["LText4Max"].ToString();
            HeightPipingRules = tab["HeightPipingRules"].ToString();
            HCurrent = tab["HCurrent"].ToString();
            HMax = tab["HMax"].ToString();
            HText1 = tab["HText1"].ToString();
            // The key read here is spelled "HText1Currnet", not "HText1Current" as in the other
            // rows. The caller's Hashtable must use this exact spelling, or construction fails.
            HText1Currnet = tab["HText1Currnet"].ToString();
            HText1Max = tab["HText1Max"].ToString();
            HText2 = tab["HText2"].ToString();
            HText2Current = tab["HText2Current"].ToString();
            HText2Max = tab["HText2Max"].ToString();
            HText3 = tab["HText3"].ToString();
            HText3Current = tab["HText3Current"].ToString();
            HText3Max = tab["HText3Max"].ToString();
            HText4 = tab["HText4"].ToString();
            HText4Current = tab["HText4Current"].ToString();
            HText4Max = tab["HText4Max"].ToString();

            // The array length must match the three columns passed to the table at creation.
            table.SetWidths(headerWidths);//设置表格长短 
            //SetWidthPercentage设置以页面百分比显示的表格的宽度 
            table.Width = 80;
            //设置相邻单元格间的距离 
            table.Cellpadding = (float)3.0;
            // The first three cells make the length header row: label, current and max, each in
            // 13-point text on light gray. They are centered both ways.
            Cell cell = new Cell(new Phrase(LengthPipingRules, MyFont.GetFont(13, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.Colspan = 1;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            table.AddCell(cell);

            // The second header cell, which lands in the middle column of the first row.
            cell = new Cell(new Phrase(LCurrent, MyFont.GetFont(13, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.Colspan = 1;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            table.AddCell(cell);

            // This cell completes the first row. Once three cells are in, the next AddCell starts
            // a new row.
            cell = new Cell(new Phrase(LMax, MyFont.GetFont(13, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);


            // The first length row begins here, using the Text field size of 8. The label column
            // is left-aligned, while the current and max columns below are centered. Each row must
            // be added label, current, max, because the table fills cells in order. If two
            // additions are swapped, the values shift into the wrong columns.
            cell = new Cell(new Phrase(LText1, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_LEFT;//水平靠左
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The current value for the first length row sits in the middle column.
            cell = new Cell(new Phrase(LText1Current, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The max value closes the first length row.
            cell = new Cell(new Phrase(LText1Max, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The second length row keeps the same label, current, max order.
            cell = new Cell(new Phrase(LText2, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_LEFT;//水平靠左
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(LText2Current, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(LText2Max, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The third length row.
            cell = new Cell(new Phrase(LText3, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_LEFT;//水平靠左
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(LText3Current, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(LText3Max, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The fourth and last length row. After its three cells the table has five full rows.
            cell = new Cell(new Phrase(LText4, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_LEFT;//水平靠左
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(LText4Current, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(LText4Max, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // This empty cell spans all three columns, so it takes up one whole row on its own.
            // That gives a blank white line between the length block and the height block. If its
            // Colspan were 1, the height header would start in the second column and every later
            // row would be out of line.
            cell = new Cell(new Phrase(""));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 3;
            table.AddCell(cell);

            // The height block's header row repeats the length header's gray, 13-point, centered
            // style in the same label, current, max order.
            cell = new Cell(new Phrase(HeightPipingRules, MyFont.GetFont(13, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HCurrent, MyFont.GetFont(13, 0, iTextSharp.text.Color.BLACK)));
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HMax, MyFont.GetFont(13, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The first height row begins here, again with a left-aligned label and centered
            // values at size 8.
            cell = new Cell(new Phrase(HText1, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_LEFT;//水平靠左
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // Shows the value read from the "HText1Currnet" key in the middle column of the first
            // height row.
            cell = new Cell(new Phrase(HText1Currnet, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HText1Max, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The second height row.
            cell = new Cell(new Phrase(HText2, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_LEFT;//水平靠左
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HText2Current, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HText2Max, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The third height row.
            cell = new Cell(new Phrase(HText3, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_LEFT;//水平靠左
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HText3Current, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HText3Max, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The fourth height row. The table ends with 31 cells in 11 rows: header, four rows,
            // blank, header, four rows.
            cell = new Cell(new Phrase(HText4, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_LEFT;//水平靠左
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HText4Current, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(HText4Max, MyFont.GetFont(Text, 0, iTextSharp.text.Color.BLACK)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.BLACK;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;//设置背景颜色
            cell.Colspan = 1;
            table.AddCell(cell);
            // Added only once, after every cell is in place. Any code that adds cells must do so
            // above this line, or those cells will not be part of what the constructor writes.
            document.Add(table);//向文档中添加表格
        }

        /// <summary>
        /// These public fields hold the ToString results taken from the Hashtable in the
        /// constructor. Each is already set by the time the constructor returns.
        /// </summary>
        public string LengthPipingRules;
        public string LCurrent;
        public string LMax;
        public string LText1;
        public string LText1Current;
        public string LText1Max;
        public string LText2;
        public string LText2Current;
        public string LText2Max;
        public string LText3;
        public string LText3Current;
        public string LText3Max;
        public string LText4;
        public string LText4Current;
        public string LText4Max;
        public string HeightPipingRules;
        public string HCurrent;
        public string HMax;
        public string HText1;
        /// <summary>
        /// This field is named with the same "Currnet" spelling as its key, so code elsewhere must
        /// use this exact name.
        /// </summary>
        public string HText1Currnet;
        public string HText1Max;
        public string HText2;
        public string HText2Current;
        public string HText2Max;
        public string HText3;
        public string HText3Current;
        public string HText3Max;
        public string HText4;
        public string HText4Current;
        public string HText4Max;
    }

    /// <summary>
    /// Must be used in order: set the static strings, construct, call AddRow once per data row,
    /// then call OperationOK. The table reaches the document only in that last step.
    /// </summary>
    public class DipSwitch1
    {
        /// <summary>
        /// Weights for seven columns that sum to 8. At 100 percent width, the first column gets 2/8
        /// (25 percent of the page) and each of the other six gets 1/8 (12.5 percent).
        /// </summary>
        int[] headerWidths = { 2,1,1,1,1,1,1 }; // headerWidths
        /// <summary>
        /// The seven-column count must match both the weights above and the seven cells that the
        /// constructor and AddRow each add, so that every call fills exactly one row.
        /// </summary>
        iTextSharp.text.Table table = new iTextSharp.text.Table(7);
        /// <summary>
        /// Loaded the same way as in PipingConstrains. AddRow uses it to build its row font, while
        /// the header row uses MyFont.GetFont instead.
        /// </summary>
        BaseFont bfArial = BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"), BaseFont.IDENTITY_H, false);
        /// <summary>
        /// These strings are static, so one set of values is shared by every DipSwitch1 instance.
        /// The constructor reads them for its header row, so they must be set before each
        /// construction. Changing them later does not touch a header that is already built.
        /// </summary>
        public static string Name;
        public static string Model;
        public static string BM1;
        public static string BM2;
        public static string BM3;
        public static string BM4;
        public static string BM5;
        public int RowHeight;//行高
        /// <summary>
        /// The parameters have the same names as the static fields and hide them inside this
        /// method. The row therefore shows the arguments passed in, and the static header strings
        /// stay unchanged.
        /// </summary>
        public void AddRow(string Name, string Model, string BM1, string BM2, string BM3, string BM4, string BM5)
        {
            // The widths and the 100 percent width are set again on every call. This has the same
            // effect as in the constructor.
            table.SetWidths(headerWidths);//设置表格长短 
            table.Width = 100;
            // A new 10-point font is built from the Arial base font on each call. It is shared by
            // all seven cells of the row.
            iTextSharp.text.Font fnItem = new iTextSharp.text.Font(bfArial, 10);
            // The first data cell goes into the wide 25 percent column, because each row starts
            // there.
            Cell cell = new Cell(new iTextSharp.text.Phrase(Name, fnItem));
            // The white borders against the light gray fill make the cells look parted by white
            // gaps rather than ruled lines.
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            // In iTextSharp's Element constants, 1 is ALIGN_CENTER and 5 is ALIGN_MIDDLE. So these
            // numbers center the text the same way as the named constants in the constructor.
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            // The second data cell fills the first of the six narrow columns.
            cell = new Cell(new iTextSharp.text.Phrase(Model, fnItem));
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(BM1, fnItem));
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;//水平居中
            cell.VerticalAlignment = 5; //垂直剧中
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(BM2, fnItem));
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;//水平居中
            cell.VerticalAlignment = 5; //垂直剧中
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(BM3, fnItem));
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;//水平居中
            cell.VerticalAlignment = 5; //垂直剧中
            table.AddCell(cell);

            cell = new Cell(new iTextSharp.text.Phrase(BM4, fnItem));
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;//水平居中
            cell.VerticalAlignment = 5; //垂直剧中
            table.AddCell(cell);

            // The seventh cell ends the row, so the next AddRow call starts on a fresh line.
            cell = new Cell(new iTextSharp.text.Phrase(BM5, fnItem));
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;//设置背景颜色
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;//水平居中
            cell.VerticalAlignment = 5; //垂直剧中
            table.AddCell(cell);
        }

        /// <summary>
        /// This is the only place the table is added to the document. It should come after the last
        /// AddRow, because the rows added up to this point make up the table that goes in.
        /// </summary>
        public void OperationOK(Document document)
        {
            document.Add(table);//向文档中添加表格
        }

        /// <summary>
        /// The document argument is not added to here. The header row built now only reaches the
        /// PDF when OperationOK is called.
        /// </summary>
        public DipSwitch1(Document document)
        {
            // Sets the public RowHeight to 60 when the object is created.
            RowHeight = 60;
            table.SetWidths(headerWidths);//设置表格长短 
            table.Width = 100;
            //SetWidthPercentage设置以页面百分比显示的表格的宽度 
            Cell cell = new Cell(new Phrase(Name, MyFont.GetFont(10, 0, iTextSharp.text.Color.WHITE)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;//设置背景颜色
            table.AddCell(cell);

            // The second header cell, taken from the static Model string.
            cell = new Cell(new Phrase(Model, MyFont.GetFont(10, 0, iTextSharp.text.Color.WHITE)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;//设置背景颜色
            table.AddCell(cell);

            // The third header cell, taken from the static BM1 string.
            cell = new Cell(new Phrase(BM1, MyFont.GetFont(10, 0, iTextSharp.text.Color.WHITE)));
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;//设置背景颜色
            table.AddCell(cell);

            cell = new Cell(new Phrase(BM2, MyFont.GetFont(10, 0, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;//设置背景颜色
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            table.AddCell(cell);

            cell = new Cell(new Phrase(BM3, MyFont.GetFont(10, 0, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;//设置背景颜色
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            table.AddCell(cell);

            cell = new Cell(new Phrase(BM4, MyFont.GetFont(10, 0, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;//设置背景颜色
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.Colspan = 1;
            table.AddCell(cell);

            // The seventh header cell completes the header row, so the first AddRow call starts on
            // the second row.
            cell = new Cell(new Phrase(BM5, MyFont.GetFont(10, 0, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;//设置背景颜色
            cell.HorizontalAlignment = Element.ALIGN_CENTER;//水平居中
            cell.VerticalAlignment = Element.ALIGN_MIDDLE; //垂直剧中
            cell.BorderColor = iTextSharp.text.Color.WHITE;//设置单边框颜色
            cell.Colspan = 1;
            table.AddCell(cell);
        }
    }
    
}
