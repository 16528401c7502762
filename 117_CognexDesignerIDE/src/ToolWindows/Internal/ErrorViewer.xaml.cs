/*
 * Tool window that lists the shared ProjectErrors.CurrentErrors collection. MEF creates it through
 * the two-argument constructor, which first runs the one-argument constructor to build the view,
 * bind the list and hook double-click, and then stores the navigation service. Double-clicking a
 * selected ErrorInformation row navigates to its source and parameters. The copy handler copies
 * through the list, and the clear handler empties the shared collection.
 */
#pragma warning disable 1591

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.IDE.Properties;

    [ExportToolWindow(ToolWindowName = ToolName)]
    public partial class ErrorViewer : ToolViewModelBase
    {
        public const string ToolName = "errors";

        private bool handlersAdded;

        private ISystemNavigationService systemNavigationService;

        public ErrorViewer(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            this.InitializeComponent();

            this.Title = Resources.Errors;
            this.Name = ToolName;
            this.ContentId = ToolName;

            // Binds the list directly to the shared collection object rather than to a separate
            // list.
            this.errorList.ItemsSource = ProjectErrors.CurrentErrors;

            this.AddHandlers();
        }

        [ImportingConstructor]
        public ErrorViewer(IDevEnvModeProvider modeProvider, ISystemNavigationService systemNavigationService) : this(modeProvider)
        {
            this.systemNavigationService = systemNavigationService;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
        }

        private void AddHandlers()
        {
            // The flag stops repeated calls from subscribing the handler twice, which would
            // navigate twice per double-click.
            if (this.handlersAdded)
            {
                return;
            }

            this.handlersAdded = true;
            this.errorList.MouseDoubleClick += this.Error_MouseDoubleClick;
        }

        private void Error_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A click with no selection, or on a row that is not ErrorInformation, does nothing.
            if (this.errorList.SelectedItem != null)
            {
                var info = this.errorList.SelectedItem as ErrorInformation;
                if (info != null)
                {
                    this.systemNavigationService.NavigateTo(info.Source, info.Parameters);
                }
            }
        }

        private void CopyMenu_Click(object sender, RoutedEventArgs e)
        {
            // Sends the standard Copy command to the list, so the copied text comes from the
            // list's own copy handling.
            ApplicationCommands.Copy.Execute(null, this.errorList);
        }

        private void ClearErrorsCommand_Executed(object sender, RoutedEventArgs e)
        {
            // Empties the shared collection itself, so every reader of CurrentErrors sees it
            // cleared, not only this view.
            ProjectErrors.CurrentErrors.Clear();
        }
    }
}
