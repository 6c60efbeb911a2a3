// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using netDxf.Collections;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf
{
    /// <summary>
    /// A drawing: its tables, blocks and model space entities; saved to and loaded from ASCII DXF
    /// files.
    /// </summary>
    public class DxfDocument
    {
        private readonly HeaderVariables drawingVariables;
        private readonly LineTypes lineTypes;
        private readonly Layers layers;
        private readonly TextStyles textStyles;
        private readonly DimensionStyles dimensionStyles;
        private readonly BlockRecords blocks;

        // Model space entities in the order they were added, and every entity the document
        // keeps references for (model space and block entities).
        private readonly List<EntityObject> entities = new List<EntityObject>();
        private readonly HashSet<EntityObject> registered = new HashSet<EntityObject>();

        public DxfDocument()
        {
            this.drawingVariables = new HeaderVariables();
            this.NumHandles = 1;

            this.lineTypes = new LineTypes(this);
            this.lineTypes.Add(LineType.ByLayer);
            this.lineTypes.Add(LineType.ByBlock);
            this.lineTypes.Add(LineType.Continuous);

            this.layers = new Layers(this);
            this.layers.Add(Layer.Default);

            this.textStyles = new TextStyles(this);
            this.textStyles.Add(TextStyle.Default);

            this.dimensionStyles = new DimensionStyles(this);
            this.dimensionStyles.Add(DimensionStyle.Default);

            this.blocks = new BlockRecords(this);
        }

        public HeaderVariables DrawingVariables
        {
            get { return this.drawingVariables; }
        }

        /// <summary>
        /// The next free handle number.
        /// </summary>
        internal int NumHandles { get; set; }

        public Layers Layers
        {
            get { return this.layers; }
        }

        public LineTypes LineTypes
        {
            get { return this.lineTypes; }
        }

        public TextStyles TextStyles
        {
            get { return this.textStyles; }
        }

        public DimensionStyles DimensionStyles
        {
            get { return this.dimensionStyles; }
        }

        public BlockRecords Blocks
        {
            get { return this.blocks; }
        }

        /// <summary>
        /// All model space entities, in the order they were added (and are written).
        /// </summary>
        public ReadOnlyCollection<EntityObject> Entities
        {
            get { return this.entities.AsReadOnly(); }
        }

        public ReadOnlyCollection<Line> Lines
        {
            get { return this.Of<Line>(); }
        }

        public ReadOnlyCollection<Arc> Arcs
        {
            get { return this.Of<Arc>(); }
        }

        public ReadOnlyCollection<Circle> Circles
        {
            get { return this.Of<Circle>(); }
        }

        public ReadOnlyCollection<MText> MTexts
        {
            get { return this.Of<MText>(); }
        }

        public ReadOnlyCollection<Insert> Inserts
        {
            get { return this.Of<Insert>(); }
        }

        public ReadOnlyCollection<Polyline> Polylines
        {
            get { return this.Of<Polyline>(); }
        }

        public ReadOnlyCollection<Solid> Solids
        {
            get { return this.Of<Solid>(); }
        }

        public ReadOnlyCollection<Spline> Splines
        {
            get { return this.Of<Spline>(); }
        }

        /// <summary>
        /// Always empty: dimensions are neither loaded nor made by this library.
        /// </summary>
        public ReadOnlyCollection<Dimension> Dimensions
        {
            get { return this.Of<Dimension>(); }
        }

        /// <summary>
        /// Always empty: multilines are neither loaded nor made by this library.
        /// </summary>
        public ReadOnlyCollection<MLine> MLines
        {
            get { return this.Of<MLine>(); }
        }

        /// <summary>
        /// Adds an entity to model space. Its layer, line type, text style and block are replaced
        /// by the document's entries of the same name, added first when missing.
        /// </summary>
        /// <returns>False when the entity is already in the document.</returns>
        public bool AddEntity(EntityObject entity)
        {
            return this.AddEntity(entity, false);
        }

        /// <param name="entity">The entity.</param>
        /// <param name="isBlockEntity">True for an entity of a block definition: it is given a
        /// handle and its table entries are registered, but it is not put in model space.</param>
        internal bool AddEntity(EntityObject entity, bool isBlockEntity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            if (!this.registered.Add(entity)) return false;

            this.NumHandles = entity.AsignHandle(this.NumHandles);

            entity.Layer = this.layers.Add(entity.Layer);
            this.layers.References[entity.Layer.Name].Add(entity);
            entity.LineType = this.lineTypes.Add(entity.LineType);
            this.lineTypes.References[entity.LineType.Name].Add(entity);

            MText text = entity as MText;
            if (text != null)
            {
                text.Style = this.textStyles.Add(text.Style);
                this.textStyles.References[text.Style.Name].Add(text);
            }

            AttributeDefinition attribute = entity as AttributeDefinition;
            if (attribute != null)
            {
                attribute.Style = this.textStyles.Add(attribute.Style);
                this.textStyles.References[attribute.Style.Name].Add(attribute);
            }

            Insert insert = entity as Insert;
            if (insert != null)
            {
                insert.Block = this.blocks.Add(insert.Block);
                this.blocks.References[insert.Block.Name].Add(insert);
            }

            if (!isBlockEntity)
                this.entities.Add(entity);
            return true;
        }

        /// <param name="entity">The entity.</param>
        /// <param name="isBlockEntity">True for an entity of a block definition.</param>
        internal bool RemoveEntity(EntityObject entity, bool isBlockEntity)
        {
            if (entity == null || !this.registered.Remove(entity)) return false;

            RemoveReference(this.layers.References, entity.Layer.Name, entity);
            RemoveReference(this.lineTypes.References, entity.LineType.Name, entity);

            MText text = entity as MText;
            if (text != null)
                RemoveReference(this.textStyles.References, text.Style.Name, text);

            AttributeDefinition attribute = entity as AttributeDefinition;
            if (attribute != null)
                RemoveReference(this.textStyles.References, attribute.Style.Name, attribute);

            Insert insert = entity as Insert;
            if (insert != null)
                RemoveReference(this.blocks.References, insert.Block.Name, insert);

            if (!isBlockEntity)
                this.entities.Remove(entity);
            return true;
        }

        /// <summary>
        /// Writes the document as an ASCII DXF file of the version in
        /// <see cref="HeaderVariables.AcadVer"/>.
        /// </summary>
        /// <returns>False when the file cannot be written (in use, no access, no folder).</returns>
        public bool Save(string file)
        {
            if (string.IsNullOrEmpty(file)) throw new ArgumentNullException("file");
            byte[] data = DxfWriter.Write(this);
            try
            {
                File.WriteAllBytes(file, data);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads an ASCII DXF file (AutoCAD 2000 or later; R12 files without handles read too):
        /// line types, layers, text styles, blocks and the model space entities LINE, ARC, CIRCLE,
        /// MTEXT, LWPOLYLINE, flat POLYLINE, SOLID, SPLINE and INSERT (with the same kinds inside
        /// blocks). Other entities (TEXT, HATCH, DIMENSION, MLINE, IMAGE, ELLIPSE, 3D polylines and
        /// meshes, ...) and paper space are skipped.
        /// </summary>
        public static DxfDocument Load(string file)
        {
            if (string.IsNullOrEmpty(file)) throw new ArgumentNullException("file");
            return DxfReader.Read(File.ReadAllBytes(file));
        }

        private ReadOnlyCollection<T> Of<T>() where T : EntityObject
        {
            return this.entities.OfType<T>().ToList().AsReadOnly();
        }

        private static void RemoveReference(IReadOnlyDictionary<string, List<DxfObject>> references, string name, DxfObject item)
        {
            List<DxfObject> users;
            if (references.TryGetValue(name, out users))
                users.Remove(item);
        }
    }
}
