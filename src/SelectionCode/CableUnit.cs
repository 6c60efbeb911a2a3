/*
 * Draws a pipe run made of line children plus a text label showing its ID and length. The
 * constructor adds the ID and length TextUnits as the first two children, and the indexer,
 * GetLinesCount and ClearLines treat every later child as a line. The label position is kept
 * unscaled in StrX and StrY. It is set either directly or by centring between two endpoints with
 * the five-argument SetStrXY, and ActualStrX and ActualStrY convert it to screen space. DrawMe and
 * DrawMeDXF rewrite both text children on each call before handing drawing to the base class.
 */
using System;
using System.Drawing;
//For MyAppConfig
using MyCommonTools;

namespace SelectionCode
{
    /// <summary>
    /// 铜管单元(形体部分)
    /// 注：不能继承定位单元，该类主要负责管路形体部分的绘制和动态改变，定位处理带给移动处理宠儿不便，因为该部分可以直接
    /// 继承铜管母类
    /// 
    /// 注意：1.铜管的定位有两种方式：
    ///         1.1.第一种定位方式是通过设置铜管的起始和结束坐标来定位的，该方式称为铜管的线状起始坐标(相对为0)
    ///         1.2.通过setStrXY方法直接设置字符串的左上角坐标，该方式设置坐标的目的是为了或去与用户，鼠标交互后
    ///             获取用户设置的坐标点，为避免屏幕位置动态调整得到合适的坐标点，使用字符串的左上角坐标，在具体的应用
    ///             中，使用线的起始坐标配合文本的左上角坐标得到铜管绘制过程中要求的开始坐标。
    /// </summary>
    public class CableUnit : DrawUnit
    {
        public string ID;
        private Font strFont;
        private Color idColor;
        private Color lenColor;
        /// <summary>
        /// A Length of -999999 is handled as no length: SetStrXY measures only the ID, DrawMe shows
        /// the unit text after "L: " instead of a number, and DrawMeDXF writes a single space.
        /// </summary>
        public Double Length;

        private SizeF IdSize;
        private SizeF LengthSize;

        public int ActualStrX
        {
            get
            {
                if (parent != null)
                {
                    // This equals ActualStartX + (StrX - StartX) * scaleval, so the label keeps
                    // its offset from the line start at the current scale; e.g. ActualStartX 200,
                    // StartX 50, StrX 70 and scale 2 give 200 - 100 + 140 = 240.
                    return (int)(ActualStartX - StartX * scaleval + (StrX) * scaleval); 
                }
                else
                {
                    return (int)(StrX * scaleval);
                }
            }
        }

        public int ActualStrY
        {
            get
            {
                if (parent != null)
                {
                    return (int)(ActualStartY - StartY * scaleval + (StrY) * scaleval);
                }
                else
                {
                    return (int)(StrY * scaleval);
                }
            }
        }

        private TextUnit txtID;
        private TextUnit txtLength;

        private int StrX;
        private int StrY;

        public CableUnit()
        {
            StrX = -1;
            StrY = -1;
            ID = "";
            Length = 0;
            SetBrushAndFont(new Font("Arial", 8, FontStyle.Bold), Color.Black, Color.DarkRed);

	        // The ID text is added before the length text so they sit at child indices 0 and 1,
	        // which ClearLines depends on.
	        txtID = new TextUnit(ID, strFont, new SolidBrush(idColor), ActualStrX, ActualStrY);
	        txtLength = new TextUnit(Length.ToString()+"m", strFont, new SolidBrush(lenColor),
                                10, ActualStrY);

	        AddChild(txtID);
	        AddChild(txtLength);
        }

        /// <summary>
        /// This only stores the values; DrawMe builds a scaled bold font and new brushes from them
        /// on every call, so changes appear on the next draw.
        /// </summary>
        public void SetBrushAndFont(Font strfont, Color idcolor, Color lencolor)
        {
            this.idColor = idcolor;
            this.strFont = strfont;
            this.lenColor = lencolor;
        }

        public void SetStrXY(int x, int y)
        {
            this.StrX = x;
            this.StrY = y;
	    }

        /// <summary>
        /// Walks up the parent chain and takes the scale of the topmost ancestor, or this unit's
        /// own scale when the parent has no parent, then multiplies the stored font size by it; the
        /// parent must be set before calling.
        /// </summary>
        private Font getParentScaleFont()
        {
            Double parentScale = this.Scale;
            DrawUnit parent = this.parent;
            while(parent.parent != null)
            {
                parentScale = parent.parent.Scale;
                parent = parent.parent;
            }
            Font strFont = new Font(this.strFont.FontFamily, (float)(this.strFont.Size * parentScale));

            return strFont;
        }

        public void SetStrXY(int sx, int sy, int ex, int ey, Graphics g)
        {
            Font strFont = new Font(this.strFont.FontFamily, (float)(this.strFont.Size * Scale));
            SizeF size;
            if (Length == -999999d)
            {
                size = g.MeasureString(ID, strFont);
            }
            else
            {
                size = g.MeasureString(ID + "  " + MyAppConfig.UnitConverter.ToCurrentLength(Length) +
                                       MyAppConfig.UnitConverter.GetLengthStr(), strFont);
            }
            // For a horizontal run the label is centred between the endpoints: sx 0, ex 100 and a
            // text width of 40 give StrX (100 - 40) / 2 = 30, so the text spans 30 to 70 around
            // the midpoint 50.
            if (sy == ey)
            {
                StrX = ((int)(ex + sx - size.Width))/2;
                StrY = sy;
            }
            else if (sx == ex)
            {
                // For a vertical run the label starts at the line's x and is centred vertically by
                // the text height.
                StrX = sx;
                StrY = ((int)(ey + sy - size.Height))/2;
            }
            else
            {
                StrX = ((int)(ex + sx - size.Width))/2;
                StrY = ((int)(ey + sy - size.Height))/2;
            }
            return;
        }

        public LineUnit this[int index]
        {
            get
            {
                // j counts only LineUnit children, so the text children are skipped; with children
                // [text, text, line, line], index 1 returns children[3], and an index past the
                // last line returns null.
                int i = 0;
                int j = -1;
                for(i=0; i<children.Count; i++)
                {
                    if (children[i] is LineUnit)
                    {
                        j++;
                    }
                    if (j == index)
                    {
                        return (LineUnit)children[i];
                    }
                }

                return null;
            }
        }

        public int GetLinesCount()
        {
            int count = 0;
            for (int i = 0; i < children.Count; i++)
            {
                if (children[i] is LineUnit)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// 清楚线
        /// </summary>
        public void ClearLines()
        {
            //子类2以上的应该全部是线
            //用的时候要注意。
            //每次添加完线之后要重新设置坐标参数
            children.RemoveRange(2, children.Count-2);
            // RemoveRange keeps the ID and length texts at indices 0 and 1 and needs at least two
            // children, which the constructor provides; the no-length Length makes the next DrawMe
            // show the placeholder length text.
            ID = "";
            Length = -999999d;
            txtID.SetString("");
        }

        public override void DrawMe(Graphics g)
        {
            // The label is refreshed only for a nonblank ID at a non-negative scaled position, and
            // the text units get the unscaled StrX and StrY together with this unit's scale.
            if (ID.Trim().Length != 0 && ActualStrX >= 0 && ActualStrY >= 0)
            {
                this.txtID.SetString(ID, StrX, StrY);
                this.txtID.Scale = this.scaleval;
                Font strFont = new Font(this.strFont.FontFamily, (float)(this.strFont.Size * this.Scale), FontStyle.Bold);
                SizeF idSize = g.MeasureString(ID, strFont);
                this.txtID.SetBrushAndFont(new SolidBrush(this.idColor), strFont);
                Double length = MyAppConfig.UnitConverter.ToCurrentLength(Length);
                String lenstr = MyAppConfig.UnitConverter.GetLengthStr();
                SizeF lenSize = g.MeasureString(length + lenstr, strFont);

                this.IdSize = idSize;
                this.LengthSize = lenSize;

                if (Length != -999999d)
                {
                    // The length text starts 2 units right of the measured ID width, so it follows
                    // the ID on the same row.
                    this.txtLength.SetString("   " + length + lenstr, (int)(idSize.Width + 2 + StrX),
                                              StrY);
                }
                else
                {
                    this.txtLength.SetString("L: " + MyAppConfig.UnitConverter.GetLengthStr(), (int)(idSize.Width + 2 + StrX),
                           StrY);
                }
                this.txtLength.Scale = this.scaleval;
                this.txtLength.SetBrushAndFont(new SolidBrush(this.lenColor), strFont);
 
            }
            else
            {
                this.txtID.SetString("");
                this.txtLength.SetString("");
            }

            base.DrawMe(g);
        }

        public override void DrawMeDXF(MyDXF dxf)
        {

            if (ID.Trim().Length != 0 && ActualStrX >= 0 && ActualStrY >= 0)
            {
                this.txtID.SetString(ID, StrX, StrY);
                this.txtID.Scale = this.scaleval;
                Double length = MyAppConfig.UnitConverter.ToCurrentLength(Length);
                String lenstr = MyAppConfig.UnitConverter.GetLengthStr();


                // The DXF path measures nothing and sets the length string without passing a
                // position.
                if (Length != -999999d)
                {
                    this.txtLength.SetString(length + lenstr);

                }
                else
                {
                    this.txtLength.SetString(" ");

                }
                this.txtLength.Scale = this.scaleval;

            }
            else
            {
                this.txtID.SetString("");
                this.txtLength.SetString("");
            }
            base.DrawMeDXF(dxf);
        }

        public bool IsClickedLength(int x, int y)
        {
            if (txtLength == null)
            {
                return false;
            }
            else
            {
                // A hit is decided by the length text unit's own hit test.
                return txtLength.IsClickedMe(x, y).ItsMe;
            }
        }
    }
}
