using Cognex.Designer.Core.ObjectModel;
using System;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    public class PinVisibilityViewModel : NotifyObject
    {
        #region Constants

        /// <summary>
        /// Formatting for name of each PIN visibility option
        /// </summary>
        internal const string PIN_NAME = "Element {0}";
        #endregion

        public PinVisibilityViewModel(int index, bool isVisible)
        {
            Index = index;
            IsVisible = isVisible;
            // The name is built once from the index. Index has no setter, so the two cannot drift
            // apart.
            PinName = string.Format(Constants.VISIONPROEXTENSION_VISIONPROIDE_VISIONPROINSPECTION_PIN_NAME, index);
        }

        #region Properties

        /// <summary>
        /// The index number of the PIN option
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// Whether the PIN option is visible
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // The guard means assigning the current value raises no notification.
                if (_isVisible != value)
                {
                    _isVisible = value;
                    OnPropertyChanged(() => IsVisible);
                }
            }
        }
        private bool _isVisible;

        public  string PinName { get; private set; }
        #endregion
    }
}
