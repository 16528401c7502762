/*
 * Burst view model that holds its acquisition image view models, its parent frame, the Burst model
 * and a command for deleting an image.
 */
using System.Collections.ObjectModel;
using System.Runtime.Versioning;
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IBurstViewModel
{
	ObservableCollection<IAcquisitionViewModel> Images { get; }

	IFrameViewModel Parent { get; }

	Burst Model { get; }

	ICommand DeleteImageCommand { get; }
}
