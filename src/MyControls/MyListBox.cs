/*
 * Owner-draws every row at a fixed 24-pixel height, with an optional square image before the text;
 * a click writes the selected item's Title into the grid's current cell through SetCellValue and
 * then hides the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyControls
{
    /// <summary>
    /// The drop-down list of a TextAndImageColumn: shows each MyListBoxItem with its image, and a
    /// click puts the chosen title into the grid's current cell and hides the list.
    /// </summary>
    public class MyListBox : ListBox
    {
        private MyDataGridView grid;

        public MyListBox(MyDataGridView grid)
        {
            this.grid = grid;
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.ItemHeight = 24;
            this.DrawItem += new DrawItemEventHandler(MyListBox_DrawItem);
            this.Click += new EventHandler(MyListBox_Click);
        }

        void MyListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // A negative index comes with no item to draw, so nothing is painted.
            if (e.Index < 0) return;
            e.DrawBackground();
            MyListBoxItem item = this.Items[e.Index] as MyListBoxItem;
            int x = e.Bounds.Left + 2;
            if (item != null && item.ItemImage != null)
            {
                // The image is a square two pixels inside the row, 20 by 20 at height 24; x then
                // moves a full row height, so text starts at Left+26.
                e.Graphics.DrawImage(item.ItemImage, x, e.Bounds.Top + 2, e.Bounds.Height - 4, e.Bounds.Height - 4);
                x += e.Bounds.Height;
            }
            TextRenderer.DrawText(e.Graphics, this.Items[e.Index].ToString(), e.Font,
                new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height), e.ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            e.DrawFocusRectangle();
        }

        void MyListBox_Click(object sender, EventArgs e)
        {
            if (this.SelectedIndex >= 0 && grid.CurrentCell != null)
                grid.SetCellValue(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, ((MyListBoxItem)this.SelectedItem).Title);
            // Hiding happens even when nothing was selected or the grid has no current cell.
            this.Visible = false;
        }
    }
}
