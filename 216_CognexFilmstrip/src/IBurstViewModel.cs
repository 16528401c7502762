/*
 * Burst view model with observable acquisition children, parent frame view model and burst model.
 */
namespace Cognex.Filmstrip
{
    using System.Collections.ObjectModel;

    public interface IBurstViewModel
    {
        ObservableCollection<IAcquisitionViewModel> Images { get; }

        IFrameViewModel Parent { get; }

        Burst Model { get; }
    }
}
