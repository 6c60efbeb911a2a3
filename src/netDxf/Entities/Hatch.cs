using System.Linq;
using netDxf.Collections;
using netDxf.Entities;
using netDxf.Tables;

namespace netDxf.Entities
{
	/// <summary>
	/// Defines the fill type of the hatch.
	/// </summary>
	public enum FillType
	{
		/// <summary>
		/// The hatch boundaries are filled with a using a pattern fill (default).
		/// </summary>
		PatternFill,
		/// <summary>
		/// The hatch boundaries are filled with a solid color.
		/// </summary>
		SolidFill
	}

	/// <summary>
	/// Defines the hatching result when dealing with nested areas.
	/// </summary>
	public enum HatchStyle
	{
		/// <summary>
		/// Hatching will proceed from each boundary to the next (default).
		/// </summary>
		Normal,
		/// <summary>
		/// Hatching will proceed from the outermost boundary in and leave the next nested boundary unhatched and continue with the next deepest.
		/// </summary>
		Outer,
		/// <summary>
		/// Only process the outermost loop.
		/// </summary>
		Ignore
	}

	/// <summary>
	/// Hatch pattern types.
	/// </summary>
	public enum HatchType
	{
		/// <summary>
		/// Hatch pattern defined by a set of lines. 
		/// </summary>
		UserDefined,
		/// <summary>
		/// Hatch pattern built-in in the DXF (may be defined by a set of lines). 
		/// </summary>
		Predefined,
		/// <summary>
		/// User-defined hatch pattern is similar to predefined, but defined by a single line family which essentially produce the same effect as a predefined pattern.
		/// </summary>
		Custom
	}
}
