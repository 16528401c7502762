/*
 * Acquisition view model exposing its model, parent burst and custom-data view model.
 */
namespace Cognex.Filmstrip
{
    public interface IAcquisitionViewModel
    {
        string ToolTip { get; }

        IAcquisitionCustomDataViewModel CustomDataViewModel { get; }

        Acquisition Model { get; }

        IBurstViewModel Parent { get; }

        void CleanUp();
    }
}
