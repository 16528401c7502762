/*
 * Shows the tags held by a watch-list service in a grid, refreshes their values every two seconds
 * and adds tags that are dropped onto the window. OnLoaded creates the refresh timer, binds the
 * grid to the service's tags and applies the current environment mode. Layout-visibility changes
 * start or stop the timer. OnDragEnter picks the drop effect once, and OnDragOver repeats it for
 * the rest of the drag.
 */
using Cognex.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
	/// <summary>
	/// Interaction logic for TagWatchList.xaml
	/// </summary>
	internal partial class TagWatchList : ToolViewModelBase
	{
		private DispatcherTimer _refreshTimer;
		private WatchListService _watchListService;
		private IWatchListPropertyProvider _propertyProvider;
		/// <summary>
		/// Set in OnDragEnter and reused by OnDragOver, so the format checks run once per drag.
		/// </summary>
		private DragDropEffects _dragEffects;
		private bool _isLoadedHandlerAttached;

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			// On shutdown the control is disabled and the column is left unchanged.
			if (args.Mode == DevEnvMode.ShutDown)
			{
				IsEnabled = false;
				return;
			}
			IsEnabled = true;
			var column = dataGrid.Columns.FirstOrDefault(c => (string)c.Header == "Confidence");
			// The column is found by its header text and skipped if it is missing or has a
			// negative DisplayIndex.
			if (column == null || column.DisplayIndex < 0)
				return;
			// The provider is told whether test mode has started and decides if values may be
			// edited.
			column.IsReadOnly = !_propertyProvider.AreValuesEditable(args.Mode == DevEnvMode.TestModeStarted);
		}

		private DispatcherTimer RefreshTimer
		{
			get
			{
				return _refreshTimer;
			}
			set
			{
				// Assigning the same timer again does nothing, so Tick is never subscribed twice.
				if (_refreshTimer == value)
					return;
				if (_refreshTimer != null)
				{
					// The old timer is stopped and unhooked so it no longer calls OnTick.
					_refreshTimer.Stop();
					_refreshTimer.Tick -= OnTick;
				}
				_refreshTimer = value;
				if (_refreshTimer != null)
				{
					_refreshTimer.Tick += OnTick;
				}
			}
		}

		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Nothing happens before OnLoaded has created the timer.
			if (e.PropertyName != "IsLayoutVisible" || RefreshTimer == null)
				return;
			if (IsLayoutVisible)
				RefreshTimer.Start();
			else
				RefreshTimer.Stop();
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			var timer = new DispatcherTimer();
			timer.Interval = TimeSpan.FromSeconds(2.0);
			// Assigning through the property hooks Tick and stops a timer left from an earlier
			// load.
			RefreshTimer = timer;
			RefreshTimer.Start();
			dataGrid.ItemsSource = _watchListService.WatchedTags;
			// Replays the current mode, with None as the previous mode, so the column's
			// editability matches the mode at load time.
			OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(DevEnvModeProvider.Mode, DevEnvMode.None));
		}

		private void OnTick(object sender, EventArgs e)
		{
			// Skips updates while the control is hidden, even if the timer runs.
			if (Visibility != Visibility.Visible)
				return;
			foreach (WatchedTag watchedTag in _watchListService.WatchedTags)
				watchedTag.Update();
		}

		private void OnDrop(object sender, DragEventArgs e)
		{
			// Formats are tried in this order and only the first match is used. TrimStart removes
			// any leading characters that appear in the separator string.
			if (e.Data.GetDataPresent(Resources.CopyWatchVariablePaths))
			{
				foreach (string str in (IEnumerable<string>)e.Data.GetData(Resources.CopyWatchVariablePaths))
					_watchListService.TryAddToWatchList(str.TrimStart(Resources.NamespaceSeparator.ToCharArray()));
			}
			else if (e.Data.GetDataPresent(typeof(string)))
			{
				string str = e.Data.GetData(typeof(string)).ToString().TrimStart(Resources.NamespaceSeparator.ToCharArray());
				_watchListService.TryAddToWatchList(str);
			}
			else
			{
				if (!e.Data.GetDataPresent(Resources.NodeSelection))
					return;
				// Only nodes whose subject is an application component are added, by the name of
				// their handle.
				foreach (IBaseNode node in Cognex.Designer.IDE.Explorer.DropDataFormat.GetBaseNodeList(e.Data))
				{
					if (!(node.Subject is IApplicationComponent))
						continue;
					string str = ((IApplicationComponent)node.Subject).Handle.Name;
					_watchListService.TryAddToWatchList(str);
				}
			}
		}

		private void OnDragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(Resources.CopyWatchVariablePaths))
			{
				_dragEffects = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(typeof(string)))
			{
				_dragEffects = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(Resources.NodeSelection))
			{
				_dragEffects = DragDropEffects.Copy;
			}
			else
			{
				_dragEffects = DragDropEffects.None;
			}
			e.Effects = _dragEffects;
			// Marking the event handled keeps this effect from being overridden.
			e.Handled = true;
		}

		private void OnDragOver(object sender, DragEventArgs e)
		{
			e.Effects = _dragEffects;
			e.Handled = true;
		}

		private void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			// Marks the row's tag as being edited until OnCellEditEnding clears the flag.
			var watchedTag = e.Row.DataContext as WatchedTag;
			if (watchedTag == null)
				return;
			watchedTag.IsInEditMode = true;
		}

		private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			var watchedTag = e.Row.DataContext as WatchedTag;
			if (watchedTag == null)
				return;
			watchedTag.IsInEditMode = false;
		}

		private void AttachLoadedHandler()
		{
			// Guards against subscribing OnLoaded more than once.
			if (_isLoadedHandlerAttached)
				return;
			_isLoadedHandlerAttached = true;
			Loaded += OnLoaded;
		}
	}
}
