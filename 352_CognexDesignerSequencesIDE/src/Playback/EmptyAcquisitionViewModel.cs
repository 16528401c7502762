/*
 * Gives a burst an acquisition view model with no content. It keeps its parent and an empty
 * tooltip, while the model and custom data view model are never assigned and stay null.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal class EmptyAcquisitionViewModel : IAcquisitionViewModel
    {
        public EmptyAcquisitionViewModel(BurstViewModel parent)
        {
            // The tooltip is set to an empty string rather than null, so bindings to ToolTip get a
            // real string.
            this.toolTip = string.Empty;
            this.parent = parent;
        }

        private readonly string toolTip;

        public string ToolTip
        {
            get { return toolTip; }
        }

        private readonly object customDataViewModel;

        public object CustomDataViewModel
        {
            get { return customDataViewModel; }
        }

        private readonly Acquisition model;

        public Acquisition Model
        {
            get { return model; }
        }

        private readonly IBurstViewModel parent;

        public IBurstViewModel Parent
        {
            get { return parent; }
        }
    }
}
