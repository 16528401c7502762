namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using Cognex.Designer.Core;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Internal.Services;
    using Cognex.Designer.IDE.Explorer;

    /// <summary>
    /// Interaction logic for TagWatchList.xaml
    /// </summary>
    internal partial class TagWatchList : ToolViewModelBase
    {
        /// <summary>
        /// Created only on Loaded, so it stays null until then and the visibility handler skips
        /// start/stop before that.
        /// </summary>
        private DispatcherTimer watchUpdateTimer;

        /// <summary>
        /// Computed once in DragEnter and reused by every DragOver of the same drag.
        /// </summary>
        private DragDropEffects dragEffects;

        /// <summary>
        /// Gets or sets the timer that polls the watched tags; its Tick is wired to the update logic.
        /// </summary>
        private DispatcherTimer WatchUpdateTimer
        {
            get
            {
                return this.watchUpdateTimer;
            }

            set
            {
                // Reassigning the same timer would otherwise hook Tick a second time and refresh
                // every tag twice per interval.
                if (this.watchUpdateTimer == value)
                {
                    return;
                }

                if (this.watchUpdateTimer != null)
                {
                    // Unhooking the old timer keeps a replaced instance from still driving
                    // updates.
                    this.watchUpdateTimer.Stop();
                    this.watchUpdateTimer.Tick -= this.WatchUpdateTimer_Tick;
                }

                this.watchUpdateTimer = value;

                if (this.watchUpdateTimer != null)
                {
                    this.watchUpdateTimer.Tick += this.WatchUpdateTimer_Tick;
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            DataGridColumn typeColumn = null;

            if (args.Mode == DevEnvMode.Runtime)
            {
                // In Runtime the whole window is disabled and the column setup below is skipped.
                this.IsEnabled = false;
                return;
            }

            this.IsEnabled = true;

            // The column is found by header text, so renaming the header constant silently stops
            // the read-only toggle.
            typeColumn = this.dataGrid.Columns.FirstOrDefault(c => (string)c.Header == DataGridColumnHeaders.Type);

            if (typeColumn != null && typeColumn.DisplayIndex >= 0)
            {
                // The found column is updated directly, whatever its display position.
                typeColumn.IsReadOnly = !this.WatchListPropertyProvider.AreValuesEditable(args.Mode == DevEnvMode.TestMode);
            }
        }

        /// <summary>
        /// Starts or stops the update timer when the layout visibility of the tool changes.
        /// </summary>
        private void TagWatchList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The null check covers visibility changes raised before Loaded has created the timer.
            if (e.PropertyName == "IsLayoutVisible" && this.WatchUpdateTimer != null)
            {
                // Don't continue updating the variables values if we are not visible.
                if (this.IsLayoutVisible)
                {
                    this.WatchUpdateTimer.Start();
                }
                else
                {
                    this.WatchUpdateTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Hooks the Loaded event once.
        /// </summary>
        private void AttachLoadedHandler()
        {
            // The flag prevents a second subscription, which would create a second timer on every
            // load.
            if (!this.loadedHandlerAttached)
            {
                this.loadedHandlerAttached = true;
                this.Loaded += this.TagWatchList_Loaded;
            }
        }

        /// <summary>
        /// Starts polling the watched tags once the control is loaded.
        /// </summary>
        private void TagWatchList_Loaded(object sender, RoutedEventArgs e)
        {
            // Start the update loop.
            this.WatchUpdateTimer = new DispatcherTimer();
            // Every tick updates all watched tags on the UI thread, so a shorter interval costs
            // more with long lists.
            this.WatchUpdateTimer.Interval = TimeSpan.FromSeconds(2);
            this.WatchUpdateTimer.Start();

            // Begin initializing the data only now that we are loaded.
            this.dataGrid.ItemsSource = this.WatchListService.WatchedTags;

            // Applies the current mode now, because mode changes raised before loading found no
            // grid items to configure.
            this.OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(this.DevEnvModeProvider.Mode, DevEnvMode.Designer));
        }

        /// <summary>
        /// Refreshes every watched tag while this widget is visible.
        /// </summary>
        private void WatchUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Tick can still fire while layout-visible but collapsed or hidden; such ticks are
            // skipped rather than stopping the timer.
            if (this.Visibility != Visibility.Visible)
            {
                return;
            }

            foreach (WatchedTag wt in this.WatchListService.WatchedTags)
            {
                wt.Update();
            }
        }

        /// <summary>
        /// OnDrop implementation to accept tag names and application component drops.
        /// </summary>
        private void dataGrid_Drop(object sender, DragEventArgs e)
        {
            // String arrays are checked before single strings so a multi-name drag adds every
            // name.
            if (e.Data.GetDataPresent(typeof(string[]))) // to receive several tag names at once
            {
                foreach (string tagName in (IEnumerable<string>)e.Data.GetData(typeof(string[])))
                {
                    // Only leading quotes are trimmed; a name dragged as "Tag" keeps its trailing
                    // quote.
                    this.WatchListService.TryAddToWatchList(tagName.TrimStart(@"""".ToCharArray()));
                }
            }
            else if (e.Data.GetDataPresent(typeof(string)))  // to receive "normal" tags, drag them from the code editor to the "Watch" tool window.
            {
                string dataString = e.Data.GetData(typeof(string)).ToString();

                // Trim double quotes from tag names dragged from the customer's script
                dataString = dataString.TrimStart(@"""".ToCharArray());
                this.WatchListService.TryAddToWatchList(dataString);
            }
            else if (e.Data.GetDataPresent(DropDataFormat.SelectedExplorerItems))
            {
                // to receive app component tags, drag them from the Simulation Mode Explorer to the watch list
                IEnumerable<IBaseNode> nodeList = DropDataFormat.GetBaseNodeList(e.Data);

                foreach (IBaseNode node in nodeList)
                {
                    // Explorer nodes whose subject is not an application component are ignored
                    // without feedback.
                    if (node.Subject is IApplicationComponent)
                    {
                        string variableName = ((IApplicationComponent)node.Subject).Handle.Name;
                        this.WatchListService.TryAddToWatchList(variableName);
                    }
                }
            }
        }

        /// <summary>
        /// OnDragEnter implementation - decides whether the dragged data can be dropped.
        /// </summary>
        private void dataGrid_DragEnter(object sender, DragEventArgs e)
        {
            // Every format that Drop can handle gets Copy here.
            if (e.Data.GetDataPresent(typeof(string[])) || e.Data.GetDataPresent(typeof(string)) || e.Data.GetDataPresent(DropDataFormat.SelectedExplorerItems))
            {
                this.dragEffects = DragDropEffects.Copy;
            }
            else
            {
                this.dragEffects = DragDropEffects.None;
            }

            e.Effects = this.dragEffects;
            // Handled stops the grid's own drag handling from overriding the chosen effect.
            e.Handled = true;
        }

        /// <summary>
        /// OnDragOver implementation - applies the effect decided on drag enter and marks the event as handled to prevent the event to propagate to underlying controls.
        /// </summary>
        private void dataGrid_DragOver(object sender, DragEventArgs e)
        {
            e.Effects = this.dragEffects;
            e.Handled = true;
        }

        /// <summary>
        /// Marks the edited tag as being in edit mode.
        /// </summary>
        private void dataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Rows without a WatchedTag context, such as a new-item placeholder, are left alone.
            WatchedTag wt = e.Row.DataContext as WatchedTag;
            if (wt != null)
            {
                wt.IsInEditMode = true;
            }
        }

        /// <summary>
        /// Marks the edited tag as no longer being in edit mode.
        /// </summary>
        private void dataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            WatchedTag dataContext = e.Row.DataContext as WatchedTag;
            if (dataContext != null)
            {
                // Runs on commit and on cancel alike, so the tag always leaves edit mode.
                dataContext.IsInEditMode = false;
            }
        }
    }
}
