/*
 * Builds one PDF table that describes an outdoor unit selection and appends it to an iTextSharp
 * document, all inside the constructor. The constructor first copies every label and value from
 * the Hashtable into public string fields. It then adds cells to a seven-column table in strict
 * left-to-right, row-by-row order, so where each cell lands depends on every AddCell before it.
 * Labels and values sit side by side in pairs, most values get a unit suffix from
 * MyAppConfig.UnitConverter, and a picture cell spans ten rows in the third column. The finished
 * table is added to the caller's document before the constructor returns.
 */
using System.Collections;
using MyCommonTools;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Data.SQLite;

namespace SelectionCode
{
    /// <summary>
    /// The constructor is the only member with code. The public fields just keep the strings that
    /// were placed in the table, and reassigning them afterwards does not change the Phrases
    /// already built from them.
    /// </summary>
    public class DesignOfSystemSelection
    {
        //定义表头
         public string Picture;
        public string ODUmodel;
        /// <summary>
        /// Each plain field holds a label, and its matching ...Text field holds the value printed
        /// in the cell to the right of that label.
        /// </summary>
        public string MaxCombination;
        public string MaxCombinationText;
         public string ActualCombination;
        public string ActualCombinationText;
        public string CoolingCapacity; //制冷能力
        /// <summary>
        /// Printed with the capacity unit string from UnitConverter.GetCapacityStr() appended.
        /// </summary>
        public string CoolingCapacityText;
        public string HeatingCapacity;
        public string HeatingCapacityText;
         public string PowerSupply;
        public string PowerSupplyText;

        public string Dimensions;//尺寸
        /// <summary>
        /// Width, Height, Depth and Weight fill rows 8 to 11 of the table, with the label in column
        /// 1 and the value in column 2.
        /// </summary>
        public string Width;
        public string WidthText;
        public string Height;
        public string HeightText;
        public string Depth;       
        public string DepthText;
        public string Weight;         
        public string WeightText;


        /// <summary>
        /// Heading over the right four columns of the first row; the model name covers the left
        /// three.
        /// </summary>
        public string RunningConditionTitle;
        public string Temperature;
        public string Cooling;
        public string Heating;
        /// <summary>
        /// The four temperature pairs fill columns 4 to 7 of rows 4 and 5, and their values get
        /// UnitConverter.GetTemperatureStr() appended.
        /// </summary>
        public string Ind_WB;
        public string Ind_WBText;
        public string Ind_DB;
        public string Ind_DBText;
        public string Out_DB;
        public string Out_DBText;
        public string Out_WB;
        public string Out_WBText;


        /// <summary>
        /// Heading across columns 4 to 7 of row 6, above the Max_length and Max_Drop pairs in row
        /// 7.
        /// </summary>
        public string LengthAndDrop;
        public string Max_length;
        public string Max_lengthText;
        public string Max_Drop;
        public string Max_DropText;

        /// <summary>
        /// Set in the constructor before any cell is built: Title (10) is passed first to
        /// MyFont.GetFont for label cells, and Text (8) for value cells.
        /// </summary>
        private int Title;
        private int Text;

        /// <summary>
        /// Holds one entry per column, so its length must stay 7 to match table1. The entries total
        /// 170 and SetWidths takes them as shares of the table width, which gives the first column
        /// 33/170, about 19%.
        /// </summary>
        private int[] headerWidths = { 33, 27, 30, 20, 20, 20, 20 }; // percentage
        /// <summary>
        /// Every row must add up to seven columns, counting colspans and the picture's rowspan; if
        /// one row is short or long, every later cell shifts position.
        /// </summary>
        private iTextSharp.text.Table table1 = new iTextSharp.text.Table(7); //table要加载的东西为7个
        /// <summary>
        /// Body cells use black text on light grey, while the two header cells use white text on
        /// blue.
        /// </summary>
        private iTextSharp.text.Color wordcolor = iTextSharp.text.Color.BLACK;
        private iTextSharp.text.Color cellcolor = iTextSharp.text.Color.LIGHT_GRAY;
        /// <summary>
        /// Loads Arial from the system fonts folder when the object is built, so construction fails
        /// on a machine without that file. Identity-H encoding allows characters outside Latin-1.
        /// </summary>
        private iTextSharp.text.pdf.BaseFont bfArial = iTextSharp.text.pdf.BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"), "Identity-H", false);

        /// <summary>
        /// Every key read below must be present with a non-null value, because a missing Hashtable
        /// key yields null and ToString() on it throws NullReferenceException. A picture that
        /// cannot be loaded or a document that rejects content also throws from here, after some
        /// fields are already set.
        /// </summary>
        public DesignOfSystemSelection(Document document,Hashtable tab)
        {
            // The Picture string is later passed to iTextSharp Image.GetInstance as the image
            // source.
            this.Picture = tab["Picture"].ToString();
            this.ODUmodel = tab["ODUmodel"].ToString();
            this.MaxCombination = tab["MaxCombination"].ToString();
            this.MaxCombinationText = tab["MaxCombinationText"].ToString();
            this.ActualCombination = tab["ActualCombination"].ToString();
            this.ActualCombinationText = tab["ActualCombinationText"].ToString();
            this.CoolingCapacity = tab["CoolingCapacity"].ToString();
            this.CoolingCapacityText = tab["CoolingCapacityText"].ToString();
            this.HeatingCapacity = tab["HeatingCapacity"].ToString();
            this.HeatingCapacityText = tab["HeatingCapacityText"].ToString();
            this.PowerSupply = tab["PowerSupply"].ToString();
            this.PowerSupplyText = tab["PowerSupplyText"].ToString();
            this.Dimensions = tab["Dimensions"].ToString();
            this.Width = tab["Width"].ToString();
            this.WidthText = tab["WidthText"].ToString();
            this.Height = tab["Height"].ToString();
            this.HeightText = tab["HeightText"].ToString();
            this.Depth = tab["Depth"].ToString();
            this.DepthText = tab["DepthText"].ToString();
            this.Weight = tab["Weight"].ToString();
            this.WeightText = tab["WeightText"].ToString();
            this.RunningConditionTitle = tab["RunningConditionTitle"].ToString();
            this.Temperature = tab["Temperature"].ToString();
            this.Cooling = tab["Cooling"].ToString();
            this.Heating = tab["Heating"].ToString();
            this.Ind_WB = tab["Ind_WB"].ToString();
            this.Ind_WBText = tab["Ind_WBText"].ToString();
            this.Ind_DB = tab["Ind_DB"].ToString();
            this.Ind_DBText = tab["Ind_DBText"].ToString();
            this.Out_DB = tab["Out_DB"].ToString();
            this.Out_DBText = tab["Out_DBText"].ToString();
            this.Out_WB = tab["Out_WB"].ToString();
            this.Out_WBText = tab["Out_WBText"].ToString();
            this.LengthAndDrop = tab["LengthAndDrop"].ToString();
            this.Max_length = tab["Max_length"].ToString();
            this.Max_lengthText = tab["Max_lengthText"].ToString();
            this.Max_Drop = tab["Max_Drop"].ToString();
            this.Max_DropText = tab["Max_DropText"].ToString();
           
            // These must be set before the cell code below, because every label and value font
            // reads them.
            this.Title = 10;
            this.Text = 8;

            //生成表格中的
            table1.BorderColor = iTextSharp.text.Color.WHITE;
            // SetWidths needs exactly one width per column, seven here.
            table1.SetWidths(headerWidths);

            // Table width is a percentage of the available page width, so 100 fills it.
            table1.Width = 100; 
            table1.Cellpadding = 3;

            // Row 1 holds the model name over columns 1 to 3 and the running-condition heading
            // over columns 4 to 7 (3 + 4 = 7). Alignment codes are iTextSharp Element constants:
            // horizontal 1 is centre and vertical 5 is middle.
            Cell cell = new Cell(new Phrase(this.ODUmodel, MyFont.GetFont(15, 0, iTextSharp.text.Color.WHITE)));
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.Colspan = 3;    //模块
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            table1.AddCell(cell);
            cell = new Cell(new Phrase(this.RunningConditionTitle, MyFont.GetFont(15, 0, iTextSharp.text.Color.WHITE)));
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.Colspan = 4;    //模块
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            table1.AddCell(cell);


            // Row 2 begins with the max-combination label and value in columns 1 and 2; horizontal
            // 0 is left.
            Cell cell2 = new Cell(new Phrase(this.MaxCombination, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.HorizontalAlignment = 0;
            cell2.VerticalAlignment = 1;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            // The value gets a trailing percent sign, so "85" is printed as "85%".
            cell2 = new Cell(new Phrase(this.MaxCombinationText + "%", MyFont.GetFont(Text, 0, wordcolor)));
            cell2.VerticalAlignment = 0;
            cell2.HorizontalAlignment = 1;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            // The picture goes in column 3 with Rowspan 10, so it fills column 3 of rows 2 through
            // 11. Each of those rows therefore has six free columns: two to the left of the
            // picture and four to the right.
            iTextSharp.text.Image image;
            image = iTextSharp.text.Image.GetInstance(this.Picture);
            Cell cell1 = new Cell(image);
            cell1.HorizontalAlignment = 5;
            cell1.VerticalAlignment = 1;
            cell1.BorderColor = iTextSharp.text.Color.WHITE;
            cell1.BackgroundColor = cellcolor;
            cell1.Colspan = 1;
            cell1.Rowspan = 10;
            table1.AddCell(cell1);  //加载图像
            // Closes row 2 with the temperature heading across columns 4 to 7, giving 2 + 1 + 4 =
            // 7.
            Cell cell3 = new Cell(new Phrase(this.Temperature, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 4;
            table1.AddCell(cell3);
            // Row 3 holds the actual-combination pair, then the Cooling and Heating sub-headings,
            // each two columns wide.
            cell2 = new Cell(new Phrase(this.ActualCombination, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell2 = new Cell(new Phrase(this.ActualCombinationText + "%", MyFont.GetFont(Text, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 1;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell3 = new Cell(new Phrase(this.Cooling, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 1;
            cell3.HorizontalAlignment = 5;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 2;
            table1.AddCell(cell3);
            cell3 = new Cell(new Phrase(this.Heating, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 1;
            cell3.HorizontalAlignment = 5;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 2;
            table1.AddCell(cell3);
            // Row 4 holds the cooling capacity pair in columns 1 and 2, then the Ind_WB and Ind_DB
            // pairs in columns 4 to 7.
            cell2 = new Cell(new Phrase(this.CoolingCapacity, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            // The unit string is concatenated directly after the number; this code adds no
            // separator.
            cell2 = new Cell(new Phrase(this.CoolingCapacityText + MyCommonTools.MyAppConfig.UnitConverter.GetCapacityStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 1;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell3 = new Cell(new Phrase(this.Ind_WB, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            cell3 = new Cell(new Phrase(this.Ind_WBText + MyCommonTools.MyAppConfig.UnitConverter.GetTemperatureStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 1;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            cell3 = new Cell(new Phrase(this.Ind_DB, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            cell3 = new Cell(new Phrase(this.Ind_DBText + MyCommonTools.MyAppConfig.UnitConverter.GetTemperatureStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 1;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            // Row 5 holds the heating capacity pair, then the Out_DB and Out_WB pairs in columns 4
            // to 7.
            cell2 = new Cell(new Phrase(this.HeatingCapacity, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell2 = new Cell(new Phrase(this.HeatingCapacityText + MyCommonTools.MyAppConfig.UnitConverter.GetCapacityStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 1;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell3 = new Cell(new Phrase(this.Out_DB, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            cell3 = new Cell(new Phrase(this.Out_DBText + MyCommonTools.MyAppConfig.UnitConverter.GetTemperatureStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 1;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            cell3 = new Cell(new Phrase(this.Out_WB, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            cell3 = new Cell(new Phrase(this.Out_WBText + MyCommonTools.MyAppConfig.UnitConverter.GetTemperatureStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 1;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            // Row 6 starts with the power supply pair, whose value is printed with no unit suffix.
            cell2 = new Cell(new Phrase(this.PowerSupply, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell2 = new Cell(new Phrase(this.PowerSupplyText, MyFont.GetFont(Text, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 1;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);

            // Ends row 6 with the length-and-drop heading over columns 4 to 7.
            cell3 = new Cell(new Phrase(this.LengthAndDrop, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 4;
            table1.AddCell(cell3);

            // In row 7 the Dimensions heading spans columns 1 and 2 in place of a label/value
            // pair, and the maximum length and maximum drop pairs follow in columns 4 to 7.
            cell2 = new Cell(new Phrase(this.Dimensions, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 2;
            table1.AddCell(cell2);
            cell3 = new Cell(new Phrase(this.Max_length, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            // Both pipe values use the GetLengthStr() suffix.
            cell = new Cell(new Phrase(this.Max_lengthText + MyCommonTools.MyAppConfig.UnitConverter.GetLengthStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = cellcolor;
            cell.Colspan = 1;
            table1.AddCell(cell);
            cell3 = new Cell(new Phrase(this.Max_Drop, MyFont.GetFont(Title, 0, wordcolor)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 1;
            table1.AddCell(cell3);
            cell = new Cell(new Phrase(this.Max_DropText + MyCommonTools.MyAppConfig.UnitConverter.GetLengthStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = cellcolor;
            cell.Colspan = 1;
            table1.AddCell(cell);



            // Rows 8 to 11 each put a size or weight pair in columns 1 and 2 and end with an empty
            // four-column filler, so the grey background continues on the right while the picture
            // still holds column 3.
            cell2 = new Cell(new Phrase(this.Width, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell = new Cell(new Phrase(this.WidthText + MyCommonTools.MyAppConfig.UnitConverter.GetDimensionsStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = cellcolor;
            cell.Colspan = 1;
            table1.AddCell(cell);
            // The filler has no text, and its Colspan 4 is what completes the row: 2 + 1 + 4 = 7.
            cell3 = new Cell(new Phrase("", MyFont.GetFont(12, 0, iTextSharp.text.Color.WHITE)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 4;
            table1.AddCell(cell3);

            cell2 = new Cell(new Phrase(this.Height, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell = new Cell(new Phrase(this.HeightText + MyCommonTools.MyAppConfig.UnitConverter.GetDimensionsStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = cellcolor;
            cell.Colspan = 1;
            table1.AddCell(cell);
            cell3 = new Cell(new Phrase("", MyFont.GetFont(12, 0, iTextSharp.text.Color.WHITE)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 4;
            table1.AddCell(cell3);

            cell2 = new Cell(new Phrase(this.Depth, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            cell = new Cell(new Phrase(this.DepthText + MyCommonTools.MyAppConfig.UnitConverter.GetDimensionsStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = cellcolor;
            cell.Colspan = 1;
            table1.AddCell(cell);
            cell3 = new Cell(new Phrase("", MyFont.GetFont(12, 0, iTextSharp.text.Color.WHITE)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 4;
            table1.AddCell(cell3);

            // Row 11 is the last row under the picture's rowspan of 10 (rows 2 to 11), so adding
            // or removing a row above means changing that rowspan to match.
            cell2 = new Cell(new Phrase(this.Weight, MyFont.GetFont(Title, 0, wordcolor)));
            cell2.VerticalAlignment = 5;
            cell2.HorizontalAlignment = 0;
            cell2.BorderColor = iTextSharp.text.Color.WHITE;
            cell2.BackgroundColor = cellcolor;
            cell2.Colspan = 1;
            table1.AddCell(cell2);
            // Weight takes its suffix from GetWeightStr(), while width, height and depth share
            // GetDimensionsStr().
            cell = new Cell(new Phrase(this.WeightText + MyCommonTools.MyAppConfig.UnitConverter.GetWeightStr(), MyFont.GetFont(Text, 0, wordcolor)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = cellcolor;
            cell.Colspan = 1;
            table1.AddCell(cell);
            cell3 = new Cell(new Phrase("", MyFont.GetFont(12, 0, iTextSharp.text.Color.WHITE)));
            cell3.VerticalAlignment = 5;
            cell3.HorizontalAlignment = 0;
            cell3.BorderColor = iTextSharp.text.Color.WHITE;
            cell3.BackgroundColor = cellcolor;
            cell3.Colspan = 4;
            table1.AddCell(cell3);

            // Nothing reaches the PDF until this call, so the document must already be open. Each
            // instance adds its own table in the order it is constructed.
            document.Add(table1);
        }

    }

}
