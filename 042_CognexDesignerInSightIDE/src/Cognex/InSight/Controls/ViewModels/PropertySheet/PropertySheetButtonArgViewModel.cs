namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// An argument shown as a button. When the user has to act on it (edit a region, say) the argument changes only
    /// after that action; the button's text defaults to the argument's name.
    /// </summary>
    public class PropertySheetButtonArgViewModel : PropertySheetArgViewModel
    {
        private bool isUserActionNeeded;
        private string toggleButtonName;

        public PropertySheetButtonArgViewModel(PropertySheetArgConfig configuration) : base(configuration)
        {
        }

        public bool IsUserActionNeeded
        {
            get => isUserActionNeeded;
            set
            {
                if (isUserActionNeeded == value) return;
                isUserActionNeeded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The button's text: the argument's name unless set.</summary>
        public string ToggleButtonName
        {
            get => toggleButtonName ?? Name;
            set
            {
                if (toggleButtonName == value) return;
                toggleButtonName = value;
                OnPropertyChanged();
            }
        }
    }
}
