/*
 * Builds one ten-column iTextSharp table of materials for a PDF report and adds it to a document.
 * The constructor writes a title row, a spacer row and a blue header row whose captions come from
 * the static strings, so those strings must be set before any instance is made. Each AddRow call
 * appends one product row and adds its price and capacity to static running totals. OperationOK
 * can append a totals row and then adds the table to the document, so it is called last. The
 * statics are shared by every table, and no member of this class resets them.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using MyCommonTools;

namespace SelectionCode
{
    public class MaterialTable
    {
        /// <summary>
        /// Sum holds the price total of the rows added since it was last cleared; OperationOK adds
        /// it to total, which therefore carries across tables. totalcapa collects rated cooling
        /// capacity times quantity.
        /// </summary>
        public static double Sum = 0d;
        public static double total = 0d;
        public static double totalcapa = 0d;

        /// <summary>
        /// Header captions read by the constructor; the values they hold at construction time are
        /// the ones that appear.
        /// </summary>
        public static string Picture;
        public static string Model;
        public static string Memo;
        public static string Unit;
        public static string Qty;
        public static string UnitPrice;
        public static string SumPrice;

        public static string Power;
        public static string RatedCoolingCapa;
        public static string TotalCoolingCapa;

        public int RowHeight;

        /// <summary>
        /// Appends exactly ten cells, one per column: picture, model, memo, unit, quantity, unit
        /// price, line price, power type, rated cooling capacity and total cooling capacity.
        /// Example: qty 3 and unitPrice 100 show 300 in the line price cell and add 300 to Sum.
        /// </summary>
        public void AddRow(string pictrue, string model, string memo, string unit, double qty, 
             double unitPrice, string powertype, double coolingcapa)
        {
            // Table settings are applied again on every row; the row font is the Arial base font
            // at 10 pt.
            table.BorderColor = iTextSharp.text.Color.WHITE;
            table.SetWidths(headerWidths);
            table.Width = 100f;
            table.Cellpadding = 3f;
            Font font = new Font(bfArial, 10f);

            Cell cell;
            // A picture path that does not exist gives an empty cell, so the row still fills all
            // ten columns.
            if (System.IO.File.Exists(pictrue))
            {
                Image img = Image.GetInstance(pictrue);
                cell = new Cell(img);
            }
            else
            {
                cell = new Cell("");
            }
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            // HorizontalAlignment 1 and VerticalAlignment 5 are iTextSharp's centre and middle
            // alignments, and every cell of the row uses them.
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new Phrase(model, font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            // The memo is set at 9 pt, one point below the other cells in the row.
            cell = new Cell(new Phrase(memo, new Font(bfArial, 9f)));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new Phrase(unit, font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            // Numbers use the default double ToString, so they follow the current culture and have
            // no fixed number of decimals.
            string qtyStr = qty.ToString();
            cell = new Cell(new Phrase(qtyStr, font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            string unitPriceStr = unitPrice.ToString();
            cell = new Cell(new Phrase(unitPriceStr, font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            string sumStr = (unitPrice * qty).ToString();
            Sum += unitPrice * qty;
            cell = new Cell(new Phrase(sumStr, font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            // The power type is looked up by model through GetPowerType.
            cell = new Cell(new Phrase(GetPowerType(model), font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment =1 ;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            cell = new Cell(new Phrase(coolingcapa.ToString(), font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            // Total cooling capacity is the rated capacity times quantity: 2.8 with qty 3 shows
            // 8.4 here and adds 8.4 to totalcapa.
            sumStr = (coolingcapa * qty).ToString();
            cell = new Cell(new Phrase(sumStr, font));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
            cell.Colspan = 1;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            table.AddCell(cell);

            totalcapa += coolingcapa*qty;
        }


        /// <summary>
        /// Searches the catalogues in a fixed order: indoor units, outdoor units, Easy MRV valve
        /// boxes, central controllers, then central controller interfaces. The first catalogue that
        /// holds the model supplies PowerType, and a model found in none of them gives an empty
        /// string.
        /// </summary>
        private string GetPowerType(string Model)
        {
            object obj = null;
            string pt = "";
            obj = MyCommonTools.MyAppConfig.deviceDataManager.IndoorUnits.GetDataByModel(Model);
            if (obj == null)
            {
                obj = MyCommonTools.MyAppConfig.deviceDataManager.OutdoorUnits.GetDataByModel(Model);
                if (obj == null)
                {
                    obj = MyCommonTools.MyAppConfig.deviceDataManager.EasyMRVvbs.getGetDataByModel(Model);
                    if (obj == null)
                    {
                        obj = MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrls.getGetDataByModel(Model);
                        if (obj == null)
                        {
                            obj = MyCommonTools.MyAppConfig.deviceDataManager.CentralCtrlIFs.GetDataByModel(Model);
                            if (obj == null)
                            {
                                pt = "";
                            }
                            else
                            {
                                pt = ((CentralCtrlIFdata)obj).PowerType;
                            }
                        }
                        else
                        {
                            pt = ((CentralCtrlData)obj).PowerType;
                        }
                    }
                    else
                    {
                        pt = ((EasyMRVvbData)obj).PowerType;
                    }
                }
                else
                {
                    pt = ((OutdoorUnitData)obj).PowerType;
                }
            }
            else
            {
                pt = ((IndoorUnitData)obj).PowerType;
            }
            return pt;
        }

        /// <summary>
        /// With showTotal, appends a row of ten cells: the localized total label, five blanks, Sum
        /// under the line price column, two blanks, and the indoor and outdoor capacities under the
        /// total cooling capacity column. The table is added to the document in either case, and
        /// Sum is added to total.
        /// </summary>
        public void OperationOK(Document document, bool showTotal = true, double totalcapaidu=0, double totalcapaodu=0)
        {
            if (showTotal)
            {
                Font font = new Font(bfArial, 12f);

                Cell cell = new Cell(new Phrase(MyAppConfig.LanguagesManager.GetLanguageString("Report.Tip.Table.Content.Total"), font));
                cell.BorderColor = iTextSharp.text.Color.WHITE;
                cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
                cell.Colspan = 1;
                cell.HorizontalAlignment = 1;
                cell.VerticalAlignment = 5;
                table.AddCell(cell);

                for (int i = 0; i < 5; i++)
                {
                    cell = new Cell(new Phrase(""));
                    cell.BorderColor = iTextSharp.text.Color.WHITE;
                    cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
                    cell.Colspan = 1;
                    cell.HorizontalAlignment = 1;
                    cell.VerticalAlignment = 5;
                    table.AddCell(cell);
                }
                string sum = Sum.ToString();
                cell = new Cell(new Phrase(sum, font));
                cell.BorderColor = iTextSharp.text.Color.WHITE;
                cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
                cell.Colspan = 1;
                cell.HorizontalAlignment = 1;
                cell.VerticalAlignment = 5;
                table.AddCell(cell);

                for (int j = 0; j < 2; j++)
                {
                    cell = new Cell(new Phrase(""));
                    cell.BorderColor = iTextSharp.text.Color.WHITE;
                    cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
                    cell.Colspan = 1;
                    cell.HorizontalAlignment = 1;
                    cell.VerticalAlignment = 5;
                    table.AddCell(cell);
                }
                
                // The capacity cell shows two lines, indoor then outdoor, each converted to the
                // current capacity unit. It uses the totals passed in, not totalcapa.
                sum = "IDU: " + MyAppConfig.UnitConverter.ToCurrentCapacity(totalcapaidu) + "\r\n";
                sum += "ODU: " + MyAppConfig.UnitConverter.ToCurrentCapacity(totalcapaodu);
                cell = new Cell(new Phrase(sum, new Font(bfArial, 9f)));
                cell.BorderColor = iTextSharp.text.Color.WHITE;
                cell.BackgroundColor = iTextSharp.text.Color.LIGHT_GRAY;
                cell.Colspan = 1;
                cell.HorizontalAlignment = 1;
                cell.VerticalAlignment = 5;
                table.AddCell(cell);
            }
            document.Add(table);
            total += Sum;
        }

        /// <summary>
        /// Relative column widths summing to 430, so the picture column takes 60/430, about 14% of
        /// the table width; there is one entry per column.
        /// </summary>
        int[] headerWidths = { 60, 60, 45, 25, 25, 35, 35, 65, 40,40 };
        /// <summary>
        /// Ten columns; every row added must fill them with ten cells, or with spans that add up to
        /// ten.
        /// </summary>
        Table table = new Table(10);
        /// <summary>
        /// Arial from the system fonts folder; the Identity-H encoding lets the text use characters outside
        /// Latin.
        /// </summary>
        BaseFont bfArial = BaseFont.CreateFont(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Fonts), "ARIAL.TTF"), "Identity-H", false); 
        /// <summary>
        /// Adds three rows. The first is the title, spanning all ten columns. The second is a
        /// single "." in 8 pt, also spanning ten. The third is ten header cells with white text on
        /// blue.
        /// </summary>
        public MaterialTable(Document document, string tbName)
        {
            RowHeight = 60;
            table.SetWidths(headerWidths);
            table.Width = 100f;

            Cell cell;
            cell = new Cell(new Phrase(tbName, MyFont.GetFont(15, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK)));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;
            cell.Colspan = 10;
            // HorizontalAlignment 0 is left alignment, so the title and the "." row start at the
            // left edge.
            cell.HorizontalAlignment = 0;
            table.AddCell(cell);

            cell = new Cell(new Phrase(".", MyFont.GetFont(8, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.BLACK)));
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.WHITE;
            cell.Colspan = 10;
            cell.HorizontalAlignment = 0;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Picture, MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Model, MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Memo, MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Unit, MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Qty, MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            table.AddCell(cell);

            // Both price captions get the configured price unit in brackets, so a caption "Price"
            // with unit "USD" becomes "Price(USD)".
            cell = new Cell(new Phrase(UnitPrice + "(" + MyAppConfig.MyConfig.PriceUnit + ")",
                                       MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(SumPrice + "(" + MyAppConfig.MyConfig.PriceUnit + ")",
                                       MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = 5;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            cell.Colspan = 1;
            table.AddCell(cell);

            cell = new Cell(new Phrase(Power, MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(RatedCoolingCapa, MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            table.AddCell(cell);

            cell = new Cell(new Phrase(TotalCoolingCapa, MyFont.GetFont(10, iTextSharp.text.Font.NORMAL, iTextSharp.text.Color.WHITE)));
            cell.BackgroundColor = iTextSharp.text.Color.BLUE;
            cell.VerticalAlignment = 5;
            cell.HorizontalAlignment = 1;
            cell.BorderColor = iTextSharp.text.Color.WHITE;
            table.AddCell(cell);
        }
    }
}
