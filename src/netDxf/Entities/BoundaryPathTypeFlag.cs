using System;
using netDxf.Collections;
using netDxf.Entities;

namespace netDxf.Entities
{
	/// <summary>
	/// Default boundary path flags.
	/// </summary>
	[Flags]
	public enum BoundaryPathTypeFlag
	{
		/// <summary>
		/// Default value.
		/// </summary>
		Default = 0,
		/// <summary>
		/// External.
		/// </summary>
		External = 1,
		/// <summary>
		/// Polyline.
		/// </summary>
		Polyline = 2,
		/// <summary>
		/// Derived.
		/// </summary>
		Derived = 4,
		/// <summary>
		/// Text box.
		/// </summary>
		Textbox = 8,
		/// <summary>
		/// Outermost.
		/// </summary>
		Outermost = 16 
	}
}
