using System.Linq.Expressions;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    /// <summary>
    /// Defines the properties to show on a pin
    /// </summary>
    public class VisiblePinViewModel : NotifyObject
    {
        private string _Name;
        private bool _Visible;

        /// <summary>
        /// Gets or sets the name of the active pin
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                // Skip assignment and notification when unchanged, so setting the same name raises
                // no redundant PropertyChanged.
                if (_Name == value) return;
                _Name = value;
                OnPropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the pin is visible.
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set
            {
                // Same guard: only a real visibility change notifies listeners.
                if (_Visible == value) return;
                _Visible = value;
                OnPropertyChanged(() => Visible);
            }
        }
    }
}
