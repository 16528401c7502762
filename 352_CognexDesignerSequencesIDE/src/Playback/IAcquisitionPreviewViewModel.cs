/*
 * Preview view model with a device icon. Its Acquisition model can only be set, not read back.
 */
using System.ComponentModel;
using System.Runtime.Versioning;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IAcquisitionPreviewViewModel : INotifyPropertyChanged
{
	ImageSource DeviceIcon { get; }

	Acquisition Model { set; }
}
