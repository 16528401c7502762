/*
 * Shows watched tags in a data grid that the user fills by dragging tag locators, plain text or
 * explorer rows onto it, each passed by name to the watch list service. When the control loads, it
 * creates a two-second dispatcher timer that refreshes every watched tag while the control is
 * visible. The timer is started and stopped as layout visibility changes. Mode changes enable or
 * disable the window and set whether the value column can be edited. Edit flags on each tag track
 * when a grid cell is being edited.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.ToolWindows.Internal;

[ExportToolWindow(ToolWindowName = "watchlist")]
internal partial class TagWatchList : ToolViewModelBase
{
	private IWatchListPropertyProvider _watchListPropertyProvider;

	private WatchListService _watchListService;

	private DispatcherTimer _refreshTimer;

	private DragDropEffects _dragDropEffects;

	private bool _loadedHandlerAttached;

	[ImportingConstructor]
	public TagWatchList(WatchListService watchListService, IDevEnvModeProvider modeProvider, IWatchListPropertyProvider watchListPropertyProvider)
		: base(modeProvider)
	{
		InitializeComponent();
		Title = Resources.Watch;
		base.Name = "watchlist";
		base.ContentId = "watchlist";
		_watchListPropertyProvider = watchListPropertyProvider;
		_watchListService = watchListService;
		// Starting and stopping the timer on layout visibility relies on this subscription.
		PropertyChanged += OnWatchListPropertyChanged;
		AttachLoadedHandler();
	}

	protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
	{
		if (args.Mode == DevEnvMode.Disconnected)
		{
			base.IsEnabled = false;
			return;
		}
		base.IsEnabled = true;
		// The column is found by a header equal to this fixed string, so changing that header in
		// the grid markup disables this lookup.
		DataGridColumn valueColumn = dataGrid.Columns.FirstOrDefault((DataGridColumn c) => (string)c.Header == "e6c09f7b-4c3b-42c5-aebe-156309165c06");
		// A negative DisplayIndex means the column is not placed in the grid, so its read-only
		// flag is left alone.
		if (valueColumn != null && valueColumn.DisplayIndex >= 0)
		{
			valueColumn.IsReadOnly = !_watchListPropertyProvider.AreValuesEditable(args.Mode == DevEnvMode.Designer);
		}
	}

	private DispatcherTimer RefreshTimer
	{
		get
		{
			return _refreshTimer;
		}
		set
		{
			// Assigning the same timer again returns early, so Tick is never subscribed twice.
			if (_refreshTimer == value)
			{
				return;
			}
			// Unhooking the old timer keeps a replaced timer from still driving refreshes.
			if (_refreshTimer != null)
			{
				_refreshTimer.Tick -= OnRefreshTimerTick;
			}
			_refreshTimer = value;
			if (_refreshTimer != null)
			{
				_refreshTimer.Tick += OnRefreshTimerTick;
			}
		}
	}

	private void OnWatchListPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Before the first Loaded there is no timer, so visibility changes are ignored until then.
		if (e.PropertyName == "IsLayoutVisible" && RefreshTimer != null)
		{
			if (IsLayoutVisible)
			{
				RefreshTimer.Start();
			}
			else
			{
				RefreshTimer.Stop();
			}
		}
	}

	private void OnWatchListLoaded(object sender, RoutedEventArgs e)
	{
		DispatcherTimer dispatcherTimer = new DispatcherTimer();
		dispatcherTimer.Interval = TimeSpan.FromSeconds(2.0);
		// The setter only unhooks Tick and does not stop the timer, so the old timer is stopped
		// here before it is replaced.
		RefreshTimer?.Stop();
		RefreshTimer = dispatcherTimer;
		RefreshTimer.Start();
		dataGrid.ItemsSource = _watchListService.WatchedTags;
		// The mode handler runs directly so the enabled state and value column match the current
		// mode once the grid has columns.
		OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(DevEnvModeProvider.Mode, default(DevEnvMode)));
	}

	private void OnRefreshTimerTick(object sender, EventArgs e)
	{
		// This check adds to the visibility-driven start and stop, and skips updates while the
		// control itself is hidden.
		if (base.Visibility == Visibility.Visible)
		{
			foreach (WatchedTag watchedTag in _watchListService.WatchedTags)
			{
				watchedTag.Update();
			}
		}
	}

	private void OnDataGridDrop(object sender, DragEventArgs e)
	{
		if (e.Data.GetDataPresent("Locator"))
		{
			foreach (string item in (IEnumerable<string>)e.Data.GetData("Locator"))
			{
				// Only the literal "Locator" prefix is removed, so the tag name itself is left
				// intact.
				_watchListService.TryAddToWatchList(item.StartsWith("Locator", StringComparison.Ordinal) ? item.Substring("Locator".Length) : item);
			}
		}
		else if (e.Data.GetDataPresent(typeof(string)))
		{
			// Plain text drops use the same prefix removal as locator drops, so text and
			// locator payloads arrive at the service in the same form.
			string rowData = e.Data.GetData(typeof(string)).ToString();
			// For example, "LocatorMotor1" becomes "Motor1", while "Motor1" passes through
			// unchanged.
			rowData = rowData.StartsWith("Locator", StringComparison.Ordinal) ? rowData.Substring("Locator".Length) : rowData;
			_watchListService.TryAddToWatchList(rowData);
		}
		else if (e.Data.GetDataPresent("CognexDesigner.IDE.explorer_row_drop"))
		{
			foreach (IBaseNode baseNode in Cognex.Designer.IDE.Explorer.DropDataFormat.GetBaseNodeList(e.Data))
			{
				// Explorer nodes whose subject is not an application component are skipped without
				// notice.
				if (baseNode.Subject is IApplicationComponent applicationComponent)
				{
					string name = applicationComponent.Handle.Name;
					_watchListService.TryAddToWatchList(name);
				}
			}
		}
	}

	private void OnDataGridDragEnter(object sender, DragEventArgs e)
	{
		// Every format that the drop handler takes, explorer rows among them, gets Copy here.
		if (e.Data.GetDataPresent(typeof(string)) || e.Data.GetDataPresent("Locator") || e.Data.GetDataPresent("CognexDesigner.IDE.explorer_row_drop"))
		{
			// The effect is kept so that DragOver, which runs repeatedly, reports the same choice.
			_dragDropEffects = DragDropEffects.Copy;
			e.Effects = DragDropEffects.Copy;
			e.Handled = true;
		}
		else
		{
			_dragDropEffects = DragDropEffects.None;
			e.Effects = _dragDropEffects;
			e.Handled = true;
		}
	}

	private void OnDataGridDragOver(object sender, DragEventArgs e)
	{
		e.Effects = _dragDropEffects;
		e.Handled = true;
	}

	private void OnDataGridBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
	{
		if (e.Row.DataContext is WatchedTag watchedTag)
		{
			// The tag is flagged during editing, and the edit-ending handler clears the flag.
			watchedTag.IsInEditMode = true;
		}
	}

	private void OnDataGridCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
	{
		if (e.Row.DataContext is WatchedTag watchedTag)
		{
			watchedTag.IsInEditMode = false;
		}
	}

	private void AttachLoadedHandler()
	{
		// The flag ensures OnWatchListLoaded is subscribed only once, even if this method is
		// called again.
		if (!_loadedHandlerAttached)
		{
			_loadedHandlerAttached = true;
			base.Loaded += OnWatchListLoaded;
		}
	}
}
