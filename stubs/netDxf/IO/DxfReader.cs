// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using netDxf.Blocks;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf
{
    /// <summary>
    /// Reads an ASCII DXF file: line types, layers, text styles, blocks and the entity kinds
    /// this library has (see <see cref="DxfDocument.Load(string)"/>).
    /// </summary>
    internal sealed class DxfReader
    {
        private static int anonymousBlockCount;
        private static readonly Regex UnicodeEscape = new Regex(@"\\[Uu]\+([0-9A-Fa-f]{4})", RegexOptions.Compiled);

        private readonly List<int> codes = new List<int>();
        private readonly List<string> values = new List<string>();
        private int pos;

        private string version = "AC1009";
        private readonly Dictionary<string, LineType> lineTypes = new Dictionary<string, LineType>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Layer> layers = new Dictionary<string, Layer>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, TextStyle> textStyles = new Dictionary<string, TextStyle>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Block> blocks = new Dictionary<string, Block>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> anonymousNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<Block> definedBlocks = new HashSet<Block>();
        private readonly List<EntityObject> modelEntities = new List<EntityObject>();

        private sealed class Record
        {
            public string Type;
            public readonly List<int> Codes = new List<int>();
            public readonly List<string> Values = new List<string>();

            public string Get(int code)
            {
                for (int i = 0; i < this.Codes.Count; i++)
                    if (this.Codes[i] == code) return this.Values[i];
                return null;
            }

            public string Name(int code, string defaultValue)
            {
                string value = this.Get(code);
                value = value == null ? null : Decode(value.Trim());
                return string.IsNullOrEmpty(value) ? defaultValue : value;
            }

            public double Double(int code, double defaultValue)
            {
                string value = this.Get(code);
                return value == null ? defaultValue : ParseDouble(value);
            }

            public int Int(int code, int defaultValue)
            {
                string value = this.Get(code);
                return value == null ? defaultValue : ParseInt(value);
            }

            public Vector3 Point(int code, Vector3 defaultValue)
            {
                if (this.Get(code) == null) return defaultValue;
                return new Vector3(this.Double(code, 0.0), this.Double(code + 10, 0.0), this.Double(code + 20, 0.0));
            }
        }

        public static DxfDocument Read(byte[] data)
        {
            DxfReader reader = new DxfReader();
            reader.Parse(data);
            return reader.Build();
        }

        #region text

        private void Parse(byte[] data)
        {
            const string binarySentinel = "AutoCAD Binary DXF";
            if (data.Length >= binarySentinel.Length && Encoding.ASCII.GetString(data, 0, binarySentinel.Length) == binarySentinel)
                throw new NotSupportedException("Binary DXF files cannot be read; save the drawing as an ASCII DXF file.");

            int start = 0;
            Encoding encoding;
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF)
            {
                start = 3;
                encoding = new UTF8Encoding(false);
            }
            else
            {
                encoding = ChooseEncoding(Encoding.GetEncoding(28591).GetString(data));
            }

            string text = encoding.GetString(data, start, data.Length - start);
            string[] lines = text.Split('\n');
            int count = lines.Length;
            // A last line break leaves an empty last line.
            if (count > 0 && lines[count - 1].Trim().Length == 0) count--;
            for (int i = 0; i + 1 < count; i += 2)
            {
                string codeLine = lines[i].Trim();
                int code;
                if (!int.TryParse(codeLine, NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    throw new InvalidDataException("Not a DXF group code at line " + (i + 1) + ": '" + codeLine + "'.");
                this.codes.Add(code);
                this.values.Add(lines[i + 1].TrimEnd('\r'));
            }
        }

        // Before AutoCAD 2007 the file is written in the code page of $DWGCODEPAGE; from it on
        // in UTF-8.
        private Encoding ChooseEncoding(string latin1)
        {
            string codePage = null;
            int headerEnd = latin1.IndexOf("ENDSEC", StringComparison.Ordinal);
            string header = headerEnd > 0 ? latin1.Substring(0, headerEnd) : latin1;
            Match v = Regex.Match(header, @"\$ACADVER\s*\r?\n\s*1\s*\r?\n\s*(AC\d{4})");
            if (v.Success) this.version = v.Groups[1].Value;
            Match cp = Regex.Match(header, @"\$DWGCODEPAGE\s*\r?\n\s*3\s*\r?\n\s*([^\r\n]*)");
            if (cp.Success) codePage = cp.Groups[1].Value.Trim();

            if (string.CompareOrdinal(this.version, "AC1021") >= 0)
                return new UTF8Encoding(false);
            if (codePage != null)
            {
                Match number = Regex.Match(codePage, @"(\d+)$");
                if (number.Success)
                {
                    try
                    {
                        return Encoding.GetEncoding(int.Parse(number.Groups[1].Value, CultureInfo.InvariantCulture));
                    }
                    catch (Exception e) when (e is ArgumentException || e is NotSupportedException)
                    {
                    }
                }
            }
            try
            {
                return Encoding.GetEncoding(1252);
            }
            catch (Exception e) when (e is ArgumentException || e is NotSupportedException)
            {
                return Encoding.GetEncoding(28591);
            }
        }

        private static string Decode(string value)
        {
            if (value.IndexOf('\\') < 0) return value;
            return UnicodeEscape.Replace(value, m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToString());
        }

        private static double ParseDouble(string value)
        {
            double result;
            if (!double.TryParse(value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                throw new InvalidDataException("Not a number in the DXF file: '" + value.Trim() + "'.");
            return result;
        }

        private static int ParseInt(string value)
        {
            string v = value.Trim();
            int result;
            if (int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                return result;
            // Some writers put integers with a decimal point.
            return (int)ParseDouble(v);
        }

        #endregion

        #region records

        private bool AtEnd
        {
            get { return this.pos >= this.codes.Count; }
        }

        private bool At(string type)
        {
            return !this.AtEnd && this.codes[this.pos] == 0 && this.values[this.pos].Trim() == type;
        }

        /// <summary>
        /// The record starting at the current group code 0, up to the next group code 0.
        /// </summary>
        private Record Next()
        {
            Record record = new Record { Type = this.values[this.pos].Trim() };
            this.pos++;
            while (!this.AtEnd && this.codes[this.pos] != 0)
            {
                record.Codes.Add(this.codes[this.pos]);
                record.Values.Add(this.values[this.pos]);
                this.pos++;
            }
            return record;
        }

        private void SkipToNextRecord()
        {
            while (!this.AtEnd && this.codes[this.pos] != 0) this.pos++;
        }

        #endregion

        #region sections

        private DxfDocument Build()
        {
            while (!this.AtEnd)
            {
                if (this.At("SECTION"))
                {
                    Record section = this.Next();
                    string name = (section.Get(2) ?? string.Empty).Trim();
                    switch (name)
                    {
                        case "HEADER": this.ReadHeader(); break;
                        case "TABLES": this.ReadTables(); break;
                        case "BLOCKS": this.ReadBlocks(); break;
                        case "ENTITIES": this.ReadEntities(); break;
                        // Any other section, OBJECTS and CLASSES among them, is skipped, whereas
                        // netDxf reads the OBJECTS section for items such as layouts, groups and
                        // image definitions.
                        default: this.SkipSection(); break;
                    }
                }
                else if (this.At("EOF"))
                {
                    break;
                }
                else
                {
                    this.pos++;
                    this.SkipToNextRecord();
                }
            }

            DxfDocument document = new DxfDocument();
            // Any $ACADVER maps to one of the three versions, including one older than AC1015 or a
            // missing one (left as AC1009, which becomes AutoCad2000); netDxf itself does not load
            // files older than AutoCAD 2000.
            document.DrawingVariables.AcadVer = HeaderVariables.FromCode(this.version);
            foreach (LineType lineType in this.lineTypes.Values)
                document.LineTypes.Add(lineType);
            foreach (Layer layer in this.layers.Values)
                document.Layers.Add(layer);
            foreach (TextStyle style in this.textStyles.Values)
                document.TextStyles.Add(style);

            // Inserts of blocks the file never defines are dropped.
            foreach (Block block in this.blocks.Values)
                block.Entities.RemoveAll(this.IsBrokenInsert);
            this.modelEntities.RemoveAll(this.IsBrokenInsert);

            foreach (Block block in this.blocks.Values)
                if (this.definedBlocks.Contains(block) && !block.Name.StartsWith("*"))
                    document.Blocks.Add(block);
            foreach (EntityObject entity in this.modelEntities)
                document.AddEntity(entity);
            return document;
        }

        private bool IsBrokenInsert(EntityObject entity)
        {
            Insert insert = entity as Insert;
            return insert != null && !this.definedBlocks.Contains(insert.Block);
        }

        private void SkipSection()
        {
            while (!this.AtEnd && !this.At("ENDSEC")) this.pos++;
            if (!this.AtEnd) this.pos++;
        }

        private void ReadHeader()
        {
            while (!this.AtEnd && !this.At("ENDSEC"))
            {
                // Only $ACADVER is taken from the header, whereas netDxf also reads the other
                // header variables into its drawing variables.
                if (this.codes[this.pos] == 9 && this.values[this.pos].Trim() == "$ACADVER"
                    && this.pos + 1 < this.codes.Count && this.codes[this.pos + 1] == 1)
                    this.version = this.values[this.pos + 1].Trim();
                this.pos++;
            }
            if (!this.AtEnd) this.pos++;
        }

        private void ReadTables()
        {
            while (!this.AtEnd && !this.At("ENDSEC"))
            {
                if (this.codes[this.pos] != 0)
                {
                    this.pos++;
                    continue;
                }
                Record record = this.Next();
                // Only line types, layers and text styles are read; netDxf also reads the
                // dimension style, UCS, viewport and application registry tables, which are passed
                // over here.
                switch (record.Type)
                {
                    case "LTYPE": this.ReadLineType(record); break;
                    case "LAYER": this.ReadLayer(record); break;
                    case "STYLE": this.ReadTextStyle(record); break;
                }
            }
            if (!this.AtEnd) this.pos++;
        }

        private void ReadLineType(Record record)
        {
            string name = record.Name(2, null);
            if (name == null || this.lineTypes.ContainsKey(name)) return;
            LineType lineType = new LineType(name, Decode(record.Get(3) ?? string.Empty));
            for (int i = 0; i < record.Codes.Count; i++)
                if (record.Codes[i] == 49)
                    lineType.Segments.Add(ParseDouble(record.Values[i]));
            this.lineTypes.Add(name, lineType);
        }

        private void ReadLayer(Record record)
        {
            string name = record.Name(2, null);
            if (name == null) return;
            Layer layer = this.GetLayer(name);
            int color = record.Int(62, 7);
            int trueColor = record.Int(420, -1);
            layer.IsVisible = color >= 0;
            color = Math.Abs(color);
            if (color < 1 || color > 255) color = 7;
            layer.Color = trueColor >= 0 ? new AciColor((short)color, trueColor & 0xFFFFFF) : new AciColor((short)color);
            layer.LineType = this.GetLineType(record.Name(6, "Continuous"));
            layer.Lineweight = new Lineweight((short)record.Int(370, -3));
        }

        private void ReadTextStyle(Record record)
        {
            string name = record.Name(2, null);
            // Entries without a name are shape files loaded for line types.
            if (name == null || (record.Int(70, 0) & 1) != 0) return;
            TextStyle style = this.GetTextStyle(name);
            style.Font = record.Name(3, "txt");
            style.Height = record.Double(40, 0.0);
            style.WidthFactor = record.Double(41, 1.0);
            style.ObliqueAngle = record.Double(50, 0.0);
            style.FontFamilyName = null;
            for (int i = 0; i + 1 < record.Codes.Count; i++)
                if (record.Codes[i] == 1001 && record.Values[i].Trim() == "ACAD" && record.Codes[i + 1] == 1000)
                    style.FontFamilyName = Decode(record.Values[i + 1].Trim());
        }

        private void ReadBlocks()
        {
            Block current = null;
            bool skipping = false;
            while (!this.AtEnd && !this.At("ENDSEC"))
            {
                if (this.codes[this.pos] != 0)
                {
                    this.pos++;
                    continue;
                }
                if (this.At("BLOCK"))
                {
                    Record record = this.Next();
                    string name = record.Name(2, record.Name(3, string.Empty));
                    string upper = name.ToUpperInvariant();
                    // Model and paper space are read from the ENTITIES section; external
                    // references have no entities here.
                    skipping = name.Length == 0 || upper.StartsWith("*MODEL_SPACE") || upper.StartsWith("*PAPER_SPACE")
                        || upper.StartsWith("$MODEL_SPACE") || upper.StartsWith("$PAPER_SPACE")
                        || (record.Int(70, 0) & (4 | 32)) != 0;
                    current = null;
                    if (skipping) continue;
                    current = this.GetBlock(name);
                    if (this.definedBlocks.Contains(current))
                    {
                        // A second definition of the same name is ignored.
                        skipping = true;
                        current = null;
                        continue;
                    }
                    this.definedBlocks.Add(current);
                    current.BasePoint = record.Point(10, Vector3.Zero);
                    current.Layer = this.GetLayer(record.Name(8, "0"));
                }
                else if (this.At("ENDBLK"))
                {
                    this.Next();
                    current = null;
                    skipping = false;
                }
                else
                {
                    Record record = this.Next();
                    EntityObject entity = this.ReadEntity(record);
                    if (entity != null && current != null && !skipping)
                        current.Entities.Add(entity);
                }
            }
            if (!this.AtEnd) this.pos++;
        }

        private void ReadEntities()
        {
            while (!this.AtEnd && !this.At("ENDSEC"))
            {
                if (this.codes[this.pos] != 0)
                {
                    this.pos++;
                    continue;
                }
                Record record = this.Next();
                bool paperSpace = record.Int(67, 0) == 1;
                EntityObject entity = this.ReadEntity(record);
                // Entities flagged for paper space (group 67 equal to 1) are read and then
                // dropped, whereas netDxf places them in the drawing's paper-space layouts.
                if (entity != null && !paperSpace)
                    this.modelEntities.Add(entity);
            }
            if (!this.AtEnd) this.pos++;
        }

        #endregion

        #region entities

        private EntityObject ReadEntity(Record record)
        {
            EntityObject entity;
            switch (record.Type)
            {
                case "LINE":
                    entity = new Line(record.Point(10, Vector3.Zero), record.Point(11, Vector3.Zero)) { Thickness = record.Double(39, 0.0) };
                    break;
                case "ARC":
                    entity = new Arc(record.Point(10, Vector3.Zero), record.Double(40, 0.0), record.Double(50, 0.0), record.Double(51, 360.0)) { Thickness = record.Double(39, 0.0) };
                    break;
                case "CIRCLE":
                    entity = new Circle(record.Point(10, Vector3.Zero), record.Double(40, 0.0)) { Thickness = record.Double(39, 0.0) };
                    break;
                case "MTEXT":
                    entity = this.ReadMText(record);
                    break;
                case "LWPOLYLINE":
                    entity = ReadLwPolyline(record);
                    break;
                case "POLYLINE":
                    entity = this.ReadPolyline(record);
                    break;
                case "SOLID":
                    entity = new Solid(record.Point(10, Vector3.Zero), record.Point(11, Vector3.Zero), record.Point(12, Vector3.Zero),
                        record.Point(13, record.Point(12, Vector3.Zero))) { Thickness = record.Double(39, 0.0) };
                    break;
                case "SPLINE":
                    entity = ReadSpline(record);
                    break;
                case "INSERT":
                    entity = this.ReadInsert(record);
                    break;
                default:
                    // Entity kinds not listed, such as TEXT, POINT, HATCH, DIMENSION or IMAGE,
                    // give null and are left out, while netDxf has classes for these and reads
                    // them.
                    return null;
            }
            if (entity == null) return null;

            entity.Layer = this.GetLayer(record.Name(8, "0"));
            entity.LineType = this.GetLineType(record.Name(6, "ByLayer"));
            int color = Math.Abs(record.Int(62, 256));
            if (color > 256) color = 256;
            int trueColor = record.Int(420, -1);
            entity.Color = trueColor >= 0 ? new AciColor((short)color, trueColor & 0xFFFFFF) : new AciColor((short)color);
            entity.Lineweight = new Lineweight((short)record.Int(370, -1));
            double scale = record.Double(48, 1.0);
            entity.LineTypeScale = scale > 0 ? scale : 1.0;
            entity.Normal = record.Point(210, Vector3.UnitZ);
            return entity;
        }

        private MText ReadMText(Record record)
        {
            StringBuilder text = new StringBuilder();
            string last = string.Empty;
            for (int i = 0; i < record.Codes.Count; i++)
            {
                if (record.Codes[i] == 3) text.Append(record.Values[i]);
                else if (record.Codes[i] == 1) last = record.Values[i];
            }
            text.Append(last);

            MText mtext = new MText(Decode(text.ToString()), record.Point(10, Vector3.Zero), record.Double(40, 1.0), record.Double(41, 0.0));
            int attachment = record.Int(71, 1);
            mtext.AttachmentPoint = attachment >= 1 && attachment <= 9 ? (MTextAttachmentPoint)attachment : MTextAttachmentPoint.TopLeft;
            mtext.Style = this.GetTextStyle(record.Name(7, "Standard"));
            if (record.Get(11) != null)
            {
                Vector3 direction = record.Point(11, new Vector3(1, 0, 0));
                mtext.Rotation = Math.Atan2(direction.Y, direction.X) * 180.0 / Math.PI;
            }
            else
            {
                mtext.Rotation = record.Double(50, 0.0);
            }
            double spacing = record.Double(44, 1.0);
            mtext.LineSpacingFactor = spacing >= 0.25 && spacing <= 4.0 ? spacing : 1.0;
            mtext.LineSpacingStyle = record.Int(73, 1) == 2 ? MTextLineSpacingStyle.Exact : MTextLineSpacingStyle.AtLeast;
            return mtext;
        }

        private static Polyline ReadLwPolyline(Record record)
        {
            Polyline polyline = new Polyline();
            PolylineVertex vertex = null;
            double constantWidth = 0.0;
            for (int i = 0; i < record.Codes.Count; i++)
            {
                string value = record.Values[i];
                switch (record.Codes[i])
                {
                    case 10:
                        vertex = new PolylineVertex(ParseDouble(value), 0.0);
                        polyline.Vertexes.Add(vertex);
                        break;
                    case 20:
                        if (vertex != null) vertex.Location = new Vector2(vertex.Location.X, ParseDouble(value));
                        break;
                    case 40:
                        if (vertex != null) vertex.BeginWidth = ParseDouble(value);
                        break;
                    case 41:
                        if (vertex != null) vertex.EndWidth = ParseDouble(value);
                        break;
                    case 42:
                        if (vertex != null) vertex.Bulge = ParseDouble(value);
                        break;
                    case 43:
                        constantWidth = ParseDouble(value);
                        break;
                }
            }
            if (constantWidth != 0)
                foreach (PolylineVertex v in polyline.Vertexes)
                    if (v.BeginWidth == 0 && v.EndWidth == 0)
                    {
                        v.BeginWidth = constantWidth;
                        v.EndWidth = constantWidth;
                    }
            polyline.IsClosed = (record.Int(70, 0) & 1) != 0;
            polyline.Elevation = record.Double(38, 0.0);
            polyline.Thickness = record.Double(39, 0.0);
            return polyline;
        }

        // An old-style POLYLINE with its VERTEX records and SEQEND. Only flat ones are kept;
        // 3D polylines and meshes are skipped.
        private Polyline ReadPolyline(Record record)
        {
            int flags = record.Int(70, 0);
            double beginWidth = record.Double(40, 0.0);
            double endWidth = record.Double(41, 0.0);
            Polyline polyline = new Polyline
            {
                IsClosed = (flags & 1) != 0,
                Elevation = record.Double(30, 0.0),
                Thickness = record.Double(39, 0.0)
            };
            while (this.At("VERTEX"))
            {
                Record v = this.Next();
                int vertexFlags = v.Int(70, 0);
                if ((vertexFlags & 16) != 0) continue; // spline frame control point
                polyline.Vertexes.Add(new PolylineVertex(v.Double(10, 0.0), v.Double(20, 0.0))
                {
                    Bulge = v.Double(42, 0.0),
                    BeginWidth = v.Double(40, beginWidth),
                    EndWidth = v.Double(41, endWidth)
                });
            }
            if (this.At("SEQEND")) this.Next();
            // 3D polylines (flag 8), polygon meshes (16) and polyface meshes (64) give null here,
            // after their vertices are consumed; netDxf reads them as entities of their own kinds.
            return (flags & (8 | 16 | 64)) != 0 ? null : polyline;
        }

        private static Spline ReadSpline(Record record)
        {
            Spline spline = new Spline();
            List<Vector3> controls = spline.ControlPoints;
            List<Vector3> fits = spline.FitPoints;
            for (int i = 0; i < record.Codes.Count; i++)
            {
                string value = record.Values[i];
                switch (record.Codes[i])
                {
                    case 10: controls.Add(new Vector3(ParseDouble(value), 0, 0)); break;
                    case 20: if (controls.Count > 0) controls[controls.Count - 1] = WithY(controls[controls.Count - 1], ParseDouble(value)); break;
                    case 30: if (controls.Count > 0) controls[controls.Count - 1] = WithZ(controls[controls.Count - 1], ParseDouble(value)); break;
                    case 11: fits.Add(new Vector3(ParseDouble(value), 0, 0)); break;
                    case 21: if (fits.Count > 0) fits[fits.Count - 1] = WithY(fits[fits.Count - 1], ParseDouble(value)); break;
                    case 31: if (fits.Count > 0) fits[fits.Count - 1] = WithZ(fits[fits.Count - 1], ParseDouble(value)); break;
                    case 40: spline.Knots.Add(ParseDouble(value)); break;
                    case 41: spline.Weights.Add(ParseDouble(value)); break;
                }
            }
            spline.Degree = (short)record.Int(71, 3);
            spline.Flags = (short)record.Int(70, 0);
            spline.KnotTolerance = record.Double(42, 1e-10);
            spline.ControlPointTolerance = record.Double(43, 1e-10);
            spline.FitTolerance = record.Double(44, 1e-10);
            if (record.Get(12) != null) spline.StartTangent = record.Point(12, Vector3.Zero);
            if (record.Get(13) != null) spline.EndTangent = record.Point(13, Vector3.Zero);
            if (spline.Weights.Count != spline.ControlPoints.Count) spline.Weights.Clear();
            return spline;
        }

        private static Vector3 WithY(Vector3 v, double y)
        {
            return new Vector3(v.X, y, v.Z);
        }

        private static Vector3 WithZ(Vector3 v, double z)
        {
            return new Vector3(v.X, v.Y, z);
        }

        // An INSERT; the ATTRIB records that may follow it (and their SEQEND) are skipped.
        private Insert ReadInsert(Record record)
        {
            string name = record.Name(2, null);
            while (this.At("ATTRIB")) this.Next();
            if (this.At("SEQEND")) this.Next();
            if (name == null) return null;

            Insert insert = new Insert(this.GetBlock(name), record.Point(10, Vector3.Zero))
            {
                Scale = new Vector3(record.Double(41, 1.0), record.Double(42, 1.0), record.Double(43, 1.0)),
                Rotation = record.Double(50, 0.0)
            };
            return insert;
        }

        #endregion

        #region tables

        private Layer GetLayer(string name)
        {
            Layer layer;
            if (!this.layers.TryGetValue(name, out layer))
            {
                layer = new Layer(name);
                this.layers.Add(name, layer);
            }
            return layer;
        }

        private LineType GetLineType(string name)
        {
            LineType lineType;
            if (!this.lineTypes.TryGetValue(name, out lineType))
            {
                lineType = new LineType(name);
                this.lineTypes.Add(name, lineType);
            }
            return lineType;
        }

        private TextStyle GetTextStyle(string name)
        {
            TextStyle style;
            if (!this.textStyles.TryGetValue(name, out style))
            {
                style = new TextStyle(name);
                this.textStyles.Add(name, style);
            }
            return style;
        }

        // Anonymous blocks (*U1, *D2, ...) get names unique in this process, so that blocks
        // read from different files never share a name.
        private Block GetBlock(string name)
        {
            if (name.StartsWith("*"))
            {
                string unique;
                if (!this.anonymousNames.TryGetValue(name, out unique))
                {
                    unique = "*U" + Interlocked.Increment(ref anonymousBlockCount).ToString(CultureInfo.InvariantCulture);
                    this.anonymousNames.Add(name, unique);
                }
                name = unique;
            }
            Block block;
            if (!this.blocks.TryGetValue(name, out block))
            {
                block = new Block(name);
                this.blocks.Add(name, block);
            }
            return block;
        }

        #endregion
    }
}
