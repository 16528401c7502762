/*
 * Backs the tag watch tool window: it shows the watch list service's tags in a data grid,
 * refreshes them every two seconds and adds tags dropped onto the window. On load it binds the
 * grid to the service's collection, recreates the refresh timer and applies the current mode's
 * editability. A mode change disables the window in Test mode and otherwise lets the property
 * provider decide whether the ID column is read-only. The timer pauses while the layout is hidden,
 * and ticks do nothing while the control is not visible. Drag enter picks the drag effect that
 * drag over reuses, and drop passes the dropped names to the service's TryAddToWatchList.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.WatchList;
using Cognex.Designer.IDE.Controls.WatchList.Columns;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Internal.Utils;
using Cognex.Designer.IDE.Properties;
using Cognex.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Cognex.Designer.IDE.ToolWindows.Internal;

[ExportToolWindow(ToolWindowName = "watchlist")]
internal partial class TagWatchList : ToolViewModelBase
{
    [System.Composition.ImportingConstructor]
    public TagWatchList(WatchListService watchListService, IDevEnvModeProvider modeProvider, IWatchListPropertyProvider watchListPropertyProvider) :
        base(modeProvider)
	{
		this.InitializeComponent();

        _watchListService = watchListService;
        Name = nameof(TagWatchList);
        Title = Cognex.Designer.IDE.Properties.Resources.Watch;
        ContentId = nameof(TagWatchList);
        _watchListPropertyProvider = watchListPropertyProvider;

        // Pauses refreshing while the layout is hidden and resumes it when shown; the null check
        // skips this until OnLoaded has created the timer.
        PropertyChanged += (a, b) =>
        {
            if (b.PropertyName == nameof(IsLayoutVisible) && _dispatcherTimer != null)
            {
                if (!IsLayoutVisible)
                    _dispatcherTimer.Stop();
                else
                    _dispatcherTimer.Start();
            }
        };

        RegisterEvents();
	}

    protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
    {
        // Test mode only disables the window and returns, so the ID column keeps whatever
        // read-only state it had before.
        if (args.Mode == DevEnvMode.Test)
        {
            IsEnabled = false;
            return;
        }

        IsEnabled = true;

        // The column is found by comparing its header text with the localized ID resource string.
        var idColumn =
            dataGrid.Columns.FirstOrDefault(c => (string)c.Header == Resources.ID);

        // If that column is missing or has no display position yet, nothing more is changed.
        if (idColumn == null || idColumn.DisplayIndex < 0)
            return;

        // The flag is set on the ID column found above, whatever its display position.
        idColumn.IsReadOnly = !_watchListPropertyProvider.AreValuesEditable(args.Mode == DevEnvMode.TestModeStarted);
    }
}

partial class TagWatchList
{
    private DispatcherTimer? _dispatcherTimer;

    private void OnLoaded(object a, RoutedEventArgs b)
    {
        dataGrid.ItemsSource = _watchListService.WatchedTags;

        // Loaded can fire again when the control is reloaded, so the old timer is stopped and
        // unhooked to keep ticks from doubling.
        if (this._dispatcherTimer != null)
        {
            this._dispatcherTimer.Stop();
            this._dispatcherTimer.Tick -= OnDispatcherTimerElapsed;
        }

        this._dispatcherTimer = new DispatcherTimer
        {
            Interval = TimeSpan.FromSeconds(2),
        };

        this._dispatcherTimer.Tick += OnDispatcherTimerElapsed;
        this._dispatcherTimer.Start();
        // Applies the enabled and read-only state for the mode in effect now, rather than waiting
        // for the next mode change.
        this.OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(DevEnvModeProvider.Mode, DevEnvMode.Design));
    }

    private void OnDispatcherTimerElapsed(object? a, EventArgs b)
    {
        // This is a second guard beside the timer pause: a tick does nothing unless the control
        // itself is Visible.
        if (Visibility != Visibility.Visible) 
            return;

        foreach (var t in _watchListService.WatchedTags)
            t.Update();
    }

    private void OnDrop(object a, DragEventArgs b)
    {
        // Formats are tried in the order file drop, string, explorer node list, and only the first
        // one present is handled.
        if (b.Data.GetDataPresent(DataFormats.FileDrop))
        {
            var arrData = ((IEnumerable<string>)b.Data.GetData(DataFormats.FileDrop)).GetEnumerator();
            try
            {
                while (arrData.MoveNext())
                {
                    var strTag = arrData.Current;

                    // Every leading '#' is removed, so a dropped '##Tag1' is added as 'Tag1'.
                    _watchListService.TryAddToWatchList(strTag.TrimStart("#".ToCharArray()));

                }
            }
            finally
            {
                arrData?.Dispose();
            }
            return;
        }

        if (b.Data.GetDataPresent(typeof(string)))
        {
            _watchListService.TryAddToWatchList(b.Data.GetData(typeof(string)).ToString().TrimStart("#".ToCharArray()));
            return;
        }

        if (!b.Data.GetDataPresent("BaseNodeList$"))
            return;

        var nodes = DropDataFormat.GetBaseNodeList(b.Data);
        foreach (var node in nodes)
        {
            // Only nodes whose subject is an application component add a tag, named by the
            // component's handle; other nodes are skipped.
            if (node.Subject is not IApplicationComponent)
                continue;

            var assetName = ((IApplicationComponent)node.Subject).Handle.Name;
            _watchListService.TryAddToWatchList(assetName);
        }
    }

    private void OnTagWatchListDragEnter(object sender, DragEventArgs e)
    {
        // Every format that OnDrop accepts, explorer nodes among them, gets the copy effect here.
        if (e.Data.GetDataPresent(DataFormats.FileDrop))
            _dragDropEffects = DragDropEffects.Copy;
        else if (e.Data.GetDataPresent(typeof(string)))
            _dragDropEffects = DragDropEffects.Copy;
        else if (e.Data.GetDataPresent("BaseNodeList$"))
            _dragDropEffects = DragDropEffects.Copy;
        else
            _dragDropEffects = DragDropEffects.None;
        e.Effects = _dragDropEffects;
        e.Handled = true;
    }

    private void OnTagWatchListDragOver(object sender, DragEventArgs e)
    {
        // Reuses the effect chosen on drag enter instead of inspecting the data again.
        e.Effects = _dragDropEffects;
        e.Handled = true;
    }

    private void OnDataGridBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
    {
        if (e.Row.DataContext is WatchedTag watchedTag)
        {
            // The tag stays marked as being edited until OnDataGridCellEditEnding clears the mark,
            // which happens whether the edit is committed or cancelled.
            watchedTag.IsInEditMode = true;
        }
    }

    private void OnDataGridCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
    {
        if (e.Row.DataContext is not WatchedTag watchedTag)
            return;

        watchedTag.IsInEditMode = false;
    }

    private void RegisterEvents()
    {
        // The flag keeps the Loaded handler from being attached more than once.
        if (!_eventsRegistered)
        {
            _eventsRegistered = true;
            this.Loaded += this.OnLoaded;
        }
    }
}
