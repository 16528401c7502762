/*
 * Extends PluginViewModel with a selection flag and a reference to the plugin being updated, so an
 * update candidate can be listed and chosen; both setters raise change notifications.
 */
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.ViewModel
{
    public class UpdateablePluginViewModel: PluginViewModel
    {
        private bool _isSelected;
        private PluginViewModel _parent;

        public UpdateablePluginViewModel(PluginConfig pluginConfig) : base(pluginConfig)
        {
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// PluginUpdateViewModel sets this to the current plugin's view model when it builds its
        /// option list.
        /// </summary>
        public PluginViewModel Parent
        {
            get => _parent;
            set
            {
                _parent = value;
                OnPropertyChanged(nameof(Parent));
            }
        }

        
    }
}
