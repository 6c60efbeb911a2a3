using System.IO;
using iTextSharp.text;
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// The indoor-unit table of one system in the project report ("Selection 2"): picture, name,
    /// model, actual/rated capacities, size, weight, controller, MCA, MFA and room. The column
    /// captions are static and must be set before the constructor, which writes the header row;
    /// OperationOK adds the table to the document, so a long list is split into several tables.
    /// </summary>
    public class Selection2
    {
        public static string Picture;
        public static string Name;
        public static string Model;
        public static string CoolingCapacity;
        public static string HeatingCapacity;
        public static string Size_HWD;
        public static string Weight;
        public static string Controller;
        public static string MCA;
        public static string MFA;
        public static string Room;

        /// <summary>
        /// Eleven columns in the order of AddRow's arguments.
        /// </summary>
        private int[] headerWidths = { 40, 30, 40, 35, 35, 40, 20, 35, 15, 15, 30 };
        private Table table;

        public Selection2(Document document)
        {
            table = new Table(headerWidths.Length);
            table.SetWidths(headerWidths);
            table.Width = 100f;
            table.Cellpadding = 3f;
            table.BorderColor = Color.WHITE;

            string[] titles = { Picture, Name, Model, CoolingCapacity, HeatingCapacity, Size_HWD, Weight, Controller, MCA, MFA, Room };
            for (int i = 0; i < titles.Length; i++)
            {
                Cell cell = new Cell(new Phrase(titles[i] ?? "", MyFont.GetFont(9, Font.NORMAL, Color.WHITE)));
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.BorderColor = Color.WHITE;
                cell.BackgroundColor = Color.BLUE;
                table.AddCell(cell);
            }
        }

        /// <summary>
        /// picture is a full file path; a missing file gives an empty cell, which keeps the
        /// column count. The capacities come as "actual/rated" text.
        /// </summary>
        public void AddRow(string picture, string name, string model, string coolingCapacity, string heatingCapacity,
            string size, string weight, string controller, string mca, string mfa, string room)
        {
            Cell cell;
            if (picture != null && File.Exists(picture))
            {
                Image img = Image.GetInstance(picture);
                // Pictures are made for the material list; half size fits the narrower column.
                img.ScalePercent(50);
                cell = new Cell(img);
            }
            else
            {
                cell = new Cell("");
            }
            cell.BorderColor = Color.WHITE;
            cell.BackgroundColor = Color.LIGHT_GRAY;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);

            string[] values = { name, model, coolingCapacity, heatingCapacity, size, weight, controller, mca, mfa, room };
            Font font = MyFont.GetFont(9, Font.NORMAL, Color.BLACK);
            for (int i = 0; i < values.Length; i++)
            {
                cell = new Cell(new Phrase(values[i] ?? "", font));
                cell.BorderColor = Color.WHITE;
                cell.BackgroundColor = Color.LIGHT_GRAY;
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell);
            }
        }

        public void OperationOK(Document document)
        {
            document.Add(table);
        }
    }
}
