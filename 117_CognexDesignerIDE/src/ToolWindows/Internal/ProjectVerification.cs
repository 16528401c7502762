using System.Collections.ObjectModel;
using System.Composition;
using System.Windows.Controls;
using System.Windows.Data;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Search;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// The Project > Verify tool window: RunVerification lists the errors that the search service's searchers find in
    /// every component of the project; a double-click on an error goes to where it is.
    /// </summary>
    [ExportToolWindow(ToolWindowName = PROJECT_VERIFY_TOOLWINDOW_ID)]
    public class ProjectVerification : ToolViewModelBase
    {
        public const string PROJECT_VERIFY_TOOLWINDOW_ID = "projectverification";

        private readonly ISearchService searchService;
        private readonly ObservableCollection<ErrorInformation> errors = new ObservableCollection<ErrorInformation>();

        [ImportingConstructor]
        public ProjectVerification(IDevEnvModeProvider modeProvider, ISearchService searchService, ISystemNavigationService navigationService)
            : base(modeProvider)
        {
            this.searchService = searchService;
            Name = PROJECT_VERIFY_TOOLWINDOW_ID;
            ContentId = PROJECT_VERIFY_TOOLWINDOW_ID;
            Title = Properties.Resources.ProjectVerification;
            var list = new DataGrid { AutoGenerateColumns = false, IsReadOnly = true, ItemsSource = errors };
            list.Columns.Add(new DataGridTextColumn { Header = "Category", Binding = new Binding(nameof(ErrorInformation.Category)) });
            list.Columns.Add(new DataGridTextColumn { Header = "Description", Binding = new Binding(nameof(ErrorInformation.Description)) });
            list.Columns.Add(new DataGridTextColumn { Header = "Source", Binding = new Binding(nameof(ErrorInformation.Source)) });
            list.MouseDoubleClick += (s, e) =>
            {
                if (list.SelectedItem is ErrorInformation error)
                {
                    navigationService.NavigateTo(error.Source, error.Parameters);
                }
            };
            Content = list;
        }

        /// <summary>
        /// Searches the whole project again and shows what it finds (an empty list when nothing is wrong).
        /// </summary>
        public void RunVerification()
        {
            errors.Clear();
            foreach (var error in searchService.FindErrors())
            {
                errors.Add(error);
            }
        }
    }
}
