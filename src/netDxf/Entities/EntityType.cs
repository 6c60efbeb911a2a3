using System;
using System.Drawing;
using netDxf.Tables;

namespace netDxf.Entities
{
	/// <summary>
	/// Represents the type of a dxf entity.
	/// </summary>
	public enum EntityType
	{
		/// <summary>
		/// Line (<see cref="Line">Line</see>).
		/// </summary>
		Line,
		/// <summary>
		/// Polyline (<see cref="Polyline">Polyline</see>).
		/// </summary>
		Polyline,
		/// <summary>
		/// Lightweight polyline (<see cref="LwPolyline">LwPolyline</see>).
		/// </summary>
		LightWeightPolyline,
		/// <summary>
		/// Polyface mesh (<see cref="PolyfaceMesh">PolyfaceMesh</see>).
		/// </summary>
		PolyfaceMesh,
		/// <summary>
		/// Circle (<see cref="Circle">Circle</see>).
		/// </summary>
		Circle,
		/// <summary>
		/// Ellipse (<see cref="Ellipse">Ellipse</see>).
		/// </summary>
		Ellipse,
		/// <summary>
		/// Point (<see cref="Point">Point</see>).
		/// </summary>
		Point,
		/// <summary>
		/// Arc (<see cref="Arc">Arc</see>).
		/// </summary>
		Arc,
		/// <summary>
		/// Text (<see cref="Text">Text</see>).
		/// </summary>
		Text,
		/// <summary>
		/// Multiline text (<see cref="MText">MText</see>).
		/// </summary>
		MText,
		/// <summary>
		/// Line of multiple parallel lines (<see cref="MLine">MLine</see>).
		/// </summary>
		MLine,
		/// <summary>
		/// Face with 3 or 4 sides (<see cref="Face3d">Face3d</see>).
		/// </summary>
		Face3D,
		/// <summary>
		/// Filled Solid (<see cref="Solid">Solid</see>).
		/// </summary>
		Solid,
		/// <summary>
		/// Spline (<see cref="Spline">Spline</see>).
		/// </summary>
		Spline,
		/// <summary>
		/// Block reference (<see cref="Insert">Insert</see>).
		/// </summary>
		Insert, 
		/// <summary>
		/// Hatch Pattern (<see cref="Hatch">Hatch</see>).
		/// </summary>
		Hatch,
		/// <summary>
		/// Attribute (<see cref="Attribute">Attribute</see>).
		/// </summary>
		Attribute,
		/// <summary>
		/// Attribute definition (<see cref="AttributeDefinition">AttributeDefinition</see>).
		/// </summary>
		AttributeDefinition,
		/// <summary>
		/// Measurements in different flavours (<see cref="Dimension">Dimension</see>).
		/// </summary>
		Dimension,
		/// <summary>
		/// Raster image (<see cref="Image">Image</see>).
		/// </summary>
		Image,
		/// <summary>
		/// Ray (<see cref="Ray">Ray</see>).
		/// </summary>
		Ray,
		/// <summary>
		/// Infinite line (<see cref="XLine">XLine</see>).
		/// </summary>
		XLine,
	}
}
