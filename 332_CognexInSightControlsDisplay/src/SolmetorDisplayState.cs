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
        // Names of the EZ-Builder view (140) for the same states.
        Default = Normal, Idle = Normal, Interactive = Normal, FullyInteractive = Normal,
        Edit = EditingGraphics, Editing = EditingGraphics, EditImage = EditingGraphics, EditInternal = EditingGraphics,
        ShowingDialog = Dialog, Open = Dialog, Pending = Waiting, HoldForDecode = Waiting,
        // Live..ImagePaused (140, 388): values not in the sources: the next free ones
        Live = 12, Online = 13, OnLine = Online, Offline = 14, EditingOnline = 15, Playing = 16, Simulation = 17,
        Custom = 18, EasyBuilder = 19, Image = 20, ImagePaused = 21,
	}
}
