/*
 * Backs the startup error view with a primary button, labelled Retry by default, and a secondary
 * button. Each button is bound to a command that runs an action the owner assigns. A button is
 * visible only while its action is set, because the visibility properties test that action for
 * null.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.InSight.IDE.ViewModels
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class StartupErrorViewModel : ViewModelBase
    {
        private bool _ContinueAnyway;
        private readonly BitmapSource _Icon;

        public StartupErrorViewModel()
        {
            ButtonCommand = new RelayCommand(DoAction);
            ButtonText = Resources.Retry;
            SecondaryButtonCommand = new RelayCommand(DoSecondaryAction);
        }

        public BitmapSource Icon => _Icon;
        public Exception ConnectionErrorDetails { get; set; }
        public string ButtonText { get; set; }
        public ICommand ButtonCommand { get; }
        public Action ButtonAction { get; set; }
        public bool ButtonVisible => ButtonAction != null;
        public string SecondaryButtonText { get; set; }
        public Action SecondaryButtonAction { get; set; }
        public ICommand SecondaryButtonCommand { get; }
        public bool SecondaryButtonVisible => SecondaryButtonAction != null;

        private void DoAction(object obj)
        {
            // The primary action runs at most once per instance: the flag is never reset, so later
            // clicks do nothing.
            if (_ContinueAnyway)
                return;
            _ContinueAnyway = true;
            ButtonAction?.Invoke();
        }

        private void DoSecondaryAction(object obj)
        {
            SecondaryButtonAction?.Invoke();
        }

    }
}
