using System;
using netDxf.Tables;

namespace netDxf.Entities
{
	/// <summary>
	/// Defines a type of polyline smoothing.
	/// </summary>
	public enum PolylineSmoothType
	{
		/// <summary>
		/// No smothing.
		/// </summary>
		NoSmooth = 0,
		/// <summary>
		/// Quadratic b-spline.
		/// </summary>
		Quadratic = 5,
		/// <summary>
		/// Cubic b-spline.
		/// </summary>
		Cubic = 6
	}

	/// <summary>
	/// Bit flags, so values combine; each member takes its own bit.
	/// </summary>
	[Flags]
	internal enum MLineFlags
	{
		Has = 1,
		Closed = 2,
		NoStartCaps = 4,
		NoEndCaps = 8
	}
}
