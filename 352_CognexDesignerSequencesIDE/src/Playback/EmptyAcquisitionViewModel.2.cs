/*
 * A placeholder image view model that a burst shows while it has no images. Only Parent and an
 * empty tooltip are set, while Model and CustomDataViewModel are never assigned and so stay null.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    internal class EmptyAcquisitionViewModel : IAcquisitionViewModel
    {
         readonly string _toolTip;
         readonly object _customDataViewModel;
         readonly Acquisition _model;
         readonly IBurstViewModel _parent;

        public string ToolTip { get { return _toolTip; } }
        public object CustomDataViewModel { get { return _customDataViewModel; } }
        public Acquisition Model { get { return _model; } }
        public IBurstViewModel Parent { get { return _parent; } }

        public EmptyAcquisitionViewModel(BurstViewModel parent)
        {
            _toolTip = string.Empty;
            _parent = parent;
        }
    }
}
