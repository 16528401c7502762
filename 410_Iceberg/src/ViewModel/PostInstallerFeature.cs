/*
 * Bindable check item for one post-install feature; only IsSelected raises change notifications.
 */
using System.ComponentModel;

namespace Iceberg.ViewModel
{
    public class PostInstallerFeature : NotifyObject
    {
        private bool _isSelected;

        public string Name { get; set; }
        public string DisplayName { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => Set(ref _isSelected, value);
        }
    }
}
