/*
 * A dockable watch tool window that lists the watch list service's tags in a data grid, refreshes
 * them every two seconds while it is visible, and adds tags dropped onto it. On load it creates a
 * DispatcherTimer through the Timer property, which hooks up the Tick handler. It then applies the
 * current mode, starts the timer and binds the grid to the service's WatchedTags. Mode changes
 * disable the window when disconnected and otherwise decide whether the Value column can be
 * edited. Drag-over picks the allowed effect from the data format, and the drop handler accepts
 * text, string or base node list data, in that priority order.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DataFormat = System.Windows.DataFormats;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    /// <summary>
    /// Interaction logic for TagWatchList.xaml
    /// </summary>
    [ExportToolWindow(ToolWindowName = TagWatchList.ToolName)]
    internal partial class TagWatchList : ToolViewModelBase
    {
        /// <summary>
        /// Guards AttachLoadedHandler so the Loaded handler is attached at most once, even if it is
        /// called again.
        /// </summary>
        private bool _initialized;
        private DispatcherTimer _timer;
        /// <summary>
        /// Set by OnDrag and reported again by OnDrop: Copy for any accepted format, None
        /// otherwise.
        /// </summary>
        private DragDropEffects _allowedEffects;
        public const string ToolName = "watchlist";
        private readonly WatchListService watchListService;
        private readonly IWatchListPropertyProvider watchListPropertyProvider;

        [ImportingConstructor]
        public TagWatchList(WatchListService watchListService, IDevEnvModeProvider modeProvider, IWatchListPropertyProvider watchListPropertyProvider)
            : base(modeProvider)
        {
            this.watchListPropertyProvider = watchListPropertyProvider;
            this.InitializeComponent();
            this.watchListService = watchListService;
            this.ContentId = "4572";
            this.Title = Properties.Resources.Watch;
            this.Name = "4572";
            // Visibility changes start and stop the timer; until OnLoaded creates it, the timer is
            // null and these notifications are ignored.
            this.PropertyChanged += new PropertyChangedEventHandler(this.OnLayoutVisibleChanged);
            this.AttachLoadedHandler();
        }

        /// <inheritdoc/>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Returning here leaves the Value column's read-only state as the previous mode set
            // it.
            if (args.Mode == DevEnvMode.Disconnected)
            {
                this.IsEnabled = false;
                return;
            }

            IsEnabled = true;
            // The column is located by its header text, and if no "Value" column exists,
            // editability is left unchanged.
            DataGridColumn valueColumn = dataGrid.Columns.FirstOrDefault((DataGridColumn c) => (string)c.Header == "Value");
            if (valueColumn != null && valueColumn.DisplayIndex >= 0)
            {
                // The provider is told only whether the mode is Run, and the column is read-only
                // exactly when the provider answers false.
                valueColumn.IsReadOnly = !this.watchListPropertyProvider.AreValuesEditable(args.Mode == DevEnvMode.Run);
            }
        }

        private DispatcherTimer Timer
        {
            get
            {
                return this._timer;
            }
            set
            {
                // Replacing a timer stops the old one and unhooks its Tick, so it can no longer
                // trigger updates; assigning the same instance does nothing, and assigning null
                // only detaches.
                if (this._timer != value)
                {
                    if (this._timer != null)
                    {
                        this._timer.Stop();
                        this._timer.Tick -= new EventHandler(this.OnTimerOnTick);
                    }
                    this._timer = value;
                    if (this._timer != null)
                    {
                        this._timer.Tick += new EventHandler(this.OnTimerOnTick);
                    }
                }
            }
        }

        private void AttachLoadedHandler()
        {
            if (this._initialized)
            {
                return;
            }
            this._initialized = true;
            this.Loaded += new RoutedEventHandler(this.OnLoaded);
        }

        private void OnLayoutVisibleChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsLayoutVisible changes matter, and only once a timer exists.
            if (!(e.PropertyName == "IsLayoutVisible") || this.Timer == null)
            {
                return;
            }
            if (this.IsLayoutVisible)
            {
                this.Timer.Start();
                return;
            }
         
            Timer.Stop();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Assigning through the property is what subscribes OnTimerOnTick, and each tick comes
            // two seconds after the last.
            this.Timer = new DispatcherTimer()
            {
                Interval = TimeSpan.FromSeconds(2.0)
            };
            // Replays the current mode as a change so IsEnabled and the Value column match the
            // mode at load time; the previous mode is passed as the enum default.
            this.OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(this.DevEnvModeProvider.Mode, default(DevEnvMode)));
            this.Timer.Start();
            // The grid shows the service's own WatchedTags collection rather than a snapshot.
            this.dataGrid.ItemsSource = this.watchListService.WatchedTags;
        }

        private void OnTimerOnTick(object sender, EventArgs e)
        {
            foreach (WatchedTag watchedTag in this.watchListService.WatchedTags)
            {
                // Visibility is checked per tag, so when the window is not Visible a tick updates
                // nothing.
                if (base.Visibility == Visibility.Visible)
                {
                    watchedTag.Update();
                }
            }
        }

        private void DataGridDrop(object sender, DragEventArgs e)
        {
            // The first matching format wins: Text, then a string object, then "BaseNodeList"; any
            // other formats in the same drop are ignored.
            if (e.Data.GetDataPresent(DataFormat.Text))
            {
                // The one-element array makes this loop run exactly once for the single text
                // value.
                foreach (string str in new[] { (string)e.Data.GetData(DataFormat.Text) })
                {
                    // Only one literal "CSV" prefix is removed, so "CSVTank" becomes "Tank" and
                    // "Speed" stays "Speed".
                    this.watchListService.TryAddToWatchList(TrimFormatPrefix(str));
                }
                return;
            }
            if (e.Data.GetDataPresent(typeof(string)))
            {
                string data = TrimFormatPrefix(e.Data.GetData(typeof(string)).ToString());
                this.watchListService.TryAddToWatchList(data);
                return;
            }
            if (!e.Data.GetDataPresent("BaseNodeList"))
            {
                return;
            }
            // Only nodes whose subject is an IApplicationComponent contribute, and each is added
            // by its handle's name.
            foreach (IBaseNode current in DropDataFormat.GetBaseNodeList(e.Data))
            {
                if (current.Subject is IApplicationComponent)
                {
                    string name = ((IApplicationComponent)current.Subject).Handle.Name;
                    watchListService.TryAddToWatchList(name);
                }
            }
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "csvTank" is returned unchanged.
        /// </summary>
        private static string TrimFormatPrefix(string value)
        {
            return value.StartsWith(DataFormat.CommaSeparatedValue, StringComparison.Ordinal)
                ? value.Substring(DataFormat.CommaSeparatedValue.Length)
                : value;
        }

        private void OnDrag(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormat.Text))
            {
                this._allowedEffects = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(string)))
            {
                this._allowedEffects = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent("BaseNodeList"))
            {
                this._allowedEffects = DragDropEffects.Copy;
            }
            else
            {
                this._allowedEffects = DragDropEffects.None;
            }

            e.Effects = _allowedEffects;
            e.Handled = true;
        }

        /// <summary>
        /// Adding tags happens in DataGridDrop; this only repeats the effect chosen during
        /// drag-over and marks the event handled.
        /// </summary>
        private void OnDrop(object sender, DragEventArgs e)
        {
            e.Effects = _allowedEffects;
            e.Handled = true;
        }

        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Rows whose DataContext is not a WatchedTag are left alone.
            WatchedTag watchedTag = e.Row.DataContext as WatchedTag;
            if (watchedTag != null)
            {
                watchedTag.IsInEditMode = true;
            }
        }

        private void dataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            WatchedTag dataContext = e.Row.DataContext as WatchedTag;
            if (dataContext == null)
            {
                return;
            }
            // CellEditEnding fires for both commit and cancel, so the flag is cleared either way.
            dataContext.IsInEditMode = false;
        }
    }
}
