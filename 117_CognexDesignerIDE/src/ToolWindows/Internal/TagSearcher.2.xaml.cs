/*
 * A search tool window that passes the text box's contents to the search service and shows the
 * matches in a list view. A search runs on a button click, on Return in the text box, on a project
 * change, or through Search; each path ends in PerformSearch, which reads the text and the
 * reference-search check box when it runs. Double-clicking a result passes its path and parameters
 * to the navigation service.
 */
namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System;
    using System.Composition;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Internal.Search;

    /// <summary>
    /// Interaction logic for TagSearcher.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = ToolName)]
    internal partial class TagSearcher : ToolViewModelBase
    {
        /// <summary>
        /// Guards AttachEventHandlers so a repeated call does not subscribe the handlers twice,
        /// which would run each search more than once.
        /// </summary>
        private bool eventHandlersAttached;

        private ISearchService searchService;

        private readonly ISystemNavigationService systemNavigationService;

        private IProjectSource projectSource = null;

        public const string ToolName = "search";

        [ImportingConstructor]
        public TagSearcher(IDevEnvModeProvider modeProvider, ISearchService searchService, ISystemNavigationService systemNavigationService, IProjectSource projectSource)
            : this(modeProvider)
        {
            this.systemNavigationService = systemNavigationService;
            this.projectSource = projectSource;
            // A project change reruns the current query, so the results follow the new project.
            this.projectSource.ProjectChanged += this.ProjectSourceOnProjectChanged;
            this.searchService = searchService;
        }

        internal void Search(string tagName, bool referenceSearch)
        {
            // The controls are set first because PerformSearch reads its query from them, not from
            // these arguments.
            this.CbUseReferenceSearch.IsChecked = referenceSearch;
            this.SearchTextBox.Text = tagName;
            this.PerformSearch();
        }

        private void ProjectSourceOnProjectChanged(object sender, EventArgs e)
        {
            // BeginInvoke queues the search on the text box's dispatcher, so the controls are
            // touched on their own thread whichever thread raises the event.
            this.SearchTextBox.Dispatcher.BeginInvoke(new Action(this.PerformSearch));
        }

        private void SearchButton_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.PerformSearch();
        }

        private void OnResultsDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.SearchResultsListView.SelectedItem == null)
            {
                return;
            }

            // This is a direct cast, so a selected item of another type throws
            // InvalidCastException.
            var reference = (TagSearchReference)this.SearchResultsListView.SelectedItem;
            this.systemNavigationService.NavigateTo(reference.ReferencingPath, reference.Parameters);
        }

        private void PerformSearch()
        {
            // Null or empty text keeps the previous results instead of clearing them.
            if (string.IsNullOrEmpty(this.SearchTextBox.Text))
            {
                return;
            }

            // A check box in the null (indeterminate) state counts as false through
            // GetValueOrDefault.
            this.SearchResultsListView.ItemsSource = this.searchService.Find(this.SearchTextBox.Text, true, this.CbUseReferenceSearch.IsChecked.GetValueOrDefault());
        }

        private void SearchTextOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.PerformSearch();
            }
        }

        private void AttachEventHandlers()
        {
            if (this.eventHandlersAttached)
            {
                return;
            }

            this.eventHandlersAttached = true;
            this.SearchButton.Click += this.SearchButton_OnClick;
            this.SearchResultsListView.MouseDoubleClick += this.OnResultsDoubleClick;
            this.SearchTextBox.KeyDown += this.SearchTextOnKeyDown;
        }
    }
}
