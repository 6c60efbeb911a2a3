using netDxf.Collections;
using netDxf.Tables;

namespace netDxf.Entities
{
	/// <summary>
	/// Dimension types.
	/// </summary>
	public enum DimensionType
	{
		/// <summary>
		/// Horizontal or vertical dimension.
		/// </summary>
		Linear,
		/// <summary>
		/// Rotated dimension.
		/// </summary>
		Aligned,
		/// <summary>
		/// Angular dimension or 4-point angular dimension in DXF code 3.
		/// </summary>
		Angular,
		/// <summary>
		/// Diametric dimension.
		/// </summary>
		Diameter,
		/// <summary>
		/// Radial dimension.
		/// </summary>
		Radius,
		/// <summary>
		/// Angular dimension.
		/// </summary>
		Angular3Point,
		/// <summary>
		/// Ordinate x or y dimension.
		/// </summary>
		Ordinate
	}

	/// <summary>
	/// Ordinate dimension axis.
	/// </summary>
	public enum OrdinateDimensionAxis
	{
		/// <summary>
		/// X axis (horizontal direction).
		/// </summary>
		X, 
		/// <summary>
		/// Y axis (vertical direction).
		/// </summary>
		Y
	}
}
