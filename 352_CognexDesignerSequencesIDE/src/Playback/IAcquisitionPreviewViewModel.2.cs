/*
 * Preview view-model exposing a device icon; its acquisition model can be set but not read.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    public interface IAcquisitionPreviewViewModel : INotifyPropertyChanged
    {
        ImageSource DeviceIcon { get; }
        Acquisition Model { set; }
    }
}
