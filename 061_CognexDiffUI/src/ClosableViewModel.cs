/*
 * Base view model that turns a bound close command into a RequestClose event, so a view that
 * subscribes can close its window when the command runs.
 */
using System;
using System.Windows.Input;

namespace Cognex.Diff.UI
{
    using Cognex.Designer.UI.Utils; // ViewModelBase and RelayCommand of the designer's UI utilities (part 117)

    public abstract class ClosableViewModel : ViewModelBase
    {
        private RelayCommand _closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                // The command is created on first read and then reused, so every binding gets the
                // same instance.
                if (this._closeCommand == null)
                {
                    this._closeCommand = new RelayCommand(delegate (object param)
                    {
                        this.OnRequestClose();
                    });
                }
                return this._closeCommand;
            }
        }
        public event EventHandler RequestClose;
        private void OnRequestClose()
        {
            // The handler is copied to a local before the null check, so a subscriber removed
            // between the check and the call cannot cause a call through null.
            EventHandler requestClose = this.RequestClose;
            if (requestClose != null)
            {
                requestClose(this, EventArgs.Empty);
            }
        }
    }
}
