/*
 * Binds a toggle button's checked state to a named property of a parent object through reflection.
 * IsChecked reads and writes that property. The parent's PropertyChanged for the same name
 * re-raises IsChecked, so the button follows changes made elsewhere.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class ToolBarToggleButtonViewModel : ToolBarButtonBaseViewModel
    {
        private readonly INotifyPropertyChanged _parent;
        private readonly PropertyInfo _propertyInfo;

        public ToolBarToggleButtonViewModel(INotifyPropertyChanged parent,
            string propertyName)
        {
            _parent = parent;
            // propertyName must name a public property of the parent's runtime type; otherwise
            // GetProperty returns null and every later use of it throws.
            _propertyInfo = _parent.GetType().GetProperty(propertyName);
            _parent.PropertyChanged += Parent_PropertyChanged;
        }

        public ToolBarToggleButtonViewModel(INotifyPropertyChanged parent, string propertyName, ICommand command)
        : this(parent, propertyName)
        {
            Command = command;
        }

        private void Parent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Equals(e.PropertyName, _propertyInfo.Name))
            {
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        private ICommand _command;
        public ICommand Command
        {
            get { return _command; }
            set { SetBackingField(ref _command, value, nameof(Command)); }
        }

        public bool IsChecked
        {
            get
            {
                var value = _propertyInfo.GetValue(_parent);

                // A null or non-bool value reads as unchecked.
                return value is bool b && b;
            }
            set
            {
                _propertyInfo.SetValue(_parent, value);
                OnPropertyChanged(nameof(IsChecked));
            }
        }
    }
}
