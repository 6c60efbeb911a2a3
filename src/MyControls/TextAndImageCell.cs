/*
 * A text-box grid cell that also draws a picture at its left edge. Setting Image stores the
 * picture and its size and widens the style's left padding to the image width, so the base
 * painter's text starts past the picture. Without an image of its own, the cell falls back to the
 * owning column's Image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MyControls
{
    /// <summary>
    /// DataGridView 原本的 Cell 僅顯示問題，為避免麻煩，自己扶植重新定義功能
    /// 事實上非常簡單，僅需要直接呼叫 DataGridViewTextBoxCell 將原先要顯現的字清掉、然後再重新加入文字。
    /// 然後再依照 TextAndImageCell 的參數，插入圖案。
    /// </summary>
    public class TextAndImageCell : DataGridViewTextBoxCell
    {
        private Image imageValue;
        private Size imageSize;

        public override object Clone()
        {
            // The derived fields are copied by hand so the clone keeps the same picture and size
            // as the source cell.
            TextAndImageCell cell = base.Clone() as TextAndImageCell;
            cell.imageValue = this.imageValue;
            cell.imageSize = this.imageSize;
            return cell;
        }

        public Image Image
        {
            get
            {
                if (this.OwningColumn == null || this.OwningTextAndImageColumn == null)
                {
                    return this.imageValue;
                }
                // The cell's own image wins, and the column image serves only as a default for
                // cells that have none.
                if (this.imageValue != null)
                {
                    return this.imageValue;
                }
                return this.OwningTextAndImageColumn.Image;
            }
            set
            {
                if (this.imageValue != value)
                {
                    // Clearing resets only the field: imageSize and the widened left padding stay
                    // on the cell.
                    if (value == null)
                    {
                        this.imageValue = null;
                    }
                    else
                    {
                        this.imageValue = value;
                        this.imageSize = value.Size;
                        Padding inheritedPadding = this.InheritedStyle.Padding;
                        // Only the left padding is replaced. For example, a 16×16 image gives left
                        // padding 16, while top, right and bottom keep their inherited values.
                        this.Style.Padding = new Padding(this.imageSize.Width, inheritedPadding.Top, inheritedPadding.Right, inheritedPadding.Bottom);
                    }
                }
            }
        }

        /// <summary>
        /// override 資料顯示樣式命令 (基本圖案+樣式)，如此才能同時顯示圖案與文字
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        { // 呼叫 DataGridViewTextBoxCell 畫文字
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, "", formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // 如果圖檔不是 Null 就貼上圖檔
            if (this.Image != null)
            {
                // The container saves the graphics state, so EndContainer undoes the clip set
                // below and later grid painting is not limited to this cell.
                System.Drawing.Drawing2D.GraphicsContainer gstate = graphics.BeginContainer();
                graphics.SetClip(cellBounds);
                // Drawn at the cell's left edge, 3 pixels below its top, with the size stored by
                // the setter.
                graphics.DrawImageUnscaled(this.Image, cellBounds.Location.X, cellBounds.Location.Y + 3,
                    this.imageSize.Width, this.imageSize.Height);
                graphics.EndContainer(gstate);
            }
        }

        /// <summary>
        /// 指向本身的 TextAndImageColumn
        /// </summary>
        private TextAndImageColumn OwningTextAndImageColumn
        {
            // The as operator does not throw an exception if the cast
            // fails, it returns null, so it is possible to check whether
            // the result is null.
            get { return this.OwningColumn as TextAndImageColumn; }
        }
    }
}
