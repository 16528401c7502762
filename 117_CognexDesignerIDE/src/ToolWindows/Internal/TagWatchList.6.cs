/*
 * Shows the watch list of tags in a WPF data grid, refreshes each tag every two seconds while the
 * window is visible, and adds tags dropped onto it. The Loaded handler creates the refresh timer,
 * binds the grid to the service's WatchedTags collection and applies the current mode. Unloaded
 * stops the timer, and changes to IsLayoutVisible start or stop it again. Mode changes enable or
 * disable the window and decide whether the Value column can be edited. Edit events set and clear
 * an edit flag on the row's tag.
 */
using System;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils.Models;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    [ExportToolWindow(ToolWindowName = "watchlist")]
    partial class TagWatchList : ToolViewModelBase
    {
        /// <summary>
        /// Owns the WatchedTags collection that the grid shows and the timer refreshes, and takes
        /// every dropped path through TryAddToWatchList.
        /// </summary>
        private readonly WatchListService _watchListService;
        private readonly IWatchListPropertyProvider _watchListPropertyProvider;
        /// <summary>
        /// Backing field for the _timer property. Assign through the property so the Tick handler
        /// is moved along with the timer.
        /// </summary>
        private DispatcherTimer _localTimer;
        /// <summary>
        /// The effect chosen in OnEnter is kept here so OnDragOver can report it without checking
        /// the data formats again.
        /// </summary>
        private DragDropEffects dragdropeffects;
        /// <summary>
        /// Makes sure the Loaded and Unloaded handlers are attached only once.
        /// </summary>
        private bool _isLoadedHandlerAttached;

        [ImportingConstructor]
        public TagWatchList(WatchListService watchListService, IDevEnvModeProvider modeProvider,
            IWatchListPropertyProvider watchListPropertyProvider) : base(modeProvider)
        {
            this.InitializeComponent();
            this._watchListService = watchListService;
            this._watchListPropertyProvider = watchListPropertyProvider;

            this.Name = "watchlist";
            this.Title = Resources.Watch;
            this.ContentId = "watchlist";
            // Listens for its own IsLayoutVisible changes so the refresh timer runs only while the
            // layout is visible.
            this.PropertyChanged += this.OnPropertyChanged;

            this.InitializeDragDrop();
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // In IdleLayout the window is only disabled, and the Value column's read-only state is
            // left as it was.
            if(args.Mode == DevEnvMode.IdleLayout)
            {
                this.IsEnabled = false;
            }
            else
            {
                this.IsEnabled = true;
                // The column is matched by the exact header text "Value". If no column matches,
                // column is null and editability is not changed.
                DataGridColumn? column = this.dataGrid.Columns.FirstOrDefault(x => (string)x.Header == "Value");

                if(column != null && column.DisplayIndex >= 0)
                {
                    // The provider is told whether the IDE is in TestMode, and the column is
                    // read-only whenever the provider answers false.
                    column.IsReadOnly =
                        !this._watchListPropertyProvider.AreValuesEditable(args.Mode == DevEnvMode.TestMode);
                }
            }
        }

        private DispatcherTimer _timer
        {
            get => this._localTimer;
            set
            {
                // Assigning the same instance again does nothing, so Tick is never subscribed
                // twice to one timer.
                if(this._localTimer != value)
                {
                    if(this._localTimer != null)
                    {
                        this._localTimer.Stop();
                        this._localTimer.Tick -= this.OnTimer;
                    }

                    this._localTimer = value;

                    if(this._localTimer != null)
                    {
                        this._localTimer.Tick += this.OnTimer;
                    }

                }

            }
        }

        private void InitializeDragDrop()
        {
            if(!this._isLoadedHandlerAttached)
            {
                this._isLoadedHandlerAttached = true;
                this.Loaded += this.OnDataGridLoaded;
                this.Unloaded += this.OnDataGridUnloaded;
            }
        }

        private void OnDataGridUnloaded(object sender, RoutedEventArgs e)
        {
            // The timer is stopped but kept. A later Loaded replaces it with a new one.
            this._timer?.Stop();
        }

        private static string RemoveAtPrefix(string value)
        {
            // The check is ordinal and case-sensitive, so "atCam1" stays unchanged. Only one
            // prefix is removed, so "ATATx" becomes "ATx".
            return value.StartsWith("AT", StringComparison.Ordinal) ? value.Substring(2) : value;
        }

        private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Before the first Loaded there is no timer, and visibility changes are ignored.
            if(e.PropertyName == "IsLayoutVisible"
                && this._timer is not null)
            {
                if(this.IsLayoutVisible)
                {
                    this._timer.Start();
                }
                else
                {
                    this._timer.Stop();
                }
            }
        }

        private void OnDataGridLoaded(object sender, RoutedEventArgs e)
        {
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(2);
            // Assigning through the _timer setter stops and unhooks any earlier timer. If Loaded
            // fires again, only the newest timer drives OnTimer.
            this._timer = timer;
            this._timer.Start();
            this.dataGrid.ItemsSource = this._watchListService.WatchedTags;
            // Applies the mode rules now with the current mode, because the mode may have changed
            // before the grid existed.
            this.OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(this.DevEnvModeProvider.Mode));
        }

        private void OnTimer(object? sender, EventArgs e)
        {
            // A hidden window skips the refresh, but the timer keeps ticking.
            if(this.Visibility == Visibility.Visible)
            {
                foreach(WatchedTag item in this._watchListService.WatchedTags)
                {
                    item.Update();
                }
            }
        }

        private void OnDragAndDrop(object sender, DragEventArgs e)
        {
            // The formats are checked in order and only the first one present is used: a content
            // list, then a plain string, then explorer nodes.
            if(((IDataObject)e.Data).GetDataPresent(DropDataFormat.Content))
            {
                foreach(string? item in (System.Collections.Generic.IEnumerable<string>)e.Data.GetData(DropDataFormat.Content))
                {
                    // Only a leading "AT" prefix is removed. For example, "ATCam1" becomes "Cam1".
                    this._watchListService.TryAddToWatchList(RemoveAtPrefix(item));
                }

            }
            else if(((IDataObject)e.Data).GetDataPresent(typeof(string)))
            {
                string? atPath = ((IDataObject)e.Data).GetData(typeof(string)).ToString();
                // The same prefix removal applies to a dropped plain string before it is added
                // to the watch list.
                atPath = RemoveAtPrefix(atPath);
                this._watchListService.TryAddToWatchList(atPath);
            }
            else if(((IDataObject)e.Data).GetDataPresent(DropDataFormat.Explorer))
            {
                using(System.Collections.Generic.IEnumerator<IBaseNode> enumerator =
                    DropDataFormat.GetBaseNodeList((IDataObject)e.Data).GetEnumerator())
                {
                    while(enumerator.MoveNext())
                    {
                        IBaseNode? item = enumerator.Current;
                        // Nodes whose Subject is not an IApplicationComponent are skipped.
                        // Component handle names are added without removing the prefix.
                        if(item.Subject is IApplicationComponent comp)
                        {
                            string path = comp.Handle.Name;
                            this._watchListService.TryAddToWatchList(path);
                        }
                    }
                }
            }


        }

        private void OnEnter(object sender, DragEventArgs e)
        {
            // Accepts the same three formats that OnDragAndDrop handles, so the copy cursor
            // appears only for data that can be added.
            if(e.Data.GetDataPresent(DropDataFormat.Content)
                || ((IDataObject)e.Data).GetDataPresent(typeof(string))
                || ((IDataObject)e.Data).GetDataPresent(DropDataFormat.Explorer))
            {
                this.dragdropeffects = DragDropEffects.Copy;
            }
            else
            {
                this.dragdropeffects = DragDropEffects.None;
            }

            e.Effects = this.dragdropeffects;
            e.Handled = true;
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            e.Effects = this.dragdropeffects;
            e.Handled = true;
        }

        private void OnBeginEdit(object? sender, DataGridBeginningEditEventArgs e)
        {
            if(e.Row.DataContext is WatchedTag watchedTag)
            {
                // Marks the tag as being edited while the cell editor is open.
                watchedTag.IsInEditMode = true;
            }
        }

        private void OnCellEditEnding(object? sender, DataGridCellEditEndingEventArgs e)
        {
            if(e.Row.DataContext is WatchedTag watchedTag)
            {
                // CellEditEnding fires for both commit and cancel, so the flag is cleared either
                // way.
                watchedTag.IsInEditMode = false;
            }
        }
    }
}
