/*
 * A DataGridView that gives columns of type TextAndImageColumn a drop-down picker. For each
 * registered column name, a hidden MyListBox holds the allowed values and their images, and
 * clicking a cell shows that list sized to fit below or above the cell. SetComboxTexts fills two
 * lists matched by index, and ConvertToMyIndex maps a grid column to that index by its name.
 * SetCellValue writes a value and, for these columns, sets the cell image from the list item with
 * the same text; the value-changed and rows-added handlers route through it so images follow
 * values. Mouse enter and leave paint and erase a combo icon directly on the control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MyControls
{
    public class MyDataGridView : DataGridView
    {
        private const string ComboxIconFileName = @"\Picture\System\GridView\DataGirdViewCombox.JPG";
        private Image ComboxIcon;
        /// <summary>
        /// Parallel lists: entry k of this list of names belongs to entry k of
        /// TextImageColumnMyListBox.
        /// </summary>
        List<string> TextImageColumnName = new List<string>();
        List<MyListBox> TextImageColumnMyListBox = new List<MyControls.MyListBox>();
        List<Hashtable> ImageListTable = new List<Hashtable>();
        /// <summary>
        /// Re-entry guard: SetCellValue assigns Value, which raises CellValueChanged again.
        /// </summary>
        private bool updatingCellImage;
        public MyDataGridView()
        {
            this.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.MyDataGridView_CellMouseEnter);
            this.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.MyDataGridView_CellMouseLeave);
            this.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.MyDataGridView_CellClick);
            this.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.MyDataGridView_CellEnter);
            this.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.MyDataGridView_CellLeave);
            this.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.MyDataGridView_RowsAdded);
            this.CellValueChanged += new DataGridViewCellEventHandler(this.MyDataGridView_CellValueChanged);
            this.ComboxIcon = null;
        }
        /// <summary>
        /// A set value is set again through SetCellValue, which looks
        /// up the image; clearing the value also clears the image.
        /// </summary>
        private void MyDataGridView_CellValueChanged(object sender,DataGridViewCellEventArgs e)
        {
            if(e.RowIndex <0 || e.ColumnIndex <0)
            {
             return;
            }
            string cell_header_text = this.Columns[e.ColumnIndex].Name;
            int index = this.TextImageColumnName.IndexOf(cell_header_text);
            if(index >= 0)
            {
                TextAndImageCell cell = (TextAndImageCell)this.Rows[e.RowIndex].Cells[cell_header_text];
                object val = cell.Value;
                if(val != null && !this.updatingCellImage)
                {
                    // The flag is set before the call because SetCellValue writes Value, which
                    // raises this event again. Without the flag the handler would call itself
                    // without end.
                    this.updatingCellImage = true;
                    try
                    {
                        this.SetCellValue(e.RowIndex,e.ColumnIndex,val);
                    }
                    finally
                    {
                        this.updatingCellImage = false;
                    }
                }
                else if(val == null)
                {
                    cell.Image = null;
                }
            }
        }

        public void SetComboBoxIcon(Image img)
        {
            this.ComboxIcon = img;
        }

        /// <summary>
        /// Builds a hidden list box with one MyListBoxItem per table entry, using the key as the
        /// title and the value as the image. It then registers the box under colname, replacing the
        /// box of a name already registered, and makes that grid column read-only so values are
        /// picked rather than typed. Blank names and null or empty tables are ignored.
        /// </summary>
        public void SetComboxTexts(string colname, Hashtable textImageList)
        {
            if (colname.Trim().Length == 0 ||
                textImageList == null ||
                textImageList.Count == 0)
            {
                return;
            }

            MyListBox comb = new MyListBox(this);
            comb.Visible = false;
            comb.Parent = this;
            // For each key, the loop scans all entries and adds those whose key has the same text.
            // Items therefore follow key order, and two keys such as 1 and "1" would add four
            // items.
            foreach (object s in textImageList.Keys)
            {
                foreach (DictionaryEntry o in textImageList)
                {
                    try
                    {
                        if (o.Key.ToString() == s.ToString())
                        {
                            // A value that is not an Image makes the cast throw; the catch shows
                            // the error and skips only that entry.
                            comb.Items.Add(new MyListBoxItem(o.Key, "", (Image)o.Value));
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.ToString(), "Error");
                    }
                }
            }

            int index = this.TextImageColumnName.IndexOf(colname);
            if (index >= 0 && index < this.TextImageColumnName.Count)
            {
                this.TextImageColumnMyListBox[index] = comb;
            }
            else
            {
                this.TextImageColumnName.Add(colname);
                this.TextImageColumnMyListBox.Add(comb);
            }

            index = 0;
            // Every column with this name becomes read-only, not just the first.
            for (; index < this.Columns.Count; index++)
            {
                if (this.Columns[index].Name == colname)
                {
                    this.Columns[index].ReadOnly = true;
                }
            }
        }
        /// <summary>
        /// Returns the image stored under key in the first table of ImageListTable that contains
        /// it, or null.
        /// </summary>
        private Image GetComboxImage(string key)
        {
            Image text = null;
            for (int i = 0; i < this.ImageListTable.Count; i++)
            {
                if (ImageListTable[i].Contains(key))
                {
                    text = (Image)ImageListTable[i][key];
                    break;
                }
            }

            return text;

        }
        /// <summary>
        /// Returns -1 when the column's name is not registered; callers test for that before
        /// indexing the list boxes.
        /// </summary>
        private int ConvertToMyIndex(int colIndex)
        {
            return this.TextImageColumnName.IndexOf(this.Columns[colIndex].Name);
        }
        /// <summary>
        /// Draws the icon straight onto the control at the top-right of the cell, 1 pixel in from
        /// the right edge. A cell with its right edge at 200 and a 16-pixel icon gets the icon at x
        /// = 183. The column type is compared by exact type name, so subclasses with other names
        /// are not matched.
        /// </summary>
        private void MyDataGridView_CellMouseEnter(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 ||
                this.ComboxIcon == null)
            {
                return;
            }
            if (this.Columns[e.ColumnIndex].GetType().Name == "TextAndImageColumn")
            {
                Graphics g = this.CreateGraphics();
                GraphicsContainer myContainer = g.BeginContainer();

                int iconLeft;
                int iconTop;

                Rectangle rect = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                iconLeft = rect.Right - ComboxIcon.Size.Width - 1;
                iconTop = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Top;

                g.DrawImageUnscaled(this.ComboxIcon, iconLeft, iconTop, this.ComboxIcon.Width, this.ComboxIcon.Height);

                g.EndContainer(myContainer);
            }
        }
        /// <summary>
        /// Erases the icon by filling the same rectangle with the current cell's back colour, or
        /// with its selection colour when the cell being left is the selected current cell. The
        /// colours come from CurrentCell, not from the cell being left.
        /// </summary>
        private void MyDataGridView_CellMouseLeave(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 ||
                this.CurrentCell == null ||
                this.ComboxIcon == null)
            {
                return;
            }
            if (this.Columns[e.ColumnIndex].GetType().Name == "TextAndImageColumn")
            {
                Graphics g = this.CreateGraphics();
                GraphicsContainer myContainer = g.BeginContainer();

                int iconLeft;
                int iconTop;

                Rectangle rect = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);

                iconLeft = rect.Right - ComboxIcon.Size.Width - 1;
                iconTop = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Top;
                Brush myBrush = new SolidBrush(this.CurrentCell.InheritedStyle.BackColor);
                if (this.CurrentCell.Selected && this.CurrentCell.RowIndex == e.RowIndex &&
                    this.CurrentCell.ColumnIndex == e.ColumnIndex)
                {
                    myBrush = new SolidBrush(this.CurrentCell.InheritedStyle.SelectionBackColor);
                }
                g.FillRectangle(myBrush, iconLeft, iconTop, this.ComboxIcon.Width, this.ComboxIcon.Height);

                g.EndContainer(myContainer);
            }
        }
        private void MyDataGridView_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0)
            {
                return;
            }
            if (this.Columns[e.ColumnIndex].GetType().Name == "TextAndImageColumn" &&
                e.RowIndex > -1)
            {
                int mIndex = this.ConvertToMyIndex(e.ColumnIndex);
                if (mIndex < 0)
                {
                    return;
                }
                MyListBox comb = this.TextImageColumnMyListBox[mIndex];
                comb.Visible = true;

                Rectangle cellAbs = this.GetCellDisplayRectangle(this.CurrentCell.ColumnIndex, this.CurrentCell.RowIndex, false);
                if (e.RowIndex == this.Rows.Count)
                {
                    comb.Top = cellAbs.Bottom + this.CurrentCell.Size.Height;
                }
                else
                {
                    comb.Top = cellAbs.Bottom;
                }
                comb.Left = cellAbs.Left;
                comb.Width = cellAbs.Width;
                // Space below the cell is compared with three item heights; itemsHeight allows one
                // row more than the items. With ItemHeight 15 and 4 items, itemsHeight is 75. In a
                // 300-pixel grid with the cell bottom at 280, 20 < 45, so the list opens upward:
                // its height is min(280, 75) = 75 and its top moves to 205. Otherwise the height
                // is min(space below, itemsHeight).
                int remainHeight = this.Height - cellAbs.Bottom;
                int itemsHeight = comb.ItemHeight * (comb.Items.Count + 1);
                if (remainHeight < comb.ItemHeight * 3)
                {
                    remainHeight = comb.Top;
                    if (remainHeight >= itemsHeight)
                    {
                        remainHeight = itemsHeight;
                    }
                    comb.Top = comb.Top - remainHeight;
                }
                else
                {
                    if (itemsHeight <= remainHeight)
                    {
                        remainHeight = itemsHeight;
                    }
                }
                comb.Height = remainHeight;
            }
        }
        /// <summary>
        /// Hides the column's list box when focus leaves one of its cells.
        /// </summary>
        private void MyDataGridView_CellLeave(Object sender, DataGridViewCellEventArgs e)
        {
            if (this.Columns[e.ColumnIndex].GetType().Name == "TextAndImageColumn" &&
                this.ConvertToMyIndex(e.ColumnIndex) >= 0)
            {
                TextImageColumnMyListBox[this.ConvertToMyIndex(e.ColumnIndex)].Visible = false;
            }
        }
        /// <summary>
        /// Entering a cell also hides the box, so the list appears only after a click and not on
        /// keyboard navigation.
        /// </summary>
        private void MyDataGridView_CellEnter(Object sender, DataGridViewCellEventArgs e)
        {

            if (this.Columns[e.ColumnIndex].GetType().Name == "TextAndImageColumn" &&
                this.ConvertToMyIndex(e.ColumnIndex) >= 0)
            {
                TextImageColumnMyListBox[this.ConvertToMyIndex(e.ColumnIndex)].Visible = false;
            }
        }

        void MyDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // For each new row, image columns that already hold a value are passed through
            // SetCellValue so their images match.
            for (int r = e.RowIndex; r < e.RowIndex + e.RowCount; r++)
            {
                for (int i = 0; i < this.Columns.Count; i++)
                {
                    if (this.Columns[i].GetType().Name == "TextAndImageColumn")
                    {
                        if (this.Rows[r].Cells[i].Value == null)
                        {
                            // break leaves the column loop, so a null value in one image column
                            // also skips every image column to its right in that row.
                            break;
                        }
                        SetCellValue(r, i, this.Rows[r].Cells[i].Value);
                    }
                }
            }
        }
        /// <summary>
        /// Indices out of range are ignored without error. For registered image columns, the image
        /// is taken from the first list item whose text equals the value's text, so the value 3
        /// matches an item titled "3".
        /// </summary>
        public void SetCellValue(int rowIndex, int colIndex, object val)
        {
            if (rowIndex < 0 || rowIndex >= this.Rows.Count ||
                colIndex < 0 || colIndex >= this.Columns.Count)
            {
                return;
            }
            this.Rows[rowIndex].Cells[colIndex].Value = val;
            if (this.Columns[colIndex].GetType().Name == "TextAndImageColumn")
            {
                int mIndex = this.ConvertToMyIndex(colIndex);
                // An unregistered column or a null value returns here and leaves the current image
                // unchanged; CellValueChanged handles clearing for null.
                if (mIndex < 0 || mIndex >= this.TextImageColumnMyListBox.Count ||
                    this.Rows[rowIndex].Cells[colIndex].Value == null)
                {
                    return;
                }
                MyListBox comb = this.TextImageColumnMyListBox[mIndex];
                // Starts at -1, so a value that is in no list item gets no image.
                int itemIndex = -1;
                for (int i = 0; i < comb.Items.Count; i++)
                {
                    if (comb.Items[i].ToString() == this.Rows[rowIndex].Cells[colIndex].Value.ToString())
                    {
                        itemIndex = i;
                        break;
                    }
                }
                if (itemIndex >= 0)
                {
                    ((TextAndImageCell)this.Rows[rowIndex].Cells[colIndex]).Image = ((MyListBoxItem)comb.Items[itemIndex]).ItemImage;
                }
                else
                {
                    ((TextAndImageCell)this.Rows[rowIndex].Cells[colIndex]).Image = null;
                }
            }
        }
        /// <summary>
        /// Applies to every column with that name; an unknown name does nothing.
        /// </summary>
        public void SetCellValue(int rowIndex, string colName, object val)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                if (this.Columns[i].Name == colName)
                {
                    this.SetCellValue(rowIndex, i, val);
                }
            }
        }
        /// <summary>
        /// Values map to columns 0, 1, 2 and so on by position, and null entries leave that cell
        /// unchanged: SetRowValue(2, "a", null, 5) writes columns 0 and 2 of row 2.
        /// </summary>
        public void SetRowValue(int rowIndex, params object[] vals)
        {
            for (int i = 0; i < vals.Count(); i++)
            {
                if (vals[i] != null)
                {
                    this.SetCellValue(rowIndex, i, vals[i]);
                }
            }
        }
    }
}
