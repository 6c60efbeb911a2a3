using netDxf.Collections;
using netDxf.Tables;

namespace netDxf.Entities
{
	/// <summary>
	/// Represents the type of justification of a multiline.
	/// </summary>
	public enum MLineJustification
	{
		/// <summary>
		/// Multiline is top justified (default).
		/// </summary>
		Top,
		/// <summary>
		/// Multiline is zero justified (use <see cref="MLine.Scale">scale</see> to make it top or bottom justified in the int drawing direction). 
		/// </summary>
		Zero,
		/// <summary>
		/// Multiline is bottom justified.
		/// </summary>
		Bottom
	}
}
