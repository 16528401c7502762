/*
 * Shows a function-tree listing for the active spreadsheet editor's display and turns the control
 * on or off to match that display's state. On each subject change it removes and re-adds its
 * handlers on the current display so that each one is attached only once. It shows the tree if a
 * device is present and not disconnected, and clears the view otherwise. A static weak table
 * caches one listing and view model per display, and an entry is rebuilt when the display's
 * InSight object differs from the cached one.
 */
using System;
using System.Annotations;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls.Wpf;
using Cognex.InSight.Controls.Display;
using System.Runtime.CompilerServices;
using Cognex.InSight.Internal;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
	/// <summary>
	/// Interaction logic for ToolboxEdit.xaml
	/// </summary>
	public partial class ToolboxEdit : EditorContent
	{
		public ToolboxEdit()
		{
			InitializeComponent();
		}

		private async void AttachDialogContext()
		{
			DialogContext context = await TopLevelDialogContext.GetCurrentContext();
			DialogContext.SetDialogContext(this, context);
		}

		#region wrapper for SpreadsheetEditor
		/// <summary>
		/// Null when the active editor is not a SpreadsheetEditor or has no display, so every
		/// caller checks before using it.
		/// </summary>
		[CanBeNull]
		internal SolmetorInSightDisplay CurrentDisplay
		{
			get
			{
				var spreadSheetEditor = ActiveEditor as SpreadsheetEditor;
				if (spreadSheetEditor == null || spreadSheetEditor.Display == null)
					return null;

				return spreadSheetEditor.Display;
			}
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			UnsubscribeEvents();

			SpreadsheetEditor spreadSheetEditor = ActiveEditor as SpreadsheetEditor;

			// The tree is built from the device's function table, so it is built only when an
			// InSight object exists and is not disconnected.
			if (spreadSheetEditor != null
				&& spreadSheetEditor.Display != null
				&& spreadSheetEditor.Display.InSight != null
				&& spreadSheetEditor.Display.InSight.State != SolmetorInSightState.Disconnected)
			{
				ShowFunctionTree(spreadSheetEditor.Display);
			}
			else
			{
				// Clearing DataContext here is what lets OnInSightStateChanged see later that no
				// tree is shown.
				FunctionTreeListingHost.Content = null;
				PrimaryContent.DataContext = null;
			}

			SubscribeEvents();
			UpdateEnabledState();
		}

		/// <summary>
		/// Keys are held weakly, so an entry lives only as long as its display, and the InSight
		/// inside is a WeakReference so a cached entry does not keep the device alive.
		/// </summary>
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<SolmetorInSightDisplay, FunctionTreeCacheEntry> FunctionTreeCache =
			new System.Runtime.CompilerServices.ConditionalWeakTable<SolmetorInSightDisplay, FunctionTreeCacheEntry>();

		private class FunctionTreeCacheEntry
		{
			public WeakReference<SolmetorInSight> InSight;
			public FunctionTreeListing Listing;
			public FunctionTreeViewModel ViewModel;
		}

		private void ShowFunctionTree(SolmetorInSightDisplay insDisplay)
		{
			FunctionTreeCacheEntry entry = GetFunctionTree(insDisplay.InSight, insDisplay);
			FunctionTreeListingHost.Content = entry.Listing;
			PrimaryContent.DataContext = entry.ViewModel;
		}

		#region event handler definitions

		private void SubscribeEvents()
		{
			SolmetorInSightDisplay insDisplay = CurrentDisplay;
			if (insDisplay != null)
			{
				insDisplay.Edit.InsertFunction.EnabledChanged += OnDisplayStateChanged;
				insDisplay.StateChanged += OnDisplayStateChanged;

				if (insDisplay.InSight != null)
				{
					insDisplay.InSight.StateChanged += OnInSightStateChanged;
				}
			}
		}

		private void UnsubscribeEvents()
		{
			SolmetorInSightDisplay insDisplay = CurrentDisplay;
			if (insDisplay != null)
			{
				insDisplay.Edit.InsertFunction.EnabledChanged -= OnDisplayStateChanged;
				insDisplay.StateChanged -= OnDisplayStateChanged;

				if (insDisplay.InSight != null)
				{
					insDisplay.InSight.StateChanged -= OnInSightStateChanged;
				}
			}
		}

		private void OnDisplayStateChanged(object sender, EventArgs e)
		{
			UpdateEnabledState();
		}

		private void UpdateEnabledState()
		{
			// Re-evaluated on both display events, because either the display state or the insert
			// command's enabled flag can change on its own.
			IsEnabled = CurrentDisplay != null
				&& CurrentDisplay.State == SolmetorDisplayState.Normal
				&& CurrentDisplay.Edit.InsertFunction.Enabled;
		}

		private void OnInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
		{
			if (PrimaryContent == null)
			{
				return;
			}

			SolmetorInSightDisplay display = CurrentDisplay;
			if (display == null || display.InSight == null)
			{
				return;
			}

			// Builds the tree only when nothing is shown and the state reaches Connected, and
			// leaves an existing tree as it is.
			if (PrimaryContent.DataContext == null && display.InSight.State == SolmetorInSightState.Connected)
			{
				ShowFunctionTree(display);
			}
		}

		#endregion event handler definitions
		#endregion

		#region functions

		private static FunctionTreeCacheEntry GetFunctionTree(SolmetorInSight solmetor, SolmetorInSightDisplay insDisplay)
		{
			FunctionTreeCacheEntry entry;
			Cognex.InSight.Controls.Wpf.FunctionTree.FunctionTreeListing functionTreeView;
			FunctionTreeViewModel treeViewModel;

			if (FunctionTreeCache.TryGetValue(insDisplay, out entry))
			{
				// GetValueOrDefault(null) gives null once the device has been collected. If a
				// display moves from InSight A to B, the stored A does not equal B, so the stale
				// entry is removed and a new one is built.
				if (solmetor == entry.InSight.GetValueOrDefault(null))
				{
					return entry;
				}

				FunctionTreeCache.Remove(insDisplay);
			}

			treeViewModel = new FunctionTreeViewModel(solmetor.FunctionTable, new InsertFunctionProvider(insDisplay, true), null, "");
			entry = new FunctionTreeCacheEntry
			{
				InSight = new WeakReference<SolmetorInSight>(solmetor)
			};
			functionTreeView = new FunctionTreeListing();
			functionTreeView.DataContext = treeViewModel;
			functionTreeView.Margin = new Thickness(0);
			functionTreeView.HorizontalAlignment = HorizontalAlignment.Stretch;
			// NaN width leaves the size automatic, so Stretch lets the listing fill its host.
			functionTreeView.Width = double.NaN;
			entry.Listing = functionTreeView;
			entry.ViewModel = treeViewModel;
			FunctionTreeCache.Add(insDisplay, entry);

			return entry;
		}
		#endregion functions
	}
}
