/*
 * Dialog window that edits a NewTemplateViewModel and closes itself when that view model raises
 * RequestClose. When the data context changes, it unsubscribes from the old view model and
 * subscribes to the new one, which is also put into rename mode. On load it hides the minimize and
 * maximize buttons, focuses the name box with all its text selected, and adjusts a button margin
 * in the embedded browser view.
 */
using System.Windows;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Templates.IDE.Internal.ViewModel;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Templates.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for TemplateExportWindow.xaml
    /// </summary>
    public partial class TemplateExportWindow : DesignerDialogWindow
    {
        public TemplateExportWindow()
        {
            // This handler is attached before InitializeComponent, so a DataContext assigned
            // during initialization is also caught.
            this.DataContextChanged += (c, d) =>
            {
                if (d.OldValue is NewTemplateViewModel old)
                {
                    old.RequestClose -= ViewModel_RequestClose;
                }
                if (d.NewValue is NewTemplateViewModel template)
                {
                    template.StartRename();
                    template.RequestClose += ViewModel_RequestClose;
                }
            };

            InitializeComponent();

            this.Loaded += (c, d) =>
            {
                WindowHelper.HideMinimizeMaximizeButtons(this);
                TxtName.Focus();
                TxtName.SelectAll();
                TemplateBrowserView.ManageTemplateFoldersButton.Margin = new Thickness(10, 5, 10, 0);
            };
        }

        private void ViewModel_RequestClose(object sender, RequestCloseEventArgs e)
        {
            // The view model's result becomes this dialog's result before the window closes.
            this.DialogResult = e.DialogResult;
            this.Close();
        }
    }
}
