namespace Cognex.Designer.Spreadsheet.ViDi.IDE.PropertySheet
{
    using Cognex.Designer.Spreadsheet.ViDi.Exports;
    using Cognex.Designer.Utils.Operations;
    using Cognex.InSight.Controls.ViewModels;
    using Cognex.InSight.Controls.Wpf;
    using Cognex.InSight.Controls.Wpf.PropertySheet;
    using Cognex.InSight.Controls.Wpf.Utilities;
    using Cognex.ServiceLocator;
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for ViDiDialog.xaml
    /// </summary>
    public partial class ViDiDialog : BaseCustomPropertySheetDialog
    {
        /// <summary>
        /// Kept so the static launch helper can reach the launch command that this dialog's
        /// DataContext provides.
        /// </summary>
        private readonly ViDiViewModelBase viewModel;
        private IOperationProgressManager operationProgressManager;
        /// <summary>
        /// Initializes a new instance of the <see cref="ViDiDialog"/> class.
        /// </summary>
        /// <param name="vm">The DataContext for our window.</param>
        public ViDiDialog(ViDiViewModelBase vm)
        {
            this.viewModel = vm;
            this.DataContext = vm;
            // Resolved before InitializeComponent so the service is in place before any UI handler
            // can run; with a null default, a missing registration leaves this field null.
            this.operationProgressManager = Locator.Current.GetInstanceOrDefault<IOperationProgressManager>(null);
            this.InitializeComponent();
        }

        private void OnLaunchVidiEditorClick(object sender, RoutedEventArgs e)
        {
            // Pending operations are awaited first so the dialog closes and the editor opens only
            // after in-flight work has finished.
            this.operationProgressManager.WaitForOperationToComplete();
            LaunchViDiEditor(this, this.viewModel, e);
        }

        /// <summary>
        /// Close the dialog with an accept result and launch the ViDi editor.
        /// </summary>
        /// <param name="window">The dialog window to close.</param>
        /// <param name="viewModel">The DataContext providing the launch command.</param>
        /// <param name="e">Event args that can be marked as handled.</param>
        public static void LaunchViDiEditor(Window window, ViDiViewModelBase viewModel, RoutedEventArgs e)
        {
            // Marked handled up front so the click does not bubble further, even when the command
            // cannot run.
            e.Handled = true;
            if (viewModel.LaunchVidiEditorCommand.CanExecute(null))
            {
                if (AppCommands.CloseWithAcceptResult.CanExecute(null, window))
                {
                    AppCommands.CloseWithAcceptResult.Execute(null, window);
                }

                // The editor is launched only once the dialog has a result, i.e. after the close
                // actually happened; if the close was not allowed, nothing opens.
                if (window.DialogResult.HasValue)
                {
                    viewModel.LaunchVidiEditorCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// SelectionChanged also bubbles from controls inside the tabs, so each branch checks that
        /// the tab itself was just added to the selection before refreshing.
        /// </summary>
        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.FixedArgTab.IsSelected)
            {
                if (e.AddedItems.Contains(this.FixedArgTab))
                {
                    // Refreshing on switch keeps the shown argument in step with changes made
                    // while the other tab was active.
                    this.PropertiesList.RefreshSelectedArgument();
                }
            }

            if (this.DynamicArgsTab.IsSelected)
            {
                if (e.AddedItems.Contains(this.DynamicArgsTab))
                {
                    this.VarPropertiesList.RefreshSelectedArgument();
                }
            }
        }
    }
}
