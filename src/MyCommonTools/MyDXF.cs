/*
 * Builds one DXF drawing from screen-style drawing calls and writes it to the path given to the
 * constructor. Each Draw and Add method turns a y-down screen coordinate into DXF's y-up space by
 * subtracting it from CHANELINE, then appends one entity to the shared DxfDocument. Lines, arcs
 * and text go onto the three layers the constructor registers. Pen widths are snapped to a list of
 * DXF lineweights. AddBlock falls back to AddImage when there is no DXF symbol or no placement
 * data for it. Nothing reaches disk until Save, so the other calls may come in any order before
 * it.
 */
using System;
using netDxf;
using System.Drawing;
using netDxf.Blocks;
using netDxf.Entities;
using netDxf.Tables;        //Layer、

namespace MyCommonTools
{
    public class MyDXF
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public const string Piping = "_piping";
        public const string Wiring = "_wiring";
        public const string Ctrl = "_ctrl";

        /// <summary>
        /// Drawing that every entity accumulates in; it is created once per instance and written
        /// only by Save.
        /// </summary>
        DxfDocument dxf;
        string fileName;

        /// <summary>
        /// Mirror line for the y axis: a screen y of 100 becomes DXF y 300, so screen y values
        /// below 400 map to positive DXF y.
        /// </summary>
        readonly int CHANELINE = 400;       //换线高度

        //建立第一个图层
        Layer lineLayer = new Layer("line");
        Layer arcLayer = new Layer("arc");  //弧形
        Layer textLayer = new Layer("text");

        public MyDXF(string dxfFile)
        {
            dxf = new DxfDocument();
            // Each layer keeps the last type assigned to it, so all three end up DashDot.
            lineLayer.LineType = LineType.Continuous;
            lineLayer.LineType = LineType.DashDot;
            arcLayer.LineType = LineType.Continuous;
            arcLayer.LineType = LineType.DashDot;
            textLayer.LineType = LineType.Continuous;
            textLayer.LineType = LineType.DashDot;

            textLayer.Lineweight = new Lineweight(15);
            lineLayer.Lineweight = new Lineweight(50);
            dxf.Layers.Add(lineLayer);
            dxf.Layers.Add(arcLayer);
            dxf.Layers.Add(textLayer);

            fileName = dxfFile;
        }

        /// <summary>
        /// Draws a straight segment with both end points mirrored about CHANELINE; a solid pen
        /// gives a continuous line and any other dash style gives a dashed one.
        /// </summary>
        public void DrawLine(Pen pen, int sx, int sy, int ex, int ey)
        {
            Line line = new Line(new Vector2(sx, CHANELINE - sy),
                                 new Vector2(ex, CHANELINE - ey));

            if (pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid)
                line.LineType = LineType.Continuous;
            else
                line.LineType = LineType.Dashed;

            // Pen width times 10 is snapped to the nearest entry of this ascending list, and a tie
            // goes to the larger entry. Example: width 1.0 gives 10, the first larger entry is 13,
            // and 10-9 is less than 13-10, so the result is 9. Width 1.1 gives 11, which is 2 from
            // both 9 and 13, so the result is 13. Anything under 0.5 gives 5.
            short[] width = { 5, 9, 13, 15, 18, 20, 25, 30, 35, 40, 50 };
            short w = 5;
            int i = 0;
            for (i = 0; i < width.Length; i++)
            {
                if (pen.Width * 10 < width[i])
                {
                    if (i == 0)
                    {
                        w = width[0];
                    }
                    else if (pen.Width * 10 - width[i - 1] < width[i] - pen.Width * 10)
                    {
                        w = width[i - 1];
                    }
                    else
                    {
                        w = width[i];
                    }
                    break;
                }
            }
            // The loop runs to its end only when no entry exceeds the scaled width, that is for
            // pen widths of 5.0 or more, and these get 50.
            if (i >= width.Length)
                w = 50;

            line.Lineweight = new Lineweight(w);
            line.Layer = lineLayer;
            line.LineTypeScale = 5.0;
            line.Color = new netDxf.AciColor(pen.Color);
            dxf.AddEntity(line);
        }

        /// <summary>
        /// Draws part of the ellipse that fits the box at ActualStartX, ActualStartY with the given
        /// width and height. The centre is the middle of the box with y mirrored about CHANELINE,
        /// using integer halves, so a width of 7 puts it 3 units from the left edge.
        /// </summary>
        public void DrawArc(Pen pen,
            int ActualStartX,  int ActualStartY,
            int ActualWidth, int ActualHeight,
            double StartAngle, double SweepAngle)
        {
            double sa = StartAngle;
            double sw = SweepAngle;
            // Two start angles are adjusted first: 265 becomes 84 and its sweep is reduced by 90,
            // while 355 keeps its start and its sweep is reduced by 180. sw is then passed before
            // sa to the Ellipse constructor.
            if (StartAngle == 265)
            {
                sa = StartAngle - 181;
                sw = SweepAngle - 90;
            }
            else if (StartAngle == 355)
            {
                sw = SweepAngle - 180;
            }

            Ellipse arc = new Ellipse(
                    new Vector2(ActualStartX + ActualWidth / 2, CHANELINE - ActualStartY - ActualHeight / 2),
                    ActualWidth,
                    ActualHeight,
                    sw,
                    sa);

            if (pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid)
                arc.LineType = LineType.Continuous;
            else
                arc.LineType = LineType.Dashed;

            // Uses the same nearest-entry snap as DrawLine, but this list ends at 40, so any pen
            // width of 4.0 or more runs past the loop and gets 50.
            short[] width = { 5, 9, 13, 15, 18, 20, 25, 30, 35, 40 };
            short w = 5;
            int i = 0;
            for (i = 0; i < width.Length; i++)
            {
                if (pen.Width * 10 < width[i])
                {
                    if (i == 0)
                    {
                        w = width[0];
                    }
                    else if (pen.Width * 10 - width[i - 1] < width[i] - pen.Width * 10)
                    {
                        w = width[i - 1];
                    }
                    else
                    {
                        w = width[i];
                    }
                    break;
                }
            }
            if (i >= width.Length)
                w = 50;

            arc.LineTypeScale = 5.0;
            arc.Layer = arcLayer;
            // The shared arc layer takes the weight of whichever arc was drawn last, and the arc
            // itself gets the same weight.
            arcLayer.Lineweight = new Lineweight(w);
            arc.Lineweight = new Lineweight(w);

            arc.Color = new netDxf.AciColor(pen.Color);
            dxf.AddEntity(arc);

        }

        /// <summary>
        /// Places text centred in the box StartX, StartY, Width, Height, with the MText reference
        /// width set to Width. When inRect is true, spaces are inserted to split the string into
        /// chunks.
        /// </summary>
        public void DrawText(string StrInfo, Font StrFont, Brush MyBrush,
            int StartX, int StartY, bool inRect, int Width, int Height)
        {
            MText text = null;
            //判断文字是否在容器
            float fsize = StrFont.Size;
            float fr = fsize;
            char blank = '\u00A0';
            // Existing spaces become no-break spaces, so the spaces inserted below are the only
            // ordinary ones left in the string.
            StrInfo = StrInfo.Replace(' ', blank);
            if (inRect)
            {
                // Takes about one font size of width per character. A width of 100 at size 10
                // gives 10 characters per line. A width smaller than the font size still gives one
                // character per line.
                int lengthPerLine = Math.Max(1, (int)(Width / fr));
                // Example with lengthPerLine 10 and 25 characters: k is 3. The first pass inserts
                // a space at index 11. The second inserts one at index 22 in the string, which is
                // now 26 characters long. The third stops because 33 is past the end. The extra 1
                // in m steps over the space just added, so the first chunk holds 11 characters and
                // later chunks hold 10.
                int k = StrInfo.Length / lengthPerLine + 1;
                int m = 0;
                for (int i = 1; i <= k; i++)
                {
                    m = m + lengthPerLine + 1;
                    if (m < StrInfo.Length)
                    {
                        StrInfo = StrInfo.Substring(0, m) + " " + StrInfo.Substring(m);
                    }
                }

            }
            text = new MText(StrInfo,
                new Vector2(StartX + Width / 2, CHANELINE - StartY - Height / 2),
                fsize, Width);
            text.AttachmentPoint = MTextAttachmentPoint.MiddleCenter;
            text.Style = new TextStyle(StrFont.Name);
            text.Layer = textLayer;

            // A Brush has no colour property of its own, so the colour is read from a Pen built on
            // it.
            Pen p = new Pen(MyBrush);
            text.Color = new netDxf.AciColor(p.Color);
            dxf.AddEntity(text);
        }

        /// <summary>
        /// Inserts a raster image into a box given in screen terms. If the path does not exist, the
        /// same name with .jpg in place of .png is tried, and if neither exists nothing is added.
        /// </summary>
        public void AddImage(string file, int StartX, int StartY, int Width, int Height)
        {
            string ff = file;
            if (!System.IO.File.Exists(ff))
                ff = ff.Replace(".png", ".jpg");
            if (!System.IO.File.Exists(ff))
            {
                return;
            }
            netDxf.Entities.Image img = new netDxf.Entities.Image(new netDxf.Objects.ImageDef(ff, netDxf.Objects.ResolutionUnits.Centimeters),
                       new netDxf.Vector3(StartX, (CHANELINE - StartY - Height), 0));
            img.Width = Width;
            img.Height = Height;
            dxf.AddEntity(img);

        }

        /// <summary>
        /// Inserts a DXF symbol as a block reference. It falls back to the .png (or .jpg) image of
        /// the same name when the .dxf file is missing or there is no placement data for it.
        /// </summary>
        public void AddBlock(string file, int StartX, int StartY, int Width, int Height)
        {
            if (!System.IO.File.Exists(file))
            {
                AddImage(file.Replace(".dxf", ".png"), StartX, StartY, Width, Height);
                return;
            }

            // The lookup key puts the current DXF type before the extension, so "valve.dxf" with
            // type "_piping" becomes "valve_piping.dxf".
            string ctfile = file.Replace(".dxf", MyAppConfig.CurrentDXFtype + ".dxf");
            SelectionCode.CADconfigData data = MyAppConfig.deviceDataManager.DXFconfigData[ctfile];
            if (data == null)
            {
                AddImage(file.Replace(".dxf", ".png"), StartX, StartY, Width, Height);
                return;
            }

            DxfDocument dxfaa = DxfDocument.Load(file);
            // The block is named after the file name without its folder and .dxf, so
            // "C:\sym\valve.dxf" gives "valve".
            Block block = new Block(file.Substring(file.LastIndexOf('\\') + 1).Replace(".dxf", ""));
            // Only these ten entity collections of the loaded file are copied into the block;
            // entity types not listed here are left out.
            foreach (var item in dxfaa.MTexts)
            {
                block.Entities.Add(item);
            }
            foreach (var item in dxfaa.Arcs)
            {
                block.Entities.Add(item);
            }
            foreach (var item in dxfaa.Circles)
            {
                block.Entities.Add(item);
            }
            foreach (var item in dxfaa.Lines)
            {
                block.Entities.Add(item);
            }
            foreach (var item in dxfaa.MLines)
            {
                block.Entities.Add(item);
            }
            foreach (var item in dxfaa.Polylines)
            {
                block.Entities.Add(item);
            }

            foreach (var item in dxfaa.Splines)
            {
                block.Entities.Add(item);
            }
            foreach (var item in dxfaa.Solids)
            {
                block.Entities.Add(item);
            }
            foreach (var item in dxfaa.Inserts)
            {
                block.Entities.Add(item);
            }
            foreach (var item in dxfaa.Dimensions)
            {
                block.Entities.Add(item);
            }

            // The block is placed at the lower-left corner of the box, shifted by the configured
            // posX and posY, and scaled by data.Scale in x and y.
            Insert instance = new Insert(block, new Vector2(StartX + data.posX, CHANELINE - StartY - Height + data.posY));
            instance.Scale = new Vector3(data.Scale, data.Scale, 0);
            dxf.AddEntity(instance);
        }

        public bool Save()
        {
            // Writes the drawing in AutoCAD 2007 format to the constructor's path and returns
            // netDxf's success flag.
            dxf.DrawingVariables.AcadVer = netDxf.Header.DxfVersion.AutoCad2007;
            return dxf.Save(fileName);
        }
    }
}
