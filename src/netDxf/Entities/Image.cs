using System;
using System.Drawing;
using netDxf.Collections;
using netDxf.Tables;

namespace netDxf.Entities
{
	/// <summary>
	/// Clipping boundary type.
	/// </summary>
	public enum ImageClippingBoundaryType
	{
		/// <summary>
		/// Rectangular clipping boundary.
		/// </summary>
		Rectangular = 1,
		/// <summary>
		/// Polygonal clipping boundary.
		/// </summary>
		Polygonal = 2,
	}

	/// <summary>
	/// Image display flags.
	/// </summary>
	[Flags]
	public enum ImageDisplayFlags
	{
		/// <summary>
		/// ShowsImage (1).
		/// </summary>
		ShowImage = 1,
		/// <summary>
		/// Show image when not aligned with screen (2).
		/// </summary>
		ShowImageWhenNotAlignedWithScreen = 2,
		/// <summary>
		/// Use clipping boundary (4).
		/// </summary>
		UseClippingBoundary = 4,
		/// <summary>
		/// TransparencyOn (8).
		/// </summary>
		TransparencyOn = 8
	}
}
