/*
 * Code-behind for a dialog that the view model in its data context can close. Each time the data
 * context changes, the window moves its RequestClose subscription from the old context to the new
 * one. When that event fires, the window takes the dialog result from the event and closes itself.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.ProjectLocalization.IDE.Window
{
    /// <summary>
    /// Interaction logic for ExportLanguageSelectorWindow.xaml
    /// </summary>
    internal partial class ExportLanguageSelectorWindow
    {
        public ExportLanguageSelectorWindow()
        {
            InitializeComponent();
            DataContextChanged += this.OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IRequestClose oldValue = e.OldValue as IRequestClose;
            if (oldValue != null)
            {
                // Detaching from the replaced context keeps it from still closing this window.
                oldValue.RequestClose -= this.OnRequestClose;
            }

            IRequestClose newValue = e.NewValue as IRequestClose;
            if (newValue != null)
            {
                newValue.RequestClose += this.OnRequestClose;
            }
        }

        private void OnRequestClose(object sender, RequestCloseEventArgs e)
        {
            this.DialogResult = e.DialogResult;
            this.Close();
        }
    }
}
