/*
 * Code-behind for a dialog that shows how many items are checked in its check list box and can be
 * closed by the view model in its data context. The window follows data context changes by moving
 * its RequestClose subscription from the old context to the new one. It closes with the dialog
 * result carried by that event.
 */
using System.Windows;
using Cognex.Designer.UI.Utils;
using Xceed.Wpf.Toolkit.Primitives;

namespace Cognex.Designer.ProjectLocalization.IDE.Window
{
    /// <summary>
    /// Interaction logic for RemoveLanguageWindow.xaml
    /// </summary>
    internal partial class RemoveLanguageWindow
    {
        public RemoveLanguageWindow()
        {
            InitializeComponent();
            this.DataContextChanged += this.OnDataContextChanged;
        }

        private void OnRemoveCheckListBoxItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // The count comes from the whole selection each time, so toggling any single item
            // shows the correct total.
            this.SelectedCountTextBlock.Text = this.RemoveCheckListBox.SelectedItems.Count.ToString();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IRequestClose oldValue = e.OldValue as IRequestClose;
            if (oldValue != null)
            {
                oldValue.RequestClose -= this.RequestClose;
            }

            IRequestClose newValue = e.NewValue as IRequestClose;
            if (newValue != null)
            {
                newValue.RequestClose += this.RequestClose;
            }
        }

        private void RequestClose(object sender, RequestCloseEventArgs e)
        {
            // The result is set before closing so that the caller of ShowDialog gets the value the
            // view model chose.
            this.DialogResult = e.DialogResult;
            this.Close();
        }
    }
}
