using netDxf.Tables;

namespace netDxf.Entities
{
	/// <summary>
	/// Line spacing style.
	/// </summary>
	public enum MTextLineSpacingStyle
	{
		/// <summary>
		/// Taller characters will override text height.
		/// </summary>
		AtLeast = 1,
		/// <summary>
		/// Text height will override taller characters.
		/// </summary>
		Exact
	}
}
