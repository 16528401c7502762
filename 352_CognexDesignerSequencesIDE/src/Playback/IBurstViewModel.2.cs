/*
 * Burst view: observable acquisition view-models, the owning frame view-model, the burst model and
 * a delete-image command.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    public interface IBurstViewModel
    {
        ObservableCollection<IAcquisitionViewModel> Images { get; }
        IFrameViewModel Parent { get; }
        Burst Model { get; }
        ICommand DeleteImageCommand { get; }
    }
}
