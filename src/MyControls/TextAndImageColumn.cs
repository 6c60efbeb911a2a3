using System.Drawing;
using System.Windows.Forms;

namespace MyControls
{
    /// <summary>
    /// Represents a text box column whose cells show both an image and text,
    /// i.e.: <see cref="TextAndImageCell" />.
    /// </summary>
    public class TextAndImageColumn : DataGridViewTextBoxColumn
    {
        private Image imageValue;
        private Size imageSize;
        public TextAndImageColumn()
		{
            // Create a new cell template of the customized cell type
            CellTemplate = new TextAndImageCell ();
        }

        // Override the Clone method so that the Image property is cloned.
        public override object Clone()
        {
            // Image and ImageSize are not copied by the base Clone, so they are carried over here
            // by hand; the clone gets its own copy of the Image.
            TextAndImageColumn c = base.Clone() as TextAndImageColumn;
            c.imageValue = imageValue == null ? null : (Image)imageValue.Clone();
            c.imageSize = imageSize;
            return c;
        }

        // By default, enable the Image property to hold a standard image.
        public Image Image
        {
            get {
                return imageValue;
            }
            set
            {
                // Reassigning the same image is a no-op, so the current image is never disposed
                // while still in use.
                if (Image != value)
                {
                    // Because of an application leak (Windows Handles are finite)
                    // we need to free the image-resource before setting a new value.
                    if (Image != null)
                    {
                        Image.Dispose();
                    }
                    imageValue = value;
                    // A null value reaches value.Size, so Image accepts only non-null images.
                    imageSize = value.Size;
                    if (InheritedStyle != null)
                    {
                        Padding inheritedPadding = InheritedStyle.Padding;
                        // Left padding is the image width plus 4 pixels so the text starts to the
                        // right of the image; e.g. a 16-pixel image gives a left padding of 20.
                        DefaultCellStyle.Padding = new Padding(imageSize.Width + 4, inheritedPadding.Top, inheritedPadding.Right, inheritedPadding.Bottom);
                    }
                }
            }
        }

        private TextAndImageCell TextAndImageCellTemplate
        {
            get
            {
                return CellTemplate as TextAndImageCell;
            }
        }

        internal Size ImageSize { get => imageSize; }
    }
}
