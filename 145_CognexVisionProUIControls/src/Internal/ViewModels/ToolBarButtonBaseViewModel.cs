/*
 * Holds the icon path, tooltip and visibility shared by toolbar buttons. Each setter stores its
 * value and raises a change notification through SetBackingField.
 */
using System.Windows;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class ToolBarButtonBaseViewModel : ToolBarItemBaseViewModel
    {
        private string _iconPath;

        public string IconPath
        {
            get => _iconPath;
            set { SetBackingField(ref _iconPath, value, nameof(IconPath)); }
        }

        private string _toolTip;
        public string ToolTip
        {
            get => _toolTip;
            set { SetBackingField(ref _toolTip, value, nameof(ToolTip)); }
        }

        private Visibility _visibility;
        public Visibility Visibility
        {
            get => _visibility;
            set { SetBackingField(ref _visibility, value, nameof(Visibility)); OnPropertyChanged(nameof(Visibility)); }
        }
    }
}
