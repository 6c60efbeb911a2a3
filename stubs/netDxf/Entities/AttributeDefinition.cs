// Stands in for the netDxf library: written for this project from what its callers
// (src/MyCommonTools/MyDXF.cs and the netDxf files kept in src/netDxf) use.
using System;
using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// An attribute definition of a block (ATTDEF): a tagged text whose value each insert of the
    /// block may set.
    /// </summary>
    public class AttributeDefinition : EntityObject
    {
        private TextStyle style;

        public AttributeDefinition(string tag)
            : base(EntityType.AttributeDefinition, DxfObjectCode.AttributeDefinition)
        {
            if (string.IsNullOrEmpty(tag)) throw new ArgumentNullException("tag");
            this.Tag = tag;
            this.Prompt = string.Empty;
            this.Value = string.Empty;
            this.Height = 1.0;
            this.WidthFactor = 1.0;
            this.style = TextStyle.Default;
        }

        public string Tag { get; private set; }

        public string Prompt { get; set; }

        /// <summary>
        /// Default value.
        /// </summary>
        public string Value { get; set; }

        public AttributeFlags Flags { get; set; }

        /// <summary>
        /// Left end of the text's base line.
        /// </summary>
        public Vector3 Position { get; set; }

        public double Height { get; set; }

        public double WidthFactor { get; set; }

        public double Rotation { get; set; }

        public TextStyle Style
        {
            get { return this.style; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                this.style = value;
            }
        }

        public override object Clone()
        {
            AttributeDefinition entity = this.CopyCommonTo(new AttributeDefinition(this.Tag));
            entity.Prompt = this.Prompt;
            entity.Value = this.Value;
            entity.Flags = this.Flags;
            entity.Position = this.Position;
            entity.Height = this.Height;
            entity.WidthFactor = this.WidthFactor;
            entity.Rotation = this.Rotation;
            entity.style = this.style;
            return entity;
        }
    }
}
