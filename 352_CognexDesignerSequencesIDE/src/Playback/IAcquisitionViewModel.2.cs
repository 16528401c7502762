/*
 * Read-only view of one acquisition: tooltip, custom data view-model, model and owning burst
 * view-model.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    public interface IAcquisitionViewModel
    {
        string ToolTip { get; }
        object CustomDataViewModel { get; }
        Acquisition Model { get; }
        IBurstViewModel Parent { get; }
    }
}
