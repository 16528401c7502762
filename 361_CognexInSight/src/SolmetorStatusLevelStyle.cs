using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Displayed results can take settings from the results status colors and be displayed
	/// in a OK/NG format.  This enumeration is an optional parameter and can be used in
	/// Some ISolmetorImage and ISolmetorOutput functions.
	/// </summary>
	/// <remarks>
	/// Results values are read from the OutputManager in the case of outputs.  If the any
	/// graphic attempts to ask what color or style to use, from spreadsheet mirroring for the image
	/// and graphics and from color settings for outputs.
	/// </remarks>
	[ComVisible(true), Guid("55F3FCB7-DFEB-4B4B-B9A8-7E5DCD38DE5A")]
	public enum SolmetorStatusLevelStyle
	{
		/// <summary>
		/// Displays results in geometric shapes using the results status value uses the
		/// images uses motif style writing "Pass" or "Fail" in color and the other styles
		/// not in color.
		/// </summary>
		Geometric,
		/// <summary>
		/// Displays results in the first language spelling "OK" for pass or "NG" for fail
		/// or for "Warning" just spells the two letters "NG".
		/// </summary>
		OKorNG,
		/// <summary>
		/// Displays results as check marks in different kind of geometric shapes when 
		/// motif styling.
		/// </summary>
		Check,
	}
}
