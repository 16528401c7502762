/*
 * Shows the service's watched tags in a data grid, refreshes them on a two-second timer, and adds
 * tags dropped onto the grid. AttachLoadedHandler hooks OnLoaded once; each Loaded builds a fresh
 * timer, binds the grid and applies the current mode. The timer starts and stops as
 * IsLayoutVisible changes, and its ticks update tags only while the control is visible. Drag enter
 * picks the drag effect, which drag over reuses, and the drop reads one of three data formats in a
 * fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using System.ComponentModel;
using Cognex.Designer.IDE.Explorer;
using ICSharpCode.TreeView;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.Utils;

namespace Cognex.Designer.IDE.ToolWindows.Internal
{
	/// <summary>
	/// Interaction logic for TagWatchList.xaml
	/// </summary>
	internal partial class TagWatchList : ToolViewModelBase
	{
		/// <summary>
		/// Replaced on every Loaded; its Tick subscription is managed only through the RefreshTimer
		/// setter.
		/// </summary>
		private DispatcherTimer refreshTimer;
		/// <summary>
		/// Chosen once in DragEnter and replayed on each DragOver, so the format checks run once
		/// per drag.
		/// </summary>
		private DragDropEffects dragEffects;
		/// <summary>
		/// Prevents a second subscription, which would run OnLoaded twice per Loaded event.
		/// </summary>
		private bool isLoadedHandlerAttached;

		protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
		{
			// Test mode disables the whole control and leaves the Value column's read-only setting
			// as it was.
			if (args.Mode == DevEnvMode.Test)
			{
				IsEnabled = false;
				return;
			}

			IsEnabled = true;

			// The column is found by its header text; with no match or a negative DisplayIndex
			// nothing changes.
			var column = dataGrid.Columns.FirstOrDefault(c => ((string)c.Header) == "Value");
			if (column == null)
			{
				return;
			}

			if (column.DisplayIndex < 0)
			{
				return;
			}

			// The Value column found above gets the read-only setting directly, whatever its
			// display position.
			column.IsReadOnly = !((IWatchListPropertyProvider)watchListPropertyProvider).AreValuesEditable(args.Mode == DevEnvMode.TestRunning);
		}

		private DispatcherTimer RefreshTimer
		{
			get { return refreshTimer; }
			set
			{
				// Assigning the same instance does nothing; otherwise Tick moves from the old
				// timer to the new one.
				if (refreshTimer != value)
				{
					if (refreshTimer != null)
					{
						refreshTimer.Tick -= OnRefreshTimerTick;
					}

					refreshTimer = value;

					if (refreshTimer != null)
					{
						refreshTimer.Tick += OnRefreshTimerTick;
					}
				}
			}
		}

		private void OnLayoutPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (string.Equals(e.PropertyName, nameof(IsLayoutVisible), StringComparison.Ordinal))
			{
				var timer = RefreshTimer;
				// Before the first Loaded there is no timer, so visibility changes are ignored
				// until then.
				if (timer != null)
				{
					if (IsLayoutVisible)
					{
						timer.Start();
					}
					else
					{
						timer.Stop();
					}
				}
			}
		}

		/// <summary>
		/// Each Loaded event builds a new timer; the previous one is stopped here and unhooked by
		/// the setter.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			if (RefreshTimer != null)
			{
				RefreshTimer.Stop();
			}

			var timer = new DispatcherTimer();
			timer.Interval = TimeSpan.FromSeconds(2);
			RefreshTimer = timer;
			RefreshTimer.Start();

			dataGrid.ItemsSource = watchListService.WatchedTags;
			// Applies the current mode right away, so the enabled state and the Value column match
			// it without waiting for a mode change event.
			OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(DevEnvModeProvider.Mode, DevEnvMode.Design));
		}

		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			// The timer can keep running while the control is hidden, so this skips the per-tag
			// updates.
			if (Visibility != Visibility.Visible)
			{
				return;
			}

			foreach (var tag in watchListService.WatchedTags)
			{
				tag.Update();
			}
		}

		private void OnDataGridDrop(object sender, DragEventArgs e)
		{
			// The tag-list format wins over the others; a leading '|' is trimmed, so "|Cam1" is
			// added as "Cam1".
			if (e.Data.GetDataPresent("CF_WIZARDS2_TAGS"))
			{
				var tags = (IEnumerable<string>)e.Data.GetData("CF_WIZARDS2_TAGS");
				foreach (var tag in tags)
				{
					watchListService.TryAddToWatchList(tag.TrimStart('|'));
				}

				return;
			}

			string fileName;
			// A plain string drop is treated as one tag name, also trimmed of leading '|'.
			if (e.Data.GetDataPresent(typeof(string)))
			{
				fileName = e.Data.GetData(typeof(string)).ToString().TrimStart('|');
				watchListService.TryAddToWatchList(fileName);
				return;
			}

			if (e.Data.GetDataPresent("CF_NODE_LIST"))
			{
				var nodes = DropDataFormat.GetBaseNodeList(e.Data);
				foreach (var node in nodes)
				{
					string name;
					// Nodes whose Subject is not an IApplicationComponent are skipped; the rest
					// add their handle's name.
					if (node.Subject is IApplicationComponent)
					{
						name = ((IApplicationComponent)node.Subject).Handle.Name;
					}
					else
					{
						continue;
					}

					watchListService.TryAddToWatchList(name);
				}
			}
		}

		private void OnDataGridDragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("CF_WIZARDS2_TAGS"))
			{
				dragEffects = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent(typeof(string)))
			{
				dragEffects = DragDropEffects.Copy;
			}
			else if (e.Data.GetDataPresent("CF_NODE_LIST"))
			{
				dragEffects = DragDropEffects.Copy;
			}
			else
			{
				// Any other data shows the no-drop cursor, matching the formats OnDataGridDrop
				// accepts.
				dragEffects = DragDropEffects.None;
			}

			e.Effects = dragEffects;
			e.Handled = true;
		}

		private void OnDataGridDragOver(object sender, DragEventArgs e)
		{
			e.Effects = dragEffects;
			e.Handled = true;
		}

		private void OnDataGridBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			var item = e.Row.DataContext as WatchedTag;
			if (item == null)
			{
				return;
			}

			// Reset in OnDataGridCellEditEnding, which WPF raises for both commit and cancel.
			item.IsInEditMode = true;
		}

		private void OnDataGridCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			var item = e.Row.DataContext as WatchedTag;
			if (item == null)
			{
				return;
			}

			item.IsInEditMode = false;
		}

		private void AttachLoadedHandler()
		{
			if (isLoadedHandlerAttached)
			{
				return;
			}

			isLoadedHandlerAttached = true;
			Loaded += OnLoaded;
		}
	}
}
