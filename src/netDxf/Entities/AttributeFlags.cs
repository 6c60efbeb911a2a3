using System;
using netDxf.Tables;

namespace netDxf.Entities
{
	/// <summary>
	/// Attribute definition flags.
	/// </summary>
	[Flags]
	public enum AttributeFlags
	{
		/// <summary>
		/// Visible (0).
		/// </summary>
		Visible = 0,
		/// <summary>
		/// Invisible (1).
		/// </summary>
		Hidden = 1,
		/// <summary>
		/// Constant (2).
		/// </summary>
		Constant = 2,
		/// <summary>
		/// Verification (4).
		/// </summary>
		Verify = 4,
		/// <summary>
		/// Preset (8).
		/// </summary>
		Predefined = 8
	}
}
