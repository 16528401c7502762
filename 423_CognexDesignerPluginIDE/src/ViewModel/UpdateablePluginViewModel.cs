/*
 * Adds a selection flag and a link to another plugin view model, each raising a change
 * notification on every set, even when the value is unchanged; the config goes straight to the
 * base constructor.
 */
namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    public class UpdateablePluginViewModel : PluginViewModel
    {
        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        private PluginViewModel _parent;
        public PluginViewModel Parent
        {
            get => _parent;
            set
            {
                _parent = value;
                OnPropertyChanged(nameof(Parent));
            }
        }

        public UpdateablePluginViewModel(PluginConfig pluginConfig) : base(pluginConfig)
        {
        }
    }
}
