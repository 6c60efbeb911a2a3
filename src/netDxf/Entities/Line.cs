using netDxf.Tables;

namespace netDxf.Entities
{
    /// <summary>
    /// Represents a <see cref="Line">line</see> entity.
    /// </summary>
    public class Line :
        EntityObject
    {
        #region private fields

        //Line
        private Vector3 start;
        private Vector3 end;
        private double thickness;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the Line class.
        /// </summary>
        public Line()
            : this(Vector3.Zero, Vector3.Zero)
        {
        }
        /// <summary>
        /// Initializes a new instance of the Line class.
        /// </summary>
        /// <param name="startPoint">Line <see cref="Vector2">start point</see>.</param>
        /// <param name="endPoint">Line <see cref="Vector2">end point</see>.</param>
        public Line(Vector2 startPoint, Vector2 endPoint)
            : this(new Vector3(startPoint.X, startPoint.Y, 0.0), new Vector3(endPoint.X, endPoint.Y, 0.0))
        {
        }

        /// <summary>
        /// Initializes a new instance of the Line class.
        /// </summary>
        /// <param name="startPoint">Line <see cref="Vector2">start point</see>.</param>
        /// <param name="endPoint">Line <see cref="Vector2">end point</see>.</param>
        /// <param name="layerName">The name of the <see cref="Layer">layer</see> it belongs to.</param>
        public Line(Vector2 startPoint, Vector2 endPoint, string layerName)
            : this(new Vector3(startPoint.X, startPoint.Y, 0.0), new Vector3(endPoint.X, endPoint.Y, 0.0))
        {
            // Creates a new Layer object by name instead of reusing an existing one from a
            // document.
            this.Layer = new Layer(layerName);
        }

        /// <summary>
        /// Initializes a new instance of the Line class.
        /// </summary>
        /// <param name="x1">x coordinate of the start point.</param>
        /// <param name="y1">y coordinate of the start point.</param>
        /// <param name="x2">x coordinate of the end point.</param>
        /// <param name="y2">y coordinate of the end point.</param>
        /// <param name="layerName">The name of the <see cref="Layer">layer</see> it belongs to.</param>
        public Line(double x1, double y1, double x2, double y2, string layerName = "0")
            : this(new Vector3(x1, y1, 0.0), new Vector3(x2, y2, 0.0))
        {
            this.StartPoint = new Vector3(x1, y1, 0.0);
            this.EndPoint = new Vector3(x2, y2, 0.0);
            this.Layer = new Layer(layerName);
        }

        /// <summary>
        /// Initializes a new instance of the Line class.
        /// </summary>
        /// <param name="startPoint">Line <see cref="Vector3">start point</see>.</param>
        /// <param name="endPoint">Line <see cref="Vector3">end point</see>.</param>
        public Line(Vector3 startPoint, Vector3 endPoint)
            : base(EntityType.Line, DxfObjectCode.Line)
        {
            this.start = startPoint;
            this.end = endPoint;
            this.thickness = 0.0;
        }
        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets line <see cref="Vector3">start point</see>.
        /// </summary>
        public Vector3 StartPoint
        {
            get { return start; }
            set { start = value; }
        }

        /// <summary>
        /// Gets or sets line <see cref="Vector3">end point</see>.
        /// </summary>
        public Vector3 EndPoint
        {
            get { return end; }
            set { end = value; }
        }

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        #endregion

        #region overrides
        /// <summary>
        /// Creates a new Line that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Line that is a copy of this instance.</returns>
        public override object Clone()
        {
            Line entity = new Line
            {
                Color = this.color,
                Layer = this.layer,
                LineType = this.lineType,
                Lineweight = this.lineweight,
                LineTypeScale = this.lineTypeScale,
                Normal = this.normal,
                XData = this.xData,

                StartPoint = this.start,
                EndPoint = this.end,
                Thickness = this.thickness
            };

            return entity;
        }
        #endregion
    }
}
