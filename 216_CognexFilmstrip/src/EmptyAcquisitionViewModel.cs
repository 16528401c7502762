/*
 * Placeholder cell shown while a burst has no images: empty tooltip, no model or custom-data view
 * model, and a CleanUp that does nothing.
 */
namespace Cognex.Filmstrip
{
    internal class EmptyAcquisitionViewModel : IAcquisitionViewModel
    {
        public string ToolTip { get; } = string.Empty;

        public EmptyAcquisitionViewModel(BurstViewModel parent)
        {
            Parent = parent;
        }

        public IAcquisitionCustomDataViewModel CustomDataViewModel { get; }
        public Acquisition Model { get; }
        public IBurstViewModel Parent { get; }
        public void CleanUp() { }
    }
}
