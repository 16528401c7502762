/*
 * A WPF control that shows a filterable tree of function and tag nodes in a grid-style tree view.
 * On its first Loaded event it builds a root node, trims the grid columns and attaches context
 * menus from a shared MEF container. When the root node reports that startup is complete, the tree
 * root is assigned on the UI thread and the current filter is applied. After that, each delayed
 * text change in the filter box rebuilds the filter settings from the Filter* properties and the
 * typed text. Cleanup unhooks and disposes the root node.
 */
using Cognex.Designer.IDE.Internal.Services.Browser;
using ICSharpCode.TreeView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    /// <summary>
    /// Interaktionslogik für Browser.xaml
    /// </summary>
    public partial class Browser : UserControl
    {
        /// <summary>
        /// Shared by every instance. It is created on the first load from this control's assembly
        /// only and is never reset.
        /// </summary>
        public static CompositionContainer CompositionContainer;
        /// <summary>
        /// Header names of all known columns. A ShowColumns whitelist is subtracted from this list
        /// to find which columns to remove.
        /// </summary>
        private readonly List<string> _showColoumsList = new List<string>();
        /// <summary>
        /// Guards HookupLayoutUpdatedEvent so the filter handler is attached only once per
        /// instance.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Set at the end of Browser_OnLoaded so that a repeated Loaded event does not build a
        /// second root node.
        /// </summary>
        private bool _setupCompleted;
        private BrowserRootNode _rootNode;

        public Browser()
        {
            _setupCompleted = false;

            InitializeComponent();

            _showColoumsList.Add("Icon");
            _showColoumsList.Add("Name");
            _showColoumsList.Add("DisplayName");
            _showColoumsList.Add("Type");
            _showColoumsList.Add("Value");
            _showColoumsList.Add("Image");
            _showColoumsList.Add("ReturnType");
            _showColoumsList.Add("Column8");

            // In the designer no events are hooked, so no root node or composition container is
            // ever created there.
            if (LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
            {
                return;
            }

            Loaded += Browser_OnLoaded;
            HookupLayoutUpdatedEvent();
        }

        public bool EnableFunctions { get; set; }

        public bool EnableTags { get; set; }

        public bool? FilterByWriteAccess { get; set; }

        public Type FilterByToDataType { get; set; }

        public Type FilterByFromDataType { get; set; }

        public string ShowColumns { get; set; }

        public SelectionMode SelectionMode
        {
            get { return treeView.SelectionMode; }
            set
            {
                // all changes of UI elements must happen on the UI thread
                if (this.Dispatcher.CheckAccess())
                {
                    treeView.SelectionMode = value;
                }
                else
                {
                    this.Dispatcher.Invoke(() => treeView.SelectionMode = value);
                }
            }
        }

        /// <summary>
        /// Unsubscribes before disposing so a late StartupCompleted cannot queue work for a
        /// disposed node. A second call does nothing because _rootNode is then null.
        /// _setupCompleted stays true, so a later Loaded does not rebuild the node.
        /// </summary>
        public void Cleanup()
        {
            if (_rootNode != null)
            {
                _rootNode.StartupCompleted -= OnStartupCompleted;
                _rootNode.Dispose();
                _rootNode = null;
            }
        }

        /// <summary>
        /// Precondition: _rootNode must be set, which only happens after the first load and before
        /// Cleanup. The method edits a clone and assigns it back as a whole.
        /// </summary>
        public void SetFilter()
        {
            var filterSettings = (FilterSettings) _rootNode.FilterSettings.Clone();
            filterSettings.ExpectedToDataType = FilterByToDataType;
            filterSettings.ExpectedFromDataType = FilterByFromDataType;

            // A null value keeps whatever write-access setting the cloned settings already
            // carried.
            if (FilterByWriteAccess.HasValue)
            {
                filterSettings.WriteAccess = FilterByWriteAccess.Value;
            }

            filterSettings.SearchTerm = FilterText.Text;

            _rootNode.FilterSettings = filterSettings;
        }

        public void SetTextboxToFocus()
        {
            FilterText.Focus();
        }

        internal BrowserBaseNode SelectedItem
        {
            get { return treeView.SelectedItem as BrowserBaseNode; }
        }

        private void Browser_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (_setupCompleted)
            {
                return;
            }

            _rootNode = new BrowserRootNode(EnableFunctions, EnableTags);
            _rootNode.StartupCompleted += OnStartupCompleted;

            // The node may have finished startup before the handler was attached. In that case the
            // event is not awaited and the handler is called directly.
            if (_rootNode.StartupComplete)
            {
                OnStartupCompleted();
            }

            // The explicit cast throws if View is some other type. The null check only covers a
            // tree view with no view set.
            var gridView = (GridView)treeView.View;

            if (gridView != null)
            {
                if (!string.IsNullOrEmpty(ShowColumns))
                {
                    var columns = ShowColumns.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    // ShowColumns means whitelist, all other known columns are removed
                    var availableColumns = _showColoumsList.ToList();
                    // Example: with ShowColumns set to "Name; Value", the entries are trimmed to
                    // Name and Value and taken out of the list. The other six known columns are
                    // then removed from the grid. Names that match no known column have no effect.
                    for (int i = columns.GetLowerBound(0); i <= columns.GetUpperBound(0); i++)
                    {
                        string col = columns[i];
                        col = col.Trim();
                        availableColumns.Remove(col);
                    }

                    RemoveGridViewColumns(gridView, availableColumns.ToArray());
                }
                else
                {
                    // Without a whitelist, each disabled feature drops its own group of columns.
                    // With both disabled, only Icon remains.
                    if (!EnableFunctions)
                    {
                        RemoveGridViewColumns(gridView, new[] { "Name", "DisplayName", "Type" });
                    }

                    if (!EnableTags)
                    {
                        RemoveGridViewColumns(gridView, new[] { "Value", "Image", "Column8", "ReturnType" });
                    }
                }
            }

            if (CompositionContainer == null)
            {
                var catalog = new AggregateCatalog();
                catalog.Catalogs.Add(new AssemblyCatalog(Assembly.GetAssembly(this.GetType())));

                CompositionContainer = new CompositionContainer(catalog);
            }

            BrowsableNodeContextMenuProvider.Add(treeView, CompositionContainer);

            _setupCompleted = true;
        }

        /// <summary>
        /// Queues OnStartupComplete asynchronously on the UI thread, whichever thread raises the
        /// event.
        /// </summary>
        private void OnStartupCompleted()
        {
            this.Dispatcher.BeginInvoke(new Action(OnStartupComplete), new object[0]);
        }

        private void RemoveGridViewColumns(GridView gridView, params string[] columns)
        {
            for (int i = 0; i < columns.Length; i++)
            {
                string s = columns[i];

                // header is an object so can be anything
                var gvc = gridView.Columns.FirstOrDefault(x => x.Header.Equals(s));
                // A name with no matching header is skipped without error.
                if (gvc != null)
                {
                    gridView.Columns.Remove(gvc);
                }
            }
        }

        /// <summary>
        /// Despite its name, this handler is attached to the filter box's DelayedTextChanged event,
        /// not to LayoutUpdated.
        /// </summary>
        private void Decorator_LayoutUpdated(object sender, EventArgs e)
        {
            SetFilter();
            SetTextboxToFocus();
        }

        private void HookupLayoutUpdatedEvent()
        {
            if (!_loaded)
            {
                _loaded = true;
            }
            else
            {
                return;
            }

            FilterText.DelayedTextChanged += Decorator_LayoutUpdated;
        }

        private void OnStartupComplete()
        {
            // Assigned even when Cleanup has already cleared _rootNode, which empties the tree.
            // The filter is applied only when a node exists.
            treeView.Root = _rootNode;

            if (_rootNode != null)
            {
                SetFilter();
            }

            SetTextboxToFocus();
        }
    }
}
