/*
 * Runs searches against the search service and lists the results in a tool window. The query is
 * the text box contents plus the reference-search checkbox. A search starts from the button, the
 * Enter key, a Search call, or any project change. Project changes are queued onto the UI
 * dispatcher, so the search runs on the controls' thread. Double-clicking a result hands its path
 * and parameters to the navigation service. The importing constructor first chains to the
 * constructor that builds and wires the controls, then stores the services.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Windows;
using System.Windows.Input;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal.Search;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for TagSearcher.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = "search")]
    internal partial class TagSearcher : ToolViewModelBase
    {
        /// <summary>
        /// Set by hookUpEventHandlers so the control handlers are added only once.
        /// </summary>
        private bool initiallyLoaded;
        private ISearchService searchService;
        private readonly ISystemNavigationService systemNavigationService;
        private IProjectSource projectSource;

        public const string ToolName = "search";

        public TagSearcher(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            InitializeComponent();

            this.Title = Properties.Resources.Search;
            this.Name = ToolName;
            this.ContentId = ToolName;

            this.hookUpEventHandlers();
        }

        [ImportingConstructor]
        public TagSearcher(IDevEnvModeProvider modeProvider, ISearchService searchService, ISystemNavigationService systemNavigationService, IProjectSource projectSource) : this(modeProvider)
        {
            this.projectSource = projectSource;
            // From here on, every project change repeats the current search.
            this.projectSource.ProjectChanged += this.OnProjectChange;
            this.searchService = searchService;
            this.systemNavigationService = systemNavigationService;
        }

        internal void Search(string tagName, bool referenceSearch)
        {
            // DoSearch reads the checkbox and text box, so both are set first. For example,
            // Search("Motor1", true) leaves "Motor1" shown and the box checked.
            CbUseReferenceSearch.IsChecked = referenceSearch;
            this.SearchTextBox.Text = tagName;

            this.DoSearch();
        }

        private void OnProjectChange(object sender, System.EventArgs e)
        {
            // BeginInvoke returns at once and runs DoSearch later on the text box's dispatcher
            // thread.
            this.SearchTextBox.Dispatcher.BeginInvoke(new Action(this.DoSearch));
        }

        private void OnSearchButtonClick(object sender, RoutedEventArgs routedEventArgs)
        {
            this.DoSearch();
        }

        private void OnSearchResultDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with no row selected does nothing.
            if (this.SearchResultsListView.SelectedItem == null)
            {
                return;
            }

            var tag = (TagSearchReference)this.SearchResultsListView.SelectedItem;
            this.systemNavigationService.NavigateTo(tag.ReferencingPath, tag.Parameters);
        }

        private void DoSearch()
        {
            // Empty text returns without clearing the list, so earlier results stay visible.
            if (string.IsNullOrEmpty(this.SearchTextBox.Text))
            {
                return;
            }

            // The second argument is always true, and an unset checkbox counts as false.
            this.SearchResultsListView.ItemsSource = this.searchService.Find(this.SearchTextBox.Text, true, this.CbUseReferenceSearch.IsChecked.GetValueOrDefault());
        }

        private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Keys other than Enter are ignored.
            if (e.Key != Key.Return)
            {
                return;
            }

            this.DoSearch();
        }

        private void hookUpEventHandlers()
        {
            if (this.initiallyLoaded)
            {
                return;
            }

            this.initiallyLoaded = true;

            this.SearchButton.Click += this.OnSearchButtonClick;
            this.SearchResultsListView.MouseDoubleClick += this.OnSearchResultDoubleClick;
            this.SearchTextBox.KeyDown += this.OnSearchBoxKeyDown;
        }
    }
}
