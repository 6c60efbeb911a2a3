// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using netDxf.Blocks;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Objects;
using netDxf.Tables;

namespace netDxf
{
    /// <summary>
    /// Writes a document as an ASCII DXF file with the records AutoCAD 2000 (AC1015) needs:
    /// every object with a handle and an owner, subclass markers, the nine tables, the model
    /// and paper space blocks with their block records and layouts, and the OBJECTS section with
    /// the root dictionary. Handles are given afresh on every save.
    /// </summary>
    internal sealed class DxfWriter
    {
        private const string NewLine = "\r\n";

        private readonly DxfDocument document;
        private readonly DxfVersion version;
        private readonly StringBuilder output = new StringBuilder();
        private int nextHandle = 1;

        // What is written, gathered from the document's tables and from everything its
        // entities use; keys are the written names, compared without regard to case.
        private readonly List<LineType> lineTypes = new List<LineType>();
        private readonly List<Layer> layers = new List<Layer>();
        private readonly List<TextStyle> textStyles = new List<TextStyle>();
        private readonly List<DimensionStyle> dimensionStyles = new List<DimensionStyle>();
        private readonly List<string> applications = new List<string>();
        private readonly List<Block> blocks = new List<Block>();
        private readonly List<ImageDef> imageDefs = new List<ImageDef>();
        private readonly HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ImageDef> imageDefByFile = new Dictionary<string, ImageDef>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<ImageDef, ImageDef> imageDefOf = new Dictionary<ImageDef, ImageDef>();
        private readonly Dictionary<string, string> tableEntryHandles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string[]> imageReactors = new List<string[]>(); // reactor, image, image def
        private bool hasImages;

        // Handles of the fixed objects.
        private string hVportTable, hLtypeTable, hLayerTable, hStyleTable, hViewTable, hUcsTable,
            hAppidTable, hDimstyleTable, hBlockRecordTable, hVportActive;
        private string hModelRecord, hModelBlock, hModelEnd, hPaperRecord, hPaperBlock, hPaperEnd;
        private string hRootDictionary, hGroupDictionary, hLayoutDictionary, hModelLayout, hPaperLayout,
            hPlotStyleDictionary, hPlotStyleNormal, hImageDictionary, hRasterVariables;

        private DxfWriter(DxfDocument document)
        {
            this.document = document;
            this.version = document.DrawingVariables.AcadVer;
        }

        /// <summary>
        /// Unlike netDxf's writer, which writes to a stream it is given, this stub builds the whole
        /// file in memory and returns it as bytes.
        /// </summary>
        public static byte[] Write(DxfDocument document)
        {
            DxfWriter writer = new DxfWriter(document);
            return writer.Write();
        }

        private bool Utf8
        {
            get { return this.version >= DxfVersion.AutoCad2007; }
        }

        private bool TrueColors
        {
            get { return this.version >= DxfVersion.AutoCad2004; }
        }

        private byte[] Write()
        {
            this.Gather();
            this.AssignHandles();

            this.WriteClasses();
            this.WriteTables();
            this.WriteBlocks();
            this.WriteEntities();
            this.WriteObjects();
            this.Pair(0, "EOF");
            string body = this.output.ToString();

            this.output.Clear();
            this.WriteHeader();
            string text = this.output.ToString() + body;

            if (this.Utf8)
                return new UTF8Encoding(false).GetBytes(text);
            return Encoding.ASCII.GetBytes(EscapeNonAscii(text));
        }

        #region gathering

        private void Gather()
        {
            this.AddLineType(LineType.ByBlock);
            this.AddLineType(LineType.ByLayer);
            this.AddLineType(LineType.Continuous);
            foreach (LineType lineType in this.document.LineTypes)
                this.AddLineType(lineType);

            Layer zero = this.document.Layers["0"] ?? Layer.Default;
            this.AddLayer(zero);
            foreach (Layer layer in this.document.Layers)
                this.AddLayer(layer);

            this.AddTextStyle(this.document.TextStyles["Standard"] ?? TextStyle.Default);
            foreach (TextStyle style in this.document.TextStyles)
                this.AddTextStyle(style);

            DimensionStyle standard = this.document.DimensionStyles["Standard"] ?? DimensionStyle.Default;
            this.AddDimensionStyle(standard);
            foreach (DimensionStyle style in this.document.DimensionStyles)
                this.AddDimensionStyle(style);

            this.AddApplication("ACAD");

            foreach (Block block in this.document.Blocks)
                this.AddBlock(block);
            foreach (EntityObject entity in this.document.Entities)
                this.AddEntity(entity);
        }

        private void AddLineType(LineType lineType)
        {
            if (this.seen.Add("LTYPE:" + TableName(lineType.Name)))
                this.lineTypes.Add(lineType);
        }

        private void AddLayer(Layer layer)
        {
            this.AddLineType(layer.LineType);
            if (this.seen.Add("LAYER:" + TableName(layer.Name)))
                this.layers.Add(layer);
        }

        private void AddTextStyle(TextStyle style)
        {
            if (this.seen.Add("STYLE:" + TableName(style.Name)))
                this.textStyles.Add(style);
        }

        private void AddDimensionStyle(DimensionStyle style)
        {
            this.AddTextStyle(style.TextStyle);
            if (this.seen.Add("DIMSTYLE:" + TableName(style.Name)))
                this.dimensionStyles.Add(style);
        }

        private void AddApplication(string name)
        {
            if (this.seen.Add("APPID:" + TableName(name)))
                this.applications.Add(name);
        }

        private void AddBlock(Block block)
        {
            if (!this.seen.Add("BLOCK:" + BlockName(block.Name)))
                return;
            this.AddLayer(block.Layer);
            foreach (EntityObject entity in block.Entities)
                this.AddEntity(entity);
            foreach (AttributeDefinition attribute in block.Attributes.Values)
                this.AddEntity(attribute);
            // Nested blocks first, so each block is defined before it is used.
            this.blocks.Add(block);
        }

        private void AddEntity(EntityObject entity)
        {
            this.AddLayer(entity.Layer);
            this.AddLineType(entity.LineType);
            foreach (XData data in entity.XData.Values)
                if (data != null && data.ApplicationRegistry != null)
                    this.AddApplication(data.ApplicationRegistry.Name);

            MText text = entity as MText;
            if (text != null) this.AddTextStyle(text.Style);
            AttributeDefinition attribute = entity as AttributeDefinition;
            if (attribute != null) this.AddTextStyle(attribute.Style);
            Insert insert = entity as Insert;
            if (insert != null) this.AddBlock(insert.Block);
            Image image = entity as Image;
            if (image != null)
            {
                this.hasImages = true;
                ImageDef def;
                if (!this.imageDefByFile.TryGetValue(image.Definition.FileName, out def))
                {
                    def = image.Definition;
                    this.imageDefByFile.Add(def.FileName, def);
                    this.imageDefs.Add(def);
                }
                this.imageDefOf[image.Definition] = def;
            }
        }

        #endregion

        #region handles

        private string NewHandle()
        {
            return DxfObject.ToHandle(this.nextHandle++);
        }

        private void AssignHandles()
        {
            this.hVportTable = this.NewHandle();
            this.hLtypeTable = this.NewHandle();
            this.hLayerTable = this.NewHandle();
            this.hStyleTable = this.NewHandle();
            this.hViewTable = this.NewHandle();
            this.hUcsTable = this.NewHandle();
            this.hAppidTable = this.NewHandle();
            this.hDimstyleTable = this.NewHandle();
            this.hBlockRecordTable = this.NewHandle();
            this.hVportActive = this.NewHandle();

            foreach (LineType lineType in this.lineTypes)
                this.tableEntryHandles["LTYPE:" + TableName(lineType.Name)] = lineType.Handle = this.NewHandle();
            foreach (Layer layer in this.layers)
                this.tableEntryHandles["LAYER:" + TableName(layer.Name)] = layer.Handle = this.NewHandle();
            foreach (TextStyle style in this.textStyles)
                this.tableEntryHandles["STYLE:" + TableName(style.Name)] = style.Handle = this.NewHandle();
            foreach (DimensionStyle style in this.dimensionStyles)
                this.tableEntryHandles["DIMSTYLE:" + TableName(style.Name)] = style.Handle = this.NewHandle();
            foreach (string application in this.applications)
                this.tableEntryHandles["APPID:" + TableName(application)] = this.NewHandle();

            this.hModelRecord = this.NewHandle();
            this.hModelBlock = this.NewHandle();
            this.hModelEnd = this.NewHandle();
            this.hPaperRecord = this.NewHandle();
            this.hPaperBlock = this.NewHandle();
            this.hPaperEnd = this.NewHandle();
            foreach (Block block in this.blocks)
            {
                block.RecordHandle = this.NewHandle();
                block.Handle = this.NewHandle();
                block.EndHandle = this.NewHandle();
            }

            this.hRootDictionary = this.NewHandle();
            this.hGroupDictionary = this.NewHandle();
            this.hLayoutDictionary = this.NewHandle();
            this.hModelLayout = this.NewHandle();
            this.hPaperLayout = this.NewHandle();
            this.hPlotStyleDictionary = this.NewHandle();
            this.hPlotStyleNormal = this.NewHandle();
            if (this.hasImages)
            {
                this.hImageDictionary = this.NewHandle();
                this.hRasterVariables = this.NewHandle();
                foreach (ImageDef def in this.imageDefs)
                    def.Handle = this.NewHandle();
            }
        }

        private string EntryHandle(string table, string name)
        {
            string handle;
            return this.tableEntryHandles.TryGetValue(table + ":" + TableName(name), out handle) ? handle : "0";
        }

        #endregion

        #region sections

        /// <summary>
        /// Of the document's drawing variables, only the version is read. $LTSCALE, $TEXTSTYLE,
        /// $CLAYER, $CELTYPE, $CECOLOR, $DIMSTYLE, $MEASUREMENT, $INSUNITS and $LWDISPLAY are
        /// always written with the fixed values below. netDxf instead writes the header variables
        /// held by the document, so, for example, the document's insertion units are not carried
        /// into the file here.
        /// </summary>
        private void WriteHeader()
        {
            this.Pair(0, "SECTION");
            this.Pair(2, "HEADER");
            this.Variable("$ACADVER");
            this.Pair(1, HeaderVariables.ToCode(this.version));
            this.Variable("$DWGCODEPAGE");
            this.Pair(3, "ANSI_1252");
            this.Variable("$INSBASE");
            this.Point(10, Vector3.Zero);

            Extents extents = this.ModelExtents();
            this.Variable("$EXTMIN");
            this.Point(10, extents.IsEmpty ? new Vector3(1e20, 1e20, 1e20) : new Vector3(extents.MinX, extents.MinY, 0.0));
            this.Variable("$EXTMAX");
            this.Point(10, extents.IsEmpty ? new Vector3(-1e20, -1e20, -1e20) : new Vector3(extents.MaxX, extents.MaxY, 0.0));

            this.Variable("$LTSCALE");
            this.Pair(40, 1.0);
            this.Variable("$TEXTSTYLE");
            this.Pair(7, "Standard");
            this.Variable("$CLAYER");
            this.Pair(8, "0");
            this.Variable("$CELTYPE");
            this.Pair(6, "ByLayer");
            this.Variable("$CECOLOR");
            this.Pair(62, 256);
            this.Variable("$DIMSTYLE");
            this.Pair(2, "Standard");
            this.Variable("$MEASUREMENT");
            this.Pair(70, 1);
            this.Variable("$INSUNITS");
            this.Pair(70, 0);
            this.Variable("$LWDISPLAY");
            this.Pair(290, 1);
            this.Variable("$HANDSEED");
            this.Pair(5, DxfObject.ToHandle(this.nextHandle));
            this.Pair(0, "ENDSEC");
            this.document.NumHandles = Math.Max(this.document.NumHandles, this.nextHandle);
        }

        private void WriteClasses()
        {
            this.Pair(0, "SECTION");
            this.Pair(2, "CLASSES");
            if (this.hasImages)
            {
                this.Class("IMAGE", "AcDbRasterImage", 2175, true);
                this.Class("IMAGEDEF", "AcDbRasterImageDef", 0, false);
                this.Class("IMAGEDEF_REACTOR", "AcDbRasterImageDefReactor", 1, false);
                this.Class("RASTERVARIABLES", "AcDbRasterVariables", 0, false);
            }
            this.Class("ACDBDICTIONARYWDFLT", "AcDbDictionaryWithDefault", 0, false, "ObjectDBX Classes");
            this.Class("ACDBPLACEHOLDER", "AcDbPlaceHolder", 0, false, "ObjectDBX Classes");
            this.Class("LAYOUT", "AcDbLayout", 0, false, "ObjectDBX Classes");
            this.Pair(0, "ENDSEC");
        }

        private void Class(string name, string cppName, int flags, bool isEntity, string application = "ISM")
        {
            this.Pair(0, "CLASS");
            this.Pair(1, name);
            this.Pair(2, cppName);
            this.Pair(3, application);
            this.Pair(90, flags);
            if (this.version >= DxfVersion.AutoCad2004)
                this.Pair(91, 0);
            this.Pair(280, 0);
            this.Pair(281, isEntity ? 1 : 0);
        }

        private void WriteTables()
        {
            this.Pair(0, "SECTION");
            this.Pair(2, "TABLES");

            // VPORT: the active view looks at the drawing's extents.
            this.TableStart("VPORT", this.hVportTable, 1);
            this.Record("VPORT", this.hVportActive, this.hVportTable, "AcDbViewportTableRecord");
            Extents extents = this.ModelExtents();
            double cx = 0, cy = 0, height = 100;
            if (!extents.IsEmpty)
            {
                cx = (extents.MinX + extents.MaxX) / 2;
                cy = (extents.MinY + extents.MaxY) / 2;
                height = Math.Max(Math.Max(extents.MaxY - extents.MinY, (extents.MaxX - extents.MinX) / 1.5) * 1.1, 1.0);
            }
            this.Pair(2, "*Active");
            this.Pair(70, 0);
            this.Pair(10, 0.0); this.Pair(20, 0.0);
            this.Pair(11, 1.0); this.Pair(21, 1.0);
            this.Pair(12, cx); this.Pair(22, cy);
            this.Pair(13, 0.0); this.Pair(23, 0.0);
            this.Pair(14, 10.0); this.Pair(24, 10.0);
            this.Pair(15, 10.0); this.Pair(25, 10.0);
            this.Point(16, Vector3.UnitZ);
            this.Point(17, Vector3.Zero);
            this.Pair(40, height);
            this.Pair(41, 1.5);
            this.Pair(42, 50.0);
            this.Pair(43, 0.0);
            this.Pair(44, 0.0);
            this.Pair(50, 0.0);
            this.Pair(51, 0.0);
            this.Pair(71, 0);
            this.Pair(72, 1000);
            this.Pair(73, 1);
            this.Pair(74, 3);
            this.Pair(75, 0);
            this.Pair(76, 0);
            this.Pair(77, 0);
            this.Pair(78, 0);
            this.Pair(281, 0);
            this.Pair(65, 1);
            this.Point(110, Vector3.Zero);
            this.Point(111, new Vector3(1, 0, 0));
            this.Point(112, new Vector3(0, 1, 0));
            this.Pair(79, 0);
            this.Pair(146, 0.0);
            this.Pair(0, "ENDTAB");

            this.TableStart("LTYPE", this.hLtypeTable, this.lineTypes.Count);
            foreach (LineType lineType in this.lineTypes)
            {
                this.Record("LTYPE", lineType.Handle, this.hLtypeTable, "AcDbLinetypeTableRecord");
                this.Pair(2, TableName(lineType.Name));
                this.Pair(70, 0);
                this.Pair(3, this.Text(lineType.Description));
                this.Pair(72, 65);
                this.Pair(73, lineType.Segments.Count);
                this.Pair(40, lineType.Length());
                foreach (double segment in lineType.Segments)
                {
                    this.Pair(49, segment);
                    this.Pair(74, 0);
                }
            }
            this.Pair(0, "ENDTAB");

            this.TableStart("LAYER", this.hLayerTable, this.layers.Count);
            foreach (Layer layer in this.layers)
            {
                this.Record("LAYER", layer.Handle, this.hLayerTable, "AcDbLayerTableRecord");
                this.Pair(2, TableName(layer.Name));
                // Flags are always 0 here, so a frozen or locked layer is written as thawed and
                // unlocked. netDxf writes these states from the layer.
                this.Pair(70, 0);
                short color = layer.Color.Index;
                if (color < 1 || color > 255) color = 7;
                this.Pair(62, layer.IsVisible ? color : (short)-color);
                if (this.TrueColors && layer.Color.UseTrueColor)
                    this.Pair(420, layer.Color.TrueColor);
                this.Pair(6, TableName(layer.LineType.Name));
                short weight = layer.Lineweight.Value;
                this.Pair(370, weight == -1 || weight == -2 ? -3 : weight);
                this.Pair(390, this.hPlotStyleNormal);
            }
            this.Pair(0, "ENDTAB");

            this.TableStart("STYLE", this.hStyleTable, this.textStyles.Count);
            foreach (TextStyle style in this.textStyles)
            {
                this.Record("STYLE", style.Handle, this.hStyleTable, "AcDbTextStyleTableRecord");
                this.Pair(2, TableName(style.Name));
                this.Pair(70, 0);
                this.Pair(40, style.Height);
                this.Pair(41, style.WidthFactor <= 0 ? 1.0 : style.WidthFactor);
                this.Pair(50, style.ObliqueAngle);
                this.Pair(71, 0);
                this.Pair(42, style.Height > 0 ? style.Height : 2.5);
                this.Pair(3, this.Text(style.Font));
                this.Pair(4, string.Empty);
                if (!string.IsNullOrEmpty(style.FontFamilyName))
                {
                    this.Pair(1001, "ACAD");
                    this.Pair(1000, this.Text(style.FontFamilyName));
                    this.Pair(1071, 0);
                }
            }
            this.Pair(0, "ENDTAB");

            // The VIEW and UCS tables are always written empty, whereas netDxf writes the views
            // and user coordinate systems the document holds.
            this.TableStart("VIEW", this.hViewTable, 0);
            this.Pair(0, "ENDTAB");
            this.TableStart("UCS", this.hUcsTable, 0);
            this.Pair(0, "ENDTAB");

            this.TableStart("APPID", this.hAppidTable, this.applications.Count);
            foreach (string application in this.applications)
            {
                this.Record("APPID", this.EntryHandle("APPID", application), this.hAppidTable, "AcDbRegAppTableRecord");
                this.Pair(2, TableName(application));
                this.Pair(70, 0);
            }
            this.Pair(0, "ENDTAB");

            this.TableStart("DIMSTYLE", this.hDimstyleTable, this.dimensionStyles.Count);
            this.Pair(100, "AcDbDimStyleTable");
            foreach (DimensionStyle style in this.dimensionStyles)
            {
                // Each dimension style record carries only its name, flags and text style. netDxf
                // also writes the style's dimension variables, such as arrow size, text gap and
                // scale, so here a reader falls back to its own defaults for them.
                this.Pair(0, "DIMSTYLE");
                this.Pair(105, style.Handle);
                this.Pair(330, this.hDimstyleTable);
                this.Pair(100, "AcDbSymbolTableRecord");
                this.Pair(100, "AcDbDimStyleTableRecord");
                this.Pair(2, TableName(style.Name));
                this.Pair(70, 0);
                this.Pair(340, this.EntryHandle("STYLE", style.TextStyle.Name));
            }
            this.Pair(0, "ENDTAB");

            // Only model space, paper space and the gathered blocks get block records. netDxf also
            // writes a record for each additional layout the document holds.
            this.TableStart("BLOCK_RECORD", this.hBlockRecordTable, this.blocks.Count + 2);
            this.Record("BLOCK_RECORD", this.hModelRecord, this.hBlockRecordTable, "AcDbBlockTableRecord");
            this.Pair(2, "*Model_Space");
            this.Pair(340, this.hModelLayout);
            this.Record("BLOCK_RECORD", this.hPaperRecord, this.hBlockRecordTable, "AcDbBlockTableRecord");
            this.Pair(2, "*Paper_Space");
            this.Pair(340, this.hPaperLayout);
            foreach (Block block in this.blocks)
            {
                this.Record("BLOCK_RECORD", block.RecordHandle, this.hBlockRecordTable, "AcDbBlockTableRecord");
                this.Pair(2, BlockName(block.Name));
            }
            this.Pair(0, "ENDTAB");

            this.Pair(0, "ENDSEC");
        }

        private void TableStart(string name, string handle, int count)
        {
            this.Pair(0, "TABLE");
            this.Pair(2, name);
            this.Pair(5, handle);
            this.Pair(330, "0");
            this.Pair(100, "AcDbSymbolTable");
            this.Pair(70, count);
        }

        private void Record(string type, string handle, string owner, string subclass)
        {
            this.Pair(0, type);
            this.Pair(5, handle);
            this.Pair(330, owner);
            this.Pair(100, "AcDbSymbolTableRecord");
            this.Pair(100, subclass);
        }

        private void WriteBlocks()
        {
            this.Pair(0, "SECTION");
            this.Pair(2, "BLOCKS");
            this.BlockStart("*Model_Space", this.hModelBlock, this.hModelRecord, "0", Vector3.Zero, 0);
            this.BlockEnd(this.hModelEnd, this.hModelRecord, "0");
            this.BlockStart("*Paper_Space", this.hPaperBlock, this.hPaperRecord, "0", Vector3.Zero, 0);
            this.BlockEnd(this.hPaperEnd, this.hPaperRecord, "0");
            foreach (Block block in this.blocks)
            {
                string name = BlockName(block.Name);
                int flags = name.StartsWith("*") ? 1 : 0;
                foreach (AttributeDefinition attribute in block.Attributes.Values)
                    if ((attribute.Flags & AttributeFlags.Constant) == 0)
                        flags |= 2;
                this.BlockStart(name, block.Handle, block.RecordHandle, TableName(block.Layer.Name), block.BasePoint, flags);
                foreach (EntityObject entity in block.Entities)
                    this.Entity(entity, block.RecordHandle);
                foreach (AttributeDefinition attribute in block.Attributes.Values)
                    this.Entity(attribute, block.RecordHandle);
                this.BlockEnd(block.EndHandle, block.RecordHandle, TableName(block.Layer.Name));
            }
            this.Pair(0, "ENDSEC");
        }

        private void BlockStart(string name, string handle, string record, string layer, Vector3 basePoint, int flags)
        {
            this.Pair(0, "BLOCK");
            this.Pair(5, handle);
            this.Pair(330, record);
            this.Pair(100, "AcDbEntity");
            this.Pair(8, layer);
            this.Pair(100, "AcDbBlockBegin");
            this.Pair(2, name);
            this.Pair(70, flags);
            this.Point(10, basePoint);
            this.Pair(3, name);
            this.Pair(1, string.Empty);
        }

        private void BlockEnd(string handle, string record, string layer)
        {
            this.Pair(0, "ENDBLK");
            this.Pair(5, handle);
            this.Pair(330, record);
            this.Pair(100, "AcDbEntity");
            this.Pair(8, layer);
            this.Pair(100, "AcDbBlockEnd");
        }

        private void WriteEntities()
        {
            this.Pair(0, "SECTION");
            this.Pair(2, "ENTITIES");
            foreach (EntityObject entity in this.document.Entities)
                this.Entity(entity, this.hModelRecord);
            this.Pair(0, "ENDSEC");
        }

        private void WriteObjects()
        {
            this.Pair(0, "SECTION");
            this.Pair(2, "OBJECTS");

            this.Pair(0, "DICTIONARY");
            this.Pair(5, this.hRootDictionary);
            this.Pair(330, "0");
            this.Pair(100, "AcDbDictionary");
            this.Pair(281, 1);
            this.Pair(3, "ACAD_GROUP");
            this.Pair(350, this.hGroupDictionary);
            if (this.hasImages)
            {
                this.Pair(3, "ACAD_IMAGE_DICT");
                this.Pair(350, this.hImageDictionary);
                this.Pair(3, "ACAD_IMAGE_VARS");
                this.Pair(350, this.hRasterVariables);
            }
            this.Pair(3, "ACAD_LAYOUT");
            this.Pair(350, this.hLayoutDictionary);
            this.Pair(3, "ACAD_PLOTSTYLENAME");
            this.Pair(350, this.hPlotStyleDictionary);

            // The group dictionary is always written empty. netDxf writes one GROUP object per
            // group in the document.
            this.Dictionary(this.hGroupDictionary, this.hRootDictionary);

            this.Dictionary(this.hLayoutDictionary, this.hRootDictionary);
            this.Pair(3, "Layout1");
            this.Pair(350, this.hPaperLayout);
            this.Pair(3, "Model");
            this.Pair(350, this.hModelLayout);

            this.Pair(0, "ACDBDICTIONARYWDFLT");
            this.Pair(5, this.hPlotStyleDictionary);
            this.Pair(330, this.hRootDictionary);
            this.Pair(100, "AcDbDictionary");
            this.Pair(281, 1);
            this.Pair(3, "Normal");
            this.Pair(350, this.hPlotStyleNormal);
            this.Pair(100, "AcDbDictionaryWithDefault");
            this.Pair(340, this.hPlotStyleNormal);

            this.Pair(0, "ACDBPLACEHOLDER");
            this.Pair(5, this.hPlotStyleNormal);
            this.Pair(330, this.hPlotStyleDictionary);

            // Only the fixed layouts "Model" and "Layout1" are written, with fixed plot settings.
            // netDxf writes the layouts the document holds, with their own plot settings.
            this.Layout(this.hModelLayout, "Model", true, this.hModelRecord);
            this.Layout(this.hPaperLayout, "Layout1", false, this.hPaperRecord);

            if (this.hasImages)
            {
                this.Dictionary(this.hImageDictionary, this.hRootDictionary);
                HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                foreach (ImageDef def in this.imageDefs)
                {
                    string name = TableName(ImageName(def.FileName));
                    string unique = name;
                    for (int i = 2; !names.Add(unique); i++)
                        unique = name + "_" + i;
                    this.Pair(3, unique);
                    this.Pair(350, def.Handle);
                }

                this.Pair(0, "RASTERVARIABLES");
                this.Pair(5, this.hRasterVariables);
                this.Pair(330, this.hRootDictionary);
                this.Pair(100, "AcDbRasterVariables");
                this.Pair(90, 0);
                this.Pair(70, 0);
                this.Pair(71, 1);
                this.Pair(72, 0);

                foreach (ImageDef def in this.imageDefs)
                {
                    this.Pair(0, "IMAGEDEF");
                    this.Pair(5, def.Handle);
                    this.Pair(102, "{ACAD_REACTORS");
                    this.Pair(330, this.hImageDictionary);
                    foreach (string[] reactor in this.imageReactors)
                        if (reactor[2] == def.Handle)
                            this.Pair(330, reactor[0]);
                    this.Pair(102, "}");
                    this.Pair(330, this.hImageDictionary);
                    this.Pair(100, "AcDbRasterImageDef");
                    this.Pair(90, 0);
                    this.Pair(1, this.Text(def.FileName));
                    this.Pair(10, (double)def.Width);
                    this.Pair(20, (double)def.Height);
                    this.Pair(11, def.HorizontalResolution > 0 ? 1.0 / def.HorizontalResolution : 1.0);
                    this.Pair(21, def.VerticalResolution > 0 ? 1.0 / def.VerticalResolution : 1.0);
                    this.Pair(280, 1);
                    this.Pair(281, (int)def.ResolutionUnits);
                }

                foreach (string[] reactor in this.imageReactors)
                {
                    this.Pair(0, "IMAGEDEF_REACTOR");
                    this.Pair(5, reactor[0]);
                    this.Pair(330, reactor[1]);
                    this.Pair(100, "AcDbRasterImageDefReactor");
                    this.Pair(90, 2);
                    this.Pair(330, reactor[1]);
                }
            }

            this.Pair(0, "ENDSEC");
        }

        private void Dictionary(string handle, string owner)
        {
            this.Pair(0, "DICTIONARY");
            this.Pair(5, handle);
            this.Pair(330, owner);
            this.Pair(100, "AcDbDictionary");
            this.Pair(281, 1);
        }

        private void Layout(string handle, string name, bool model, string record)
        {
            this.Pair(0, "LAYOUT");
            this.Pair(5, handle);
            this.Pair(330, this.hLayoutDictionary);
            this.Pair(100, "AcDbPlotSettings");
            this.Pair(1, string.Empty);
            this.Pair(2, "none_device");
            this.Pair(4, string.Empty);
            this.Pair(6, string.Empty);
            for (int code = 40; code <= 49; code++)
                this.Pair(code, 0.0);
            this.Pair(140, 0.0);
            this.Pair(141, 0.0);
            this.Pair(142, 1.0);
            this.Pair(143, 1.0);
            this.Pair(70, model ? 1024 : 0);
            this.Pair(72, 1);
            this.Pair(73, 0);
            this.Pair(74, 5);
            this.Pair(7, string.Empty);
            this.Pair(75, 16);
            this.Pair(76, 0);
            this.Pair(77, 2);
            this.Pair(78, 300);
            this.Pair(147, 1.0);
            this.Pair(148, 0.0);
            this.Pair(149, 0.0);
            this.Pair(100, "AcDbLayout");
            this.Pair(1, name);
            this.Pair(70, 1);
            this.Pair(71, model ? 0 : 1);
            this.Pair(10, 0.0); this.Pair(20, 0.0);
            this.Pair(11, 420.0); this.Pair(21, 297.0);
            this.Point(12, Vector3.Zero);
            this.Point(14, new Vector3(1e20, 1e20, 1e20));
            this.Point(15, new Vector3(-1e20, -1e20, -1e20));
            this.Pair(146, 0.0);
            this.Point(13, Vector3.Zero);
            this.Point(16, new Vector3(1, 0, 0));
            this.Point(17, new Vector3(0, 1, 0));
            this.Pair(76, 0);
            this.Pair(330, record);
        }

        #endregion

        #region entities

        /// <summary>
        /// Only these entity kinds can be written, and any other kind throws NotSupportedException.
        /// netDxf's writer also handles kinds such as TEXT, POINT, HATCH, DIMENSION, 3DFACE and the
        /// older POLYLINE.
        /// </summary>
        private void Entity(EntityObject entity, string owner)
        {
            if (entity is Line) this.WriteLine((Line)entity, owner);
            else if (entity is Arc) this.WriteArc((Arc)entity, owner);
            else if (entity is Circle) this.WriteCircle((Circle)entity, owner);
            else if (entity is Ellipse) this.WriteEllipse((Ellipse)entity, owner);
            else if (entity is MText) this.WriteMText((MText)entity, owner);
            else if (entity is Image) this.WriteImage((Image)entity, owner);
            else if (entity is Insert) this.WriteInsert((Insert)entity, owner);
            else if (entity is Polyline) this.WritePolyline((Polyline)entity, owner);
            else if (entity is Solid) this.WriteSolid((Solid)entity, owner);
            else if (entity is Spline) this.WriteSpline((Spline)entity, owner);
            else if (entity is AttributeDefinition) this.WriteAttributeDefinition((AttributeDefinition)entity, owner);
            else throw new NotSupportedException("The entity " + entity.GetType().Name + " cannot be written.");
        }

        private string EntityStart(EntityObject entity, string owner)
        {
            string handle = this.NewHandle();
            entity.Handle = handle;
            this.Pair(0, entity.CodeName);
            this.Pair(5, handle);
            this.Pair(330, owner);
            this.Pair(100, "AcDbEntity");
            this.Pair(8, TableName(entity.Layer.Name));
            if (!string.Equals(entity.LineType.Name, "ByLayer", StringComparison.OrdinalIgnoreCase))
                this.Pair(6, TableName(entity.LineType.Name));
            if (entity.Color.Index != 256)
                this.Pair(62, entity.Color.Index);
            if (this.TrueColors && entity.Color.UseTrueColor)
                this.Pair(420, entity.Color.TrueColor);
            if (entity.Lineweight.Value != -1)
                this.Pair(370, entity.Lineweight.Value);
            if (entity.LineTypeScale != 1.0)
                this.Pair(48, entity.LineTypeScale);
            return handle;
        }

        private void Normal(EntityObject entity)
        {
            Vector3 n = entity.Normal;
            if (n.X != 0 || n.Y != 0 || n.Z != 1)
                this.Point(210, n);
        }

        private void EntityEnd(EntityObject entity)
        {
            foreach (XData data in entity.XData.Values)
            {
                if (data == null || data.ApplicationRegistry == null || data.XDataRecord.Count == 0) continue;
                this.Pair(1001, TableName(data.ApplicationRegistry.Name));
                foreach (XDataRecord record in data.XDataRecord)
                {
                    if (record == null || record.Code == 1001) continue;
                    object value = record.Value;
                    if (value is double || value is float)
                        this.Pair(record.Code, Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    else if (value is IFormattable)
                        this.Pair(record.Code, ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture));
                    else
                        this.Pair(record.Code, this.Text(value == null ? string.Empty : value.ToString()));
                }
            }
        }

        private void WriteLine(Line line, string owner)
        {
            this.EntityStart(line, owner);
            this.Pair(100, "AcDbLine");
            if (line.Thickness != 0) this.Pair(39, line.Thickness);
            this.Point(10, line.StartPoint);
            this.Point(11, line.EndPoint);
            this.Normal(line);
            this.EntityEnd(line);
        }

        private void WriteCircle(Circle circle, string owner)
        {
            this.EntityStart(circle, owner);
            this.Pair(100, "AcDbCircle");
            if (circle.Thickness != 0) this.Pair(39, circle.Thickness);
            this.Point(10, circle.Center);
            this.Pair(40, circle.Radius);
            this.Normal(circle);
            this.EntityEnd(circle);
        }

        private void WriteArc(Arc arc, string owner)
        {
            this.EntityStart(arc, owner);
            this.Pair(100, "AcDbCircle");
            if (arc.Thickness != 0) this.Pair(39, arc.Thickness);
            this.Point(10, arc.Center);
            this.Pair(40, arc.Radius);
            this.Normal(arc);
            this.Pair(100, "AcDbArc");
            this.Pair(50, NormalizeDegrees(arc.StartAngle));
            this.Pair(51, NormalizeDegrees(arc.EndAngle));
            this.EntityEnd(arc);
        }

        private void WriteEllipse(Ellipse ellipse, string owner)
        {
            double a = Math.Abs(ellipse.MajorAxis) / 2;
            double b = Math.Abs(ellipse.MinorAxis) / 2;
            double rotation = ellipse.Rotation * Math.PI / 180.0;
            double shift = 0.0;
            double major = a, minor = b;
            if (b > a)
            {
                // The DXF major axis must be the longer one: take the second axis and measure the
                // angles from it.
                rotation += Math.PI / 2;
                shift = Math.PI / 2;
                major = b;
                minor = a;
            }
            if (major <= 0) major = 1e-9;
            double ratio = Math.Max(minor / major, 1e-6);

            this.EntityStart(ellipse, owner);
            this.Pair(100, "AcDbEllipse");
            this.Point(10, ellipse.Center);
            this.Point(11, new Vector3(Snap(major * Math.Cos(rotation), major), Snap(major * Math.Sin(rotation), major), 0.0));
            this.Point(210, ellipse.Normal);
            this.Pair(40, ratio);
            if (ellipse.IsFullEllipse)
            {
                this.Pair(41, 0.0);
                this.Pair(42, 2 * Math.PI);
            }
            else
            {
                this.Pair(41, Parameter(ellipse.StartAngle * Math.PI / 180.0 - shift, major, minor));
                this.Pair(42, Parameter(ellipse.EndAngle * Math.PI / 180.0 - shift, major, minor));
            }
            this.EntityEnd(ellipse);
        }

        // Rounding left by sine and cosine of right angles (1e-15 for 0) becomes 0.
        private static double Snap(double value, double size)
        {
            return Math.Abs(value) < Math.Abs(size) * 1e-12 ? 0.0 : value;
        }

        // The ellipse parameter of the point at polar angle theta from the major axis.
        private static double Parameter(double theta, double major, double minor)
        {
            double t = Math.Atan2(major * Math.Sin(theta), minor * Math.Cos(theta));
            if (t < 0) t += 2 * Math.PI;
            return t;
        }

        private void WriteMText(MText text, string owner)
        {
            this.EntityStart(text, owner);
            this.Pair(100, "AcDbMText");
            this.Point(10, text.Position);
            this.Pair(40, text.Height > 0 ? text.Height : 1.0);
            this.Pair(41, Math.Max(text.RectangleWidth, 0.0));
            this.Pair(71, (int)text.AttachmentPoint);
            this.Pair(72, 1);
            string value = (text.Value ?? string.Empty).Replace("\r\n", "\\P").Replace("\n", "\\P").Replace("\r", "\\P");
            List<string> chunks = this.Chunks(value);
            for (int i = 0; i < chunks.Count - 1; i++)
                this.Pair(3, chunks[i]);
            this.Pair(1, chunks[chunks.Count - 1]);
            this.Pair(7, TableName(text.Style.Name));
            this.Normal(text);
            if (text.Rotation != 0)
            {
                double r = text.Rotation * Math.PI / 180.0;
                this.Point(11, new Vector3(Math.Cos(r), Math.Sin(r), 0.0));
            }
            this.Pair(73, (int)text.LineSpacingStyle);
            this.Pair(44, text.LineSpacingFactor < 0.25 || text.LineSpacingFactor > 4.0 ? 1.0 : text.LineSpacingFactor);
            this.EntityEnd(text);
        }

        private void WriteImage(Image image, string owner)
        {
            ImageDef def = this.imageDefOf[image.Definition];
            int pixelsX = Math.Max(def.Width, 1);
            int pixelsY = Math.Max(def.Height, 1);
            double r = image.Rotation * Math.PI / 180.0;
            double ux = image.Width / pixelsX;
            double vy = image.Height / pixelsY;

            string handle = this.EntityStart(image, owner);
            string reactor = this.NewHandle();
            this.imageReactors.Add(new[] { reactor, handle, def.Handle });
            this.Pair(100, "AcDbRasterImage");
            this.Pair(90, 0);
            this.Point(10, image.Position);
            this.Point(11, new Vector3(ux * Math.Cos(r), ux * Math.Sin(r), 0.0));
            this.Point(12, new Vector3(-vy * Math.Sin(r), vy * Math.Cos(r), 0.0));
            this.Pair(13, (double)pixelsX);
            this.Pair(23, (double)pixelsY);
            this.Pair(340, def.Handle);
            this.Pair(70, 7);
            this.Pair(280, 0);
            // Brightness 50, contrast 50 and fade 0 are fixed here, and the clip boundary is
            // always the full rectangle of the image. netDxf writes the image's own brightness,
            // contrast, fade and clipping boundary.
            this.Pair(281, 50);
            this.Pair(282, 50);
            this.Pair(283, 0);
            this.Pair(360, reactor);
            this.Pair(71, 1);
            this.Pair(91, 2);
            this.Pair(14, -0.5);
            this.Pair(24, -0.5);
            this.Pair(14, pixelsX - 0.5);
            this.Pair(24, pixelsY - 0.5);
            this.EntityEnd(image);
        }

        private void WriteInsert(Insert insert, string owner)
        {
            // Only the block reference itself is written: no ATTRIB entities follow and no SEQEND
            // is written. netDxf writes the insert's attributes after it.
            this.EntityStart(insert, owner);
            this.Pair(100, "AcDbBlockReference");
            this.Pair(2, BlockName(insert.Block.Name));
            this.Point(10, insert.Position);
            Vector3 scale = insert.Scale;
            this.Pair(41, scale.X);
            this.Pair(42, scale.Y);
            this.Pair(43, scale.Z == 0 ? 1.0 : scale.Z);
            if (insert.Rotation != 0) this.Pair(50, insert.Rotation);
            this.Normal(insert);
            this.EntityEnd(insert);
        }

        private void WritePolyline(Polyline polyline, string owner)
        {
            this.EntityStart(polyline, owner);
            this.Pair(100, "AcDbPolyline");
            this.Pair(90, polyline.Vertexes.Count);
            this.Pair(70, polyline.IsClosed ? 1 : 0);
            if (polyline.Elevation != 0) this.Pair(38, polyline.Elevation);
            if (polyline.Thickness != 0) this.Pair(39, polyline.Thickness);
            foreach (PolylineVertex vertex in polyline.Vertexes)
            {
                this.Pair(10, vertex.Location.X);
                this.Pair(20, vertex.Location.Y);
                if (vertex.BeginWidth != 0 || vertex.EndWidth != 0)
                {
                    this.Pair(40, vertex.BeginWidth);
                    this.Pair(41, vertex.EndWidth);
                }
                if (vertex.Bulge != 0) this.Pair(42, vertex.Bulge);
            }
            this.Normal(polyline);
            this.EntityEnd(polyline);
        }

        private void WriteSolid(Solid solid, string owner)
        {
            this.EntityStart(solid, owner);
            this.Pair(100, "AcDbTrace");
            this.Point(10, solid.FirstVertex);
            this.Point(11, solid.SecondVertex);
            this.Point(12, solid.ThirdVertex);
            this.Point(13, solid.FourthVertex);
            if (solid.Thickness != 0) this.Pair(39, solid.Thickness);
            this.Normal(solid);
            this.EntityEnd(solid);
        }

        private void WriteSpline(Spline spline, string owner)
        {
            bool rational = spline.Weights.Count == spline.ControlPoints.Count && spline.Weights.Count > 0;
            int flags = spline.Flags & ~4;
            if (rational) flags |= 4;

            this.EntityStart(spline, owner);
            this.Pair(100, "AcDbSpline");
            this.Point(210, spline.Normal);
            this.Pair(70, flags);
            this.Pair(71, (int)spline.Degree);
            this.Pair(72, spline.Knots.Count);
            this.Pair(73, spline.ControlPoints.Count);
            this.Pair(74, spline.FitPoints.Count);
            this.Pair(42, spline.KnotTolerance);
            this.Pair(43, spline.ControlPointTolerance);
            if (spline.FitPoints.Count > 0) this.Pair(44, spline.FitTolerance);
            if (spline.StartTangent.HasValue) this.Point(12, spline.StartTangent.Value);
            if (spline.EndTangent.HasValue) this.Point(13, spline.EndTangent.Value);
            foreach (double knot in spline.Knots)
                this.Pair(40, knot);
            if (rational)
                foreach (double weight in spline.Weights)
                    this.Pair(41, weight);
            foreach (Vector3 point in spline.ControlPoints)
                this.Point(10, point);
            foreach (Vector3 point in spline.FitPoints)
                this.Point(11, point);
            this.EntityEnd(spline);
        }

        private void WriteAttributeDefinition(AttributeDefinition attribute, string owner)
        {
            this.EntityStart(attribute, owner);
            this.Pair(100, "AcDbText");
            this.Point(10, attribute.Position);
            this.Pair(40, attribute.Height > 0 ? attribute.Height : 1.0);
            this.Pair(1, this.Text(attribute.Value));
            if (attribute.Rotation != 0) this.Pair(50, attribute.Rotation);
            if (attribute.WidthFactor != 1.0 && attribute.WidthFactor > 0) this.Pair(41, attribute.WidthFactor);
            this.Pair(7, TableName(attribute.Style.Name));
            this.Normal(attribute);
            this.Pair(100, "AcDbAttributeDefinition");
            this.Pair(3, this.Text(attribute.Prompt));
            this.Pair(2, TableName(attribute.Tag));
            this.Pair(70, (int)attribute.Flags);
            this.EntityEnd(attribute);
        }

        #endregion

        #region extents

        private sealed class Extents
        {
            public double MinX = double.MaxValue, MinY = double.MaxValue, MaxX = double.MinValue, MaxY = double.MinValue;

            public bool IsEmpty
            {
                get { return this.MinX > this.MaxX; }
            }

            public void Add(double x, double y)
            {
                if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y)) return;
                this.MinX = Math.Min(this.MinX, x);
                this.MinY = Math.Min(this.MinY, y);
                this.MaxX = Math.Max(this.MaxX, x);
                this.MaxY = Math.Max(this.MaxY, y);
            }
        }

        private Extents modelExtents;

        // A rough box around model space (whole circles, text boxes as given, inserts through
        // their blocks); enough to open the view on the drawing.
        private Extents ModelExtents()
        {
            if (this.modelExtents != null) return this.modelExtents;
            Extents extents = new Extents();
            foreach (EntityObject entity in this.document.Entities)
                this.AddExtents(entity, extents, p => p, 0);
            return this.modelExtents = extents;
        }

        private void AddExtents(EntityObject entity, Extents extents, Func<Vector2, Vector2> transform, int depth)
        {
            Action<double, double> add = (x, y) =>
            {
                Vector2 p = transform(new Vector2(x, y));
                extents.Add(p.X, p.Y);
            };

            if (entity is Line)
            {
                Line line = (Line)entity;
                add(line.StartPoint.X, line.StartPoint.Y);
                add(line.EndPoint.X, line.EndPoint.Y);
            }
            else if (entity is Arc)
            {
                Arc arc = (Arc)entity;
                AddBox(add, arc.Center.X, arc.Center.Y, arc.Radius, arc.Radius);
            }
            else if (entity is Circle)
            {
                Circle circle = (Circle)entity;
                AddBox(add, circle.Center.X, circle.Center.Y, circle.Radius, circle.Radius);
            }
            else if (entity is Ellipse)
            {
                Ellipse ellipse = (Ellipse)entity;
                double r = Math.Max(Math.Abs(ellipse.MajorAxis), Math.Abs(ellipse.MinorAxis)) / 2;
                AddBox(add, ellipse.Center.X, ellipse.Center.Y, r, r);
            }
            else if (entity is MText)
            {
                MText text = (MText)entity;
                double w = Math.Max(text.RectangleWidth, text.Height);
                AddBox(add, text.Position.X, text.Position.Y, w, text.Height * 2);
            }
            else if (entity is Image)
            {
                Image image = (Image)entity;
                add(image.Position.X, image.Position.Y);
                add(image.Position.X + image.Width, image.Position.Y + image.Height);
            }
            else if (entity is Polyline)
            {
                foreach (PolylineVertex v in ((Polyline)entity).Vertexes)
                    add(v.Location.X, v.Location.Y);
            }
            else if (entity is Solid)
            {
                Solid solid = (Solid)entity;
                add(solid.FirstVertex.X, solid.FirstVertex.Y);
                add(solid.SecondVertex.X, solid.SecondVertex.Y);
                add(solid.ThirdVertex.X, solid.ThirdVertex.Y);
                add(solid.FourthVertex.X, solid.FourthVertex.Y);
            }
            else if (entity is Spline)
            {
                foreach (Vector3 p in ((Spline)entity).ControlPoints)
                    add(p.X, p.Y);
                foreach (Vector3 p in ((Spline)entity).FitPoints)
                    add(p.X, p.Y);
            }
            else if (entity is Insert && depth < 16)
            {
                Insert insert = (Insert)entity;
                Vector3 basePoint = insert.Block.BasePoint;
                double sx = insert.Scale.X, sy = insert.Scale.Y;
                double r = insert.Rotation * Math.PI / 180.0;
                double cos = Math.Cos(r), sin = Math.Sin(r);
                Vector3 position = insert.Position;
                Func<Vector2, Vector2> inner = p =>
                {
                    double x = (p.X - basePoint.X) * sx;
                    double y = (p.Y - basePoint.Y) * sy;
                    return transform(new Vector2(position.X + x * cos - y * sin, position.Y + x * sin + y * cos));
                };
                foreach (EntityObject child in insert.Block.Entities)
                    this.AddExtents(child, extents, inner, depth + 1);
            }
        }

        private static void AddBox(Action<double, double> add, double cx, double cy, double rx, double ry)
        {
            add(cx - rx, cy - ry);
            add(cx + rx, cy - ry);
            add(cx - rx, cy + ry);
            add(cx + rx, cy + ry);
        }

        #endregion

        #region values

        private void Variable(string name)
        {
            this.Pair(9, name);
        }

        private void Pair(int code, string value)
        {
            this.output.Append(code.ToString(CultureInfo.InvariantCulture).PadLeft(3)).Append(NewLine);
            this.output.Append(value ?? string.Empty).Append(NewLine);
        }

        private void Pair(int code, int value)
        {
            this.Pair(code, value.ToString(CultureInfo.InvariantCulture));
        }

        private void Pair(int code, double value)
        {
            this.Pair(code, Number(value));
        }

        private void Point(int code, Vector3 point)
        {
            this.Pair(code, point.X);
            this.Pair(code + 10, point.Y);
            this.Pair(code + 20, point.Z);
        }

        private static string Number(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value)) return "0.0";
            if (Math.Abs(value) >= 1e15) return value.ToString("0.0##############E+0", CultureInfo.InvariantCulture);
            return value.ToString("0.0##############", CultureInfo.InvariantCulture);
        }

        private static double NormalizeDegrees(double angle)
        {
            double a = angle % 360.0;
            return a < 0 ? a + 360.0 : a;
        }

        /// <summary>
        /// A string value without line breaks or other control characters.
        /// </summary>
        private string Text(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
                sb.Append(c < 32 ? ' ' : c);
            return sb.ToString();
        }

        /// <summary>
        /// Before AutoCAD 2007 the file is ASCII: every other character becomes a \U+XXXX escape
        /// (characters outside the Basic Multilingual Plane, which have none, become '?').
        /// </summary>
        private static string EscapeNonAscii(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length + 64);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c <= 126)
                    sb.Append(c);
                else if (char.IsSurrogate(c))
                {
                    sb.Append('?');
                    if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1])) i++;
                }
                else
                    sb.Append("\\U+").Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        // Text of an MTEXT in pieces of at most 250 bytes as written, the last one for group
        // code 1; a surrogate pair or an escape is never cut.
        private List<string> Chunks(string value)
        {
            List<string> chunks = new List<string>();
            StringBuilder current = new StringBuilder();
            int bytes = 0;
            string text = this.Text(value);
            for (int i = 0; i < text.Length; i++)
            {
                string unit = char.IsHighSurrogate(text[i]) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1])
                    ? text.Substring(i++, 2)
                    : text[i].ToString();
                int size = this.Utf8 ? Encoding.UTF8.GetByteCount(unit) : (unit[0] <= 126 ? 1 : 7);
                if (bytes + size > 250)
                {
                    chunks.Add(current.ToString());
                    current.Clear();
                    bytes = 0;
                }
                current.Append(unit);
                bytes += size;
            }
            chunks.Add(current.ToString());
            return chunks;
        }

        /// <summary>
        /// A table entry name as written: characters DXF names may not hold become '_'.
        /// </summary>
        internal static string TableName(string name)
        {
            if (string.IsNullOrEmpty(name)) return "_";
            StringBuilder sb = new StringBuilder(name.Length);
            foreach (char c in name)
                sb.Append(c < 32 || "<>/\\\":;?*|=`".IndexOf(c) >= 0 ? '_' : c);
            return sb.ToString();
        }

        /// <summary>
        /// A block name as written: like a table name, but a leading '*' (anonymous block) stays.
        /// </summary>
        internal static string BlockName(string name)
        {
            if (!string.IsNullOrEmpty(name) && name[0] == '*')
                return "*" + TableName(name.Substring(1));
            return TableName(name);
        }

        private static string ImageName(string fileName)
        {
            string name = fileName.Replace('\\', '/');
            int slash = name.LastIndexOf('/');
            if (slash >= 0) name = name.Substring(slash + 1);
            int dot = name.LastIndexOf('.');
            if (dot > 0) name = name.Substring(0, dot);
            return name.Length == 0 ? "image" : name;
        }

        #endregion
    }
}
