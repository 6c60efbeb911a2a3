using System;
using netDxf.Entities;

namespace netDxf.Entities
{
	/// <summary>
	/// Boundary path edges visibilities.
	/// </summary>
	[Flags]
	public enum EdgeFlags
	{
		/// <summary>
		/// Default visibility.
		/// </summary>
		Visibles = 0,
		/// <summary>
		/// First edge.
		/// </summary>
		First = 1,
		/// <summary>
		/// Second edge.
		/// </summary>
		Second = 2,
		/// <summary>
		/// Third edge.
		/// </summary>
		Third = 4,
		/// <summary>
		/// Fourth edge.
		/// </summary>
		Fourth = 8
	}
}
