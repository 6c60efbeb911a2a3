using iTextSharp.text;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The room list of the project report: one row per room with its area, type, designed and
    /// actual loads and the number of indoor units. The column captions are static and must be set
    /// before the constructor, which writes the title and the header row.
    /// </summary>
    public class RoomListTable
    {
        public static string Name;
        public static string Area;
        public static string Type;
        public static string CoolingDesigned;
        public static string CoolingActual;
        public static string HeatingDesigned;
        public static string HeatingActual;
        public static string Qty;

        /// <summary>
        /// Eight columns in the order of AddRow's arguments; the name column is the widest.
        /// </summary>
        private int[] headerWidths = { 40, 25, 30, 30, 30, 30, 30, 20 };
        private Table table;

        public RoomListTable(Document document, string tbName)
        {
            table = new Table(headerWidths.Length);
            table.SetWidths(headerWidths);
            table.Width = 100f;
            table.Cellpadding = 3f;
            table.BorderColor = Color.WHITE;

            Cell cell = new Cell(new Phrase(tbName, MyFont.GetFont(15, Font.NORMAL, Color.BLACK)));
            cell.BorderColor = Color.WHITE;
            cell.BackgroundColor = Color.WHITE;
            cell.Colspan = headerWidths.Length;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);

            // A white spacer row keeps the title off the header row.
            cell = new Cell(new Phrase(".", MyFont.GetFont(8, Font.NORMAL, Color.WHITE)));
            cell.BorderColor = Color.WHITE;
            cell.BackgroundColor = Color.WHITE;
            cell.Colspan = headerWidths.Length;
            table.AddCell(cell);

            string[] titles = { Name, Area, Type, CoolingDesigned, CoolingActual, HeatingDesigned, HeatingActual, Qty };
            for (int i = 0; i < titles.Length; i++)
            {
                cell = new Cell(new Phrase(titles[i] ?? "", MyFont.GetFont(10, Font.NORMAL, Color.WHITE)));
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.BorderColor = Color.WHITE;
                cell.BackgroundColor = Color.BLUE;
                table.AddCell(cell);
            }
        }

        /// <summary>
        /// Adds exactly one cell per column, so each call fills one row.
        /// </summary>
        public void AddRow(string name, string area, string type, string coolingDesigned, string coolingActual,
            string heatingDesigned, string heatingActual, string qty)
        {
            string[] values = { name, area, type, coolingDesigned, coolingActual, heatingDesigned, heatingActual, qty };
            Font font = MyFont.GetFont(10, Font.NORMAL, Color.BLACK);
            for (int i = 0; i < values.Length; i++)
            {
                Cell cell = new Cell(new Phrase(values[i] ?? "", font));
                cell.BorderColor = Color.WHITE;
                cell.BackgroundColor = Color.LIGHT_GRAY;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell);
            }
        }

        /// <summary>
        /// Call after the last row; the table is written to the document here.
        /// </summary>
        public void OperationOK(Document document)
        {
            document.Add(table);
        }
    }
}
