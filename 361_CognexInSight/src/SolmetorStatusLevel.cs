using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Common status levels related to sensor inspection results.  The status values are similar 
	/// to the status levels in User Defined Status (in EasyBuilder code) and related to 
	/// Result outputs in MivaNix Software (SOLMETOR).
	/// </summary>
	/// <remarks>
	/// Many control displays take the constants into account when displaying status indicators.
	/// Displays could be from EasyBuilder, Spreadsheet Display controls, spreadsheet mirroring 
	/// done in the library or ISolmetorInSight control.
	/// </remarks>
	[Serializable, Guid("79A40319-F57A-4A7E-8D15-0DDE8E078A01")]
	public enum SolmetorStatusLevel
	{
		/// <summary>
		/// Reserved for use before inspection has run.  In the past some products
		/// reported the string "Undefined" for this case.
		/// </summary>
		None,
		/// <summary>
		/// Indicates a passing result status.  
		/// </summary>
		Pass = 1,
		/// <summary>
		/// Indicates a failing result status.
		/// </summary>
		Fail = 2,
		/// <summary>
		/// Indicates the result includes a warning.
		/// </summary>
		/// <remarks>
		/// Do not use this value if UserDefined type indicates UserDefined(1).
		/// In those cases use UserDefined as well as Warning.
		/// </remarks>
		Warn,
		/// <summary>
		/// Indicates a result that is missing (a tool that found nothing).
		/// </summary>
		// value not in the sources: the next free one
		Missing = 4,
		/// <summary>
		/// Indicates a geometry error in the result.
		/// </summary>
		// value not in the sources: the next free one
		GeoError = 5,
	}
}
