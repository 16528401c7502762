/*
 * Holds one indexed element's display label and a visibility flag that a view can bind to, raising
 * a change notification when the flag actually changes.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Windows.ViewModel
{
    using Cognex.Designer.Core.ObjectModel;

    public class PinVisibilityViewModel : NotifyObject
    {
        internal const string PIN_NAME = "Element {0}";
        private readonly int index;

        private readonly string pinName;

        private bool isVisible;

        public PinVisibilityViewModel(int index, bool isVisible)
        {
            this.index = index;
            this.isVisible = isVisible;
            // The label is fixed at construction; index 3 gives "Element 3".
            this.pinName = string.Format(PIN_NAME, index);
        }

        public string PinName => this.pinName;

        public bool IsVisible
        {
            get => this.isVisible;
            set
            {
                // Assigning the current value again raises no notification.
                if (this.isVisible != value)
                {
                    this.isVisible = value;
                    this.OnPropertyChanged(() => this.IsVisible);
                }
            }
        }

        public int Index => this.index;
    }
}
