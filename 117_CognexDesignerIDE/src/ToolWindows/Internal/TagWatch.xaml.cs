#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.Implementation;

namespace Cognex.Designer.IDE.ToolWindows.Internal;

using System.ComponentModel;
using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

/// <summary>
/// Interaction logic for TagWatch.xaml
/// </summary>
[ExportToolWindow(ToolWindowName = "watchlist")]
internal partial class TagWatchList : ToolViewModelBase
{
    /// <summary>
    /// A timer for updating the values in the datagrid's UI.
    /// </summary>
    private DispatcherTimer? timer;

    /// <summary>
    /// The drag effect determined when a drag enters the datagrid.
    /// </summary>
    private DragDropEffects dragEffects;

    /// <summary>
    /// Whether the handler for the Loaded event has already been attached.
    /// </summary>
    private bool isLoadedHandlerAttached;

    /// <summary>
    /// Initializes a new instance of the <see cref="TagWatchList"/> class.
    /// </summary>
    public TagWatchList()
    {
        // InitializeComponent must run first so dataGrid exists before any handler that touches it
        // can fire.
        this.InitializeComponent();
        this.AttachLoadedHandler();
        this.PropertyChanged += this.OnPropertyChanged;
    }

    /// <summary>
    /// Gets or sets the timer, moving the tick handler from the old timer to the new one.
    /// </summary>
    private DispatcherTimer? Timer
    {
        get
        {
            return this.timer;
        }

        set
        {
            // Assigning the same timer again returns early, so the tick handler is never
            // subscribed twice on one timer.
            if (this.timer == value)
            {
                return;
            }

            if (this.timer != null)
            {
                // Detaching from the old timer stops it from raising ticks into this instance
                // after it has been replaced.
                this.timer.Stop();
                this.timer.Tick -= this.Event_Tick;
            }

            this.timer = value;

            if (this.timer != null)
            {
                this.timer.Tick += this.Event_Tick;
            }
        }
    }

    /// <summary>
    /// Handles changes in the developer environment mode (Offline, Online, TestMode).
    /// </summary>
    /// <param name="sender">
    /// Usually the instance of Cognex.Designer.Editor.Modes.DevEnvModeProvider.
    /// </param>
    /// <param name="args">
    /// Provides the new developer environment mode.
    /// </param>
    protected override void OnDevEnvModeChanged(
        object? sender,
        Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs args)
    {
        // disable when offline
        if (args.Mode == DevEnvMode.Disconnected)
        {
            this.IsEnabled = false;
        }
        else
        {
            this.IsEnabled = true;

            // Presentation column is editable only when the property provider allows it
            var presentationColumn = this.dataGrid.Columns
                .FirstOrDefault(c => (string)c.Header == GivenCultureInfoText.PresentationColumnHeader);

            // A column whose header matches but has a negative DisplayIndex is not yet placed in
            // the grid, so its read-only state is left alone.
            if (presentationColumn != null && presentationColumn.DisplayIndex >= 0)
            {
                // Editing is allowed only when the provider permits it for the current mode, with
                // TestMode passed as true and Online as false.
                presentationColumn.IsReadOnly =
                    !this.WatchListPropertyProvider.AreValuesEditable(args.Mode == DevEnvMode.Run);
            }
        }
    }

    /// <summary>
    /// Attaches the handler for the Loaded event once.
    /// </summary>
    private void AttachLoadedHandler()
    {
        if (this.isLoadedHandlerAttached)
        {
            return;
        }

        this.isLoadedHandlerAttached = true;
        // The flag keeps OnLoaded from being attached twice; a second attachment would run
        // OnLoaded twice per load and build a second timer.
        this.Loaded += this.OnLoaded;
    }

    /// <summary>
    /// Starts the timer while the control is visible in the layout and stops it otherwise.
    /// </summary>
    /// <param name="sender">The instance from which this event arises.</param>
    /// <param name="e">Event parameters.</param>
    private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        // Before OnLoaded has created the timer, visibility changes are ignored; OnLoaded starts
        // the timer unconditionally once it runs.
        if (e.PropertyName == nameof(this.IsLayoutVisible) && this.Timer != null)
        {
            if (this.IsLayoutVisible)
            {
                this.Timer.Start();
            }
            else
            {
                this.Timer.Stop();
            }
        }
    }

    /// <summary>
    /// The controls are set up, let's load the grid with the data.
    /// </summary>
    /// <param name="sender">The instance from which this event arises.</param>
    /// <param name="e">Event parameters.</param>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // The grid binds directly to the service's collection, so items added by a drop appear
        // without reloading.
        this.dataGrid.ItemsSource = this.WatchListService.WatchedTags;

        // Initially align the behavior of this UI control accordingly to the current developer environment mode.
        this.OnDevEnvModeChanged(
            this,
            new Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs(this.DevEnvModeProvider.Mode, default(DevEnvMode)));

        // regularly update the table's UI with the values from the service
        Timer = new DispatcherTimer();
        // Values refresh at most once every two seconds, so a displayed value can lag the live
        // value by up to that interval.
        Timer.Interval = TimeSpan.FromSeconds(2);
        Timer.Start();
    }

    /// <summary>
    /// This event is raised regularly by the timer.
    /// </summary>
    /// <param name="sender">The instance from which this event arises (here the timer instance).</param>
    /// <param name="e">Event parameters.</param>
    private void Event_Tick(object? sender, EventArgs e)
    {
        // There is no need to work when this control is not visible to the user.
        if (this.Visibility == Visibility.Visible)
        {
            // Ticks still arrive while the control is hidden; this check skips the per-tag Update
            // calls in that case.
            foreach (var tag in this.WatchListService.WatchedTags)
            {
                tag.Update();
            }
        }
    }

    /// <summary>
    /// Drop over the DatGrid
    /// </summary>
    /// <param name="sender"> Datagrid</param>
    /// <param name="e">Drop event args.</param>
    private void DataGridDrop(object sender, DragEventArgs e)
    {
        // tag drags
        if (e.Data.GetDataPresent("tag"))
        {
            // Leading double quotes are stripped from each name before it is added; any trailing
            // quote is kept.
            foreach (string s in (IEnumerable<string>)e.Data.GetData("tag"))
            {
                this.WatchListService.TryAddToWatchList(s.TrimStart(['"']));
            }
        }

        // frame-, root-, microflow primitive drags
        else if (e.Data.GetDataPresent(typeof(string)))
        {
            // If the string data converts to null, null is passed on to TryAddToWatchList.
            string? url = e.Data.GetData(typeof(string)).ToString()?.TrimStart(['"']);
            this.WatchListService.TryAddToWatchList(url);
        }

        // Handling drops of multiple selected objects from a tree
        else if (e.Data.GetDataPresent("System.Collections.ObjectModel.ReadOnlyCollection`1[[Cognex.Designer.IDE.Explorer.IBaseNode]]"))
        {
            foreach (var node in DropDataFormat.GetBaseNodeList(e.Data))
            {
                // Nodes whose subject is not an application component are skipped instead of
                // ending the whole drop.
                if (node.Subject is not IApplicationComponent)
                {
                    continue;
                }

                string tagName = ((IApplicationComponent)node.Subject).Handle.Name;
                this.WatchListService.TryAddToWatchList(tagName);
            }
        }
    }

    private void OnMouseDragOver(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent("tag") ||
            e.Data.GetDataPresent(typeof(string)) ||
            e.Data.GetDataPresent("System.Collections.ObjectModel.ReadOnlyCollection`1[[Cognex.Designer.IDE.Explorer.IBaseNode]]"))
        {
            // "tag", plain string and tree-node data are offered Copy, matching what DataGridDrop
            // can handle.
            this.dragEffects = DragDropEffects.Copy;
        }
        else
        {
            this.dragEffects = DragDropEffects.None;
        }

        e.Effects = this.dragEffects;
        e.Handled = true;
    }

    /// <summary>
    /// Applies the drag effect determined when the drag entered the datagrid.
    /// </summary>
    /// <param name="sender">The instance from which this event arises.</param>
    /// <param name="e">Event parameters.</param>
    private void OnDragOver(object sender, DragEventArgs e)
    {
        // The effect decided on DragEnter is reused for every DragOver, so the data is examined
        // only once per entry.
        e.Effects = this.dragEffects;
        e.Handled = true;
    }

    /// <summary>
    /// Fired when the user begins editing a watch.
    /// </summary>
    /// <param name="sender">The instance from which this event arises.</param>
    /// <param name="e">Event parameters.</param>
    private void DataGridBeginningEdit(object? sender, DataGridBeginningEditEventArgs e)
    {
        var watch = e.Row.DataContext as WatchedTag;

        if (watch != null)
        {
            // The flag is set when editing begins and cleared in DataGridCellEditEnding; rows
            // whose DataContext is not a WatchedTag are ignored.
            watch.IsInEditMode = true;
        }
    }

    /// <summary>
    /// Fired when the user exits edit-mode.
    /// </summary>
    /// <param name="sender">The instance from which this event arises.</param>
    /// <param name="e">Event parameters.</param>
    private void DataGridCellEditEnding(object? sender, DataGridCellEditEndingEventArgs e)
    {
        var watch = e.Row.DataContext as WatchedTag;

        if (watch != null)
        {
            // The flag is cleared whether the edit is committed or cancelled.
            watch.IsInEditMode = false;
        }
    }
}
