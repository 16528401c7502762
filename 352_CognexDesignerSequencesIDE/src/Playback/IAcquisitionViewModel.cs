/*
 * Read-only view of one Acquisition with a tooltip, a custom data view model and its parent burst.
 */
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IAcquisitionViewModel
{
	string ToolTip { get; }

	object CustomDataViewModel { get; }

	Acquisition Model { get; }

	IBurstViewModel Parent { get; }
}
