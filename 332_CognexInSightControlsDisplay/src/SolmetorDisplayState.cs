using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display
{
	/// <summary>
	/// Exposed to COM. The values are numbered by position, so inserting a member shifts every
	/// later number.
	/// </summary>
	[ComVisible(true)]
    [Guid("80B84FA1-82B5-4D4B-8C30-17CC5050387C")]
	public enum SolmetorDisplayState
	{
		Normal,
		Connecting,
		EditingCellExpression,
		EditingCellValue,
		EditingGraphics,
		EditingReferenceRanges,
        Waiting,
        Dialog,
        DialogEditingReferenceRanges,
        DialogOpenedByPeer,
        Wizard,
        // value not in the sources: the next free one
        ReadOnly,
	}
}
