/*
 * Supplies the accept command for a warning dialog. Running it with the dialog's Window as the
 * parameter sets DialogResult to true and closes the window.
 */
using Cognex.Designer.UI.Utils;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    internal class WarningWindowViewModel 
    {
        private ICommand _warningCommand;
        public ICommand AcceptCommand => _warningCommand ?? (_warningCommand = new RelayCommand<Window>(window => AccepFnWindow(window)));

        private void AccepFnWindow(Window window)
        {
            window.DialogResult = true;
            window.Close();
        }
           
    }
}
