using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Receives information from the sensor regarding the status of various sensor-related messages. 
	/// The messages include error, informational, and some debugging messages.
	/// </summary>
	[Serializable, ComVisible(true), Guid("E3129D54-5DF1-41A2-BF18-8E27BA6F4D31")]
	public enum SolmetorInSightMessageId
	{
		/// <summary>
		/// No message, used by sensor to clear the display or used by the library in place of an undefined message code.
		/// </summary>
		None = 0,

		/// <summary>
		/// Appears when the library exceeded its limit of five open dialogs.
		/// </summary>
		TooManyDialogsError = 1963,

		/// <summary>
		/// Appears when you attempt to edit the job and the job is locked.
		/// </summary>
		LockedJobError = 1966,

		/// <summary>
		/// Appears when you attempt to load a file and the operation is not successful.
		/// </summary>
		FileLoadError = 1967,

		/// <summary>
		/// Appears when there is a syntax error in your expression.
		/// </summary>
		ExpressionSyntaxError = 1969,

		/// <summary>
		/// Appears when your expression is too large.
		/// </summary>
		ExpressionSizeError = 1970,

		/// <summary>
		/// Appears when your expression is too complex.
		/// </summary>
		ExpressionComplexityError = 1971,

		/// <summary>
		/// Appears when a program or process attempts to allocate memory but there is insufficient memory available.
		/// </summary>
		MemoryAllocationError = 1972,

		/// <summary>
		/// Appears when you attempt to enter an expression into a dialog that does not support expressions.
		/// </summary>
		NotAllowedInDialogError  = 1974,

		/// <summary>
		/// Appears when a spreadsheet exceeds the limit for number of cells or the amount of memory permitted by EasyBuilder.
		/// </summary>
		MaxCellsError  = 1975,

		/// <summary>
		/// Appears when you create cross-sheet references in the spreadsheet that are more than 15 levels deep.
		/// </summary>
		MaxReferenceDepthError  = 1976,

		/// <summary>
		/// Appears when you create cross-sheet references in the spreadsheet that are circular beyond the limits of the sensor.
		/// </summary>
		CircularReferenceError  = 1977,

		/// <summary>
		/// Appears when an attempt to delete a file encounters an operational problem. 
		/// For example, the memory card may not be installed properly, there may be network issues, file contention issues, or authorization issues. 
		/// The message text provides a specific ID about the error type.
		/// </summary>
		FileDeleteError = 1978,

		/// <summary>
		/// Appears when an attempt to save a file encounters an operational problem. 
		/// For example, the memory card may not be installed properly, there may be network issues, file contention issues, or authorization issues. 
		/// The message text provides a specific ID about the error type.
		/// </summary>
		FileSaveError = 1979,

		/// <summary>
		/// Appears when an attempt to save memory fails.
		/// </summary>
		SaveMemoryError  = 1980,

		/// <summary>
		/// Indicates the sensor encountered problems upgrading [from the version of software in the .job file to the version currently running on the sensor]. 
		/// While this may not affect the operational ability of the sensor, we recommend that you save the file in the new format to ensure maximum compatibility.
		/// </summary>
		VersionLoadError  = 1981,

		/// <summary>
		/// Appears if you load a job and the language setting you previously had is different from the current setting.
		/// </summary>
		JobLanguageMismatch  = 1982,

		/// <summary>
		/// Appears when you load files created in a previous 3.0 or earlier software release.
		/// </summary>
		JobContentsError  = 1983,

		/// <summary>
		/// Appears when a job load has failed.
		/// </summary>
		JobLoadError  = 1984,

		/// <summary>
		/// Appears when the library attempts to load a locked job.
		/// </summary>
		LockedJobLoadError  = 1985,

		/// <summary>
		/// Indicates that you do not have the Read permission for the requested aspect, for example, when you click a Results cell.
		/// </summary>
		ReadPermissionsError  = 1986,

		/// <summary>
		/// Appears when you attempt to edit a job and the sensor is locked.
		/// </summary>
		LockedJobSaveWarning  = 1987,

		/// <summary>
		/// Appears when you attempt to edit a job and the sensor is locked.
		/// </summary>
		LockedJobSaveWarning2  = 1988,

		/// <summary>
		/// Indicates that you are attempting to change the library selection and the Admin Full permissions needed to do that are not granted.
		/// </summary>
		PermissionDeniedError  = 1989,

		/// <summary>
		/// Appears when the library cannot find a corresponding message for a sensor-generated error code. This error message is followed by that code in the dialog.
		/// </summary>
		MiscError  = 1993,

		/// <summary>
		/// Appears when the sensor does not have enough memory for the requested action.
		/// </summary>
		LowMemoryError  = 1994,

		/// <summary>
		/// Indicates at least one blank row is between two filled rows and that the sensor only imports continuous data.
		/// </summary>
		BlankRowsError = 1995,

		/// <summary>
		/// Appears when the sensor cannot load an expression into a cell.
		/// </summary>
		// value not in the sources: the next free one
		CELL_LOAD_FAILED = 1996,
	}
}
