// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// Base of all drawing entities: the common properties every entity has.
    /// </summary>
    public abstract class EntityObject : DxfObject, ICloneable
    {
        private readonly EntityType type;

        protected AciColor color;
        protected Layer layer;
        protected LineType lineType;
        protected Lineweight lineweight;
        protected double lineTypeScale;
        protected Vector3 normal;
        protected Dictionary<string, XData> xData;

        protected EntityObject(EntityType type, string dxfCode)
            : base(dxfCode)
        {
            this.type = type;
            this.color = AciColor.ByLayer;
            this.layer = Layer.Default;
            this.lineType = LineType.ByLayer;
            this.lineweight = Lineweight.ByLayer;
            this.lineTypeScale = 1.0;
            this.normal = Vector3.UnitZ;
            this.xData = new Dictionary<string, XData>();
        }

        public AciColor Color
        {
            get { return this.color; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.color = value;
            }
        }

        public Layer Layer
        {
            get { return this.layer; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.layer = value;
            }
        }

        public LineType LineType
        {
            get { return this.lineType; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.lineType = value;
            }
        }

        public Lineweight Lineweight
        {
            get { return this.lineweight; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.lineweight = value;
            }
        }

        public double LineTypeScale
        {
            get { return this.lineTypeScale; }
            set
            {
                if (value <= 0) throw new ArgumentOutOfRangeException("value", value, "The line type scale must be greater than zero.");
                this.lineTypeScale = value;
            }
        }

        /// <summary>
        /// Extrusion direction of the entity's plane.
        /// </summary>
        public Vector3 Normal
        {
            get { return this.normal; }
            // Stores the vector as given; netDxf's own setter normalizes it and rejects the zero
            // vector.
            set { this.normal = value; }
        }

        /// <summary>
        /// Extended data by application name.
        /// </summary>
        public Dictionary<string, XData> XData
        {
            get { return this.xData; }
            set { this.xData = value ?? new Dictionary<string, XData>(); }
        }

        public abstract object Clone();

        /// <summary>
        /// Copies the common properties onto a clone.
        /// </summary>
        protected T CopyCommonTo<T>(T entity) where T : EntityObject
        {
            entity.color = this.color;
            entity.layer = this.layer;
            entity.lineType = this.lineType;
            entity.lineweight = this.lineweight;
            entity.lineTypeScale = this.lineTypeScale;
            entity.normal = this.normal;
            // The clone shares this dictionary with the original, whereas netDxf gives each clone
            // its own collection of copied XData.
            entity.xData = this.xData;
            return entity;
        }

        public override string ToString()
        {
            return this.type.ToString();
        }
    }
}
