/*
 * Keeps the explorer's Window menu, docked panels and command bar toolbars in step with layouts
 * saved in mOptions as FormLayoutOptions entries. Each entry is found by a layout id: the
 * explorer's own type name for its standard and explorer strips, dock panels and tool windows, or
 * the current MDI child's id for the other strips. SaveToolBarLayout writes both kinds of entry,
 * while SetDockToolbarLayout and LoadChildLayout read layouts back through sanitizing loaders
 * before applying them. Extra command bar rows are tracked in extraRows, pruned and padded before
 * a toolbar layout is applied. Button visibility is stored as Hashtables keyed by each item's Tag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using Cognex.Extensions;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.UserAccess;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;

using Exp = Cognex.Explorer;

namespace Cognex.Explorer
{
	/// <summary>
	/// Explorer form for the In-Sight Setup Application
	/// </summary>
	public partial class ExplorerForm : Dialog, ISolmetorExplorer
	{
		/// <summary>
		/// Rebuilds the Window menu on every opening for one sensor: the active ViewForm's sensor,
		/// or else the device selected in the network tree, kept in ContextMenuSensor.
		/// </summary>
		private void mnuWindow_DropDownOpening(object sender, CancelEventArgs e)
		{
			// True only with a selected device node and a connected user whose Username is
			// non-empty.
			var deviceIsSelected = mDeviceNodeSelected && ISEConnectedUser != null && !string.IsNullOrEmpty(ISEConnectedUser.Username);

			// Cleared first so a sensor from an earlier opening is not reused when neither source
			// yields one.
			ContextMenuSensor = null;
			if (ActiveControl is ViewForm)
			{
				var view = (ViewForm)ActiveControl;
				ContextMenuSensor = view.Sensor;
			}
			else
			{
				ISolmetorDevice nodeSensor = ctrlNetworkTree.SelectedItem as ISolmetorDevice;
				if (nodeSensor != null)
				{
					ContextMenuSensor = nodeSensor;
				}
			}

			// Now add any sensor to the menu
			mnuWindow.SuspendLayout();
			this.AddViewsToMenu(ContextMenuSensor, mnuWindow.Items, deviceIsSelected, mnuShowView_Click, false);

			// Add the "visible children" to a Dynamic Window menu item
			AddMdiChildrenToMenu(mnuWindow);

			mnuTile.SetVisible(false);

			AutoHideMenuSeparators.UpdateSeparators(mnuWindow);

			// HACK WORKAROUND to accommodate RadMenu's drop down default size calculation - to accommodate very long menu items (which there can be when a graphic file is loaded).
			// The fix for 298 shows the desired behavior when just a visibility item is added, but when there are 10 or so view items and a Library is loaded, it will clip the last item without this fix.
			var last = mnuWindow.Items[mnuWindow.Items.Count - 1];
			// Gives the last item a minimum height one pixel above its current height, e.g. 22
			// becomes 23, so the drop-down is sized taller.
			last.MinSize = new Size(0, last.Size.Height + 1);

			// Passing true runs the layout pass held back since SuspendLayout.
			mnuWindow.ResumeLayout(true);
		}

		#region Event handling overrides

		/// <summary>
		/// Each view action is activated unless its panel's DockState is Hidden.
		/// </summary>
		private void SynchronizeDockPanelActions()
		{
			this.ViewInSightNetwork.SetActivated(cbarInSightNetwork.DockState != DockState.Hidden);
			this.ViewInSightFiles.SetActivated(cbarInSightFiles.DockState != DockState.Hidden);
			mToolWindowManager.SynchronizeActions();
		}

		private void SynchronizeToolbarActions()
		{
			this.ViewToolBarStandard.SetActivated(tbStandard.GetVisible());
			this.ViewToolBarExplorer.SetActivated(tbExplorer.GetVisible());
		}

		private void ctrlDockPanels_DockStateChanged(object sender, DockWindowEventArgs e)
		{
			SynchronizeDockPanelActions();
		}

		private void tbStandard_VisibleInCommandBarChanged(object sender, EventArgs e)
		{
			this.ViewToolBarStandard.SetActivated(tbStandard.GetVisible());
		}

		private void tbExplorer_VisibleInCommandBarChanged(object sender, EventArgs e)
		{
			this.ViewToolBarExplorer.SetActivated(tbExplorer.GetVisible());
		}

		/// <summary>
		/// Toolbar setup and command bar normalization run before ReadStartupOptions, and
		/// synchronization runs after it so actions reflect the loaded layout rather than defaults.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			InitializeDockToolBar();

			this.NormalizeItemSize();
			this.SanitizeCommandBar();

			ReadStartupOptions(false);

			// TSC006314: Move after loading layout so that the defaults don't override the layout.
			this.SynchronizeDockPanelActions();
			this.SynchronizeToolbarActions();
		}

		/// <summary>
		/// Handles the shown event. Also set the form's "known good size"
		/// since you cannot guarantee it will open the same size once it is
		/// restored.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			cbarInSightFiles.Text = Resources.Explorer.InSightFiles;
			cbarInSightNetwork.Text = Resources.Explorer.InSightNetwork;
			this.ResetStripProperties();
			mainCommandBar.UpdateStripLayout();
			// Set last, after the strip layout has been updated.
			mFormWasShown = true;
		}
		#endregion

		/// <summary>
		/// First pass removes and disposes every item before the first separator, and i-- revisits
		/// the index that RemoveAt shifted the next item into; with no separator it empties the
		/// collection. Second pass walks backwards so removals skip nothing and drops every
		/// IDynamicSensorMenuItem.
		/// </summary>
		private void ResetMenu(RadItemOwnerCollection items)
		{
			// Walk until first separator
			for (int i = 0; i < items.Count; i++)
			{
				RadItem item = items[i];

				if (item is RadMenuSeparatorItem)
				{
					break;
				}

				items.RemoveAt(i);
				i--;

				item.Dispose();
				item = null;
			}

			// Remove all children added afterwards.
			for (int i = items.Count - 1; i > -1; i--)
			{
				RadItem item = items[i];

				if (item is IDynamicSensorMenuItem)
				{
					items.RemoveAt(i);
					item.Dispose();
					item = null;
				}
			}

			mnuTreeShowView = null;
		}

		#region Toolbar Methods

		/// <summary>
		/// Adds tracked extra rows until Rows.Count reaches desiredRowCount, so it relies on each
		/// new ExtraCommandBarRowElement growing mainCommandBar.Rows; with enough rows already it
		/// adds none.
		/// </summary>
		private void NormalizeRows(int desiredRowCount)
		{
			while (mainCommandBar.Rows.Count < desiredRowCount)
			{
				extraRows.Add(new ExtraCommandBarRowElement(mainCommandBar.Rows));
			}
		}

		/// <summary>
		/// Walks backwards so RemoveAt never shifts an entry that has not been checked yet.
		/// </summary>
		private void DisposeInvalidExtraRows()
		{
			for (int i = extraRows.Count - 1; i > -1; i--)
			{
				ExtraCommandBarRowElement extraRow = extraRows[i];
				if (!extraRow.IsValid)
				{
					extraRow.Dispose();
					extraRows.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Invalid rows are disposed, the remaining rows are released instead, and then the list is
		/// emptied.
		/// </summary>
		private void CleanupExtraRows()
		{
			DisposeInvalidExtraRows();

			foreach (ExtraCommandBarRowElement extraRow in extraRows)
			{
				extraRow.Release();
			}
			extraRows.Clear();
		}

		/// <summary>
		/// One XML string feeds dock panels, toolbars and tool windows; SaveExplorerLayout builds
		/// this combined form.
		/// </summary>
		private void SetDockToolbarLayout(string layoutXml)
		{
			SetDockLayout(layoutXml);
			SetToolbarLayout(layoutXml);

			mToolWindowManager.SetLayout(layoutXml);
		}

		/// <summary>
		/// Applied only when LoadLayout succeeds, after a second pass through SanitizeLayoutXml;
		/// otherwise the current dock layout stays.
		/// </summary>
		private void SetDockLayout(string layout)
		{
			string sanitizedLayout;
			// sanitize the xml layout.
			if (DockPanelsControl.LoadLayout(layout, out sanitizedLayout))
			{
				sanitizedLayout = ToolWindowManager.SanitizeLayoutXml(sanitizedLayout);
				ctrlDockPanels.SetLayout(sanitizedLayout);
			}
		}

		/// <summary>
		/// Invalid extra rows are dropped and rows padded to the count the loader reports before
		/// SetLayout, so the layout has a row for each strip.
		/// </summary>
		private void SetToolbarLayout(string layout)
		{
			string toolbarLayout;
			int rowCount;
			//sanitize the xml layout.
			if (CommandBarLayoutManager.LoadLayout(layout, out rowCount, out toolbarLayout))
			{
				DisposeInvalidExtraRows();
				NormalizeRows(rowCount);
				mainCommandBar.SetLayout(toolbarLayout);
			}
		}

		void ISolmetorExplorer.SaveToolBarButtonVisibility()
		{
			SaveToolBarLayout();
		}
		#endregion

		void ISolmetorExplorer.LaunchFirmwareUpdate(IEnumerable<ISolmetorDevice> devices)
		{
			mController.DoFirmwareUpdate(devices);
		}

		/// <summary>
		/// Empty when no child is open, a ViewForm's own layout id, or else the child's full type
		/// name.
		/// </summary>
		private string GetCurrentChildLayoutId()
		{
			if (mCurrentMdiChild == null)
			{
				return string.Empty;
			}
			else if (mCurrentMdiChild as ViewForm != null)
			{
				return ((ViewForm)mCurrentMdiChild).GetLayoutId();
			}
			else
			{
				return mCurrentMdiChild.GetType().ToString();
			}
		}

		/// <summary>
		/// Keeps only entries with string keys and bool values; null options or Buttons give an
		/// empty dictionary.
		/// </summary>
		private static Dictionary<string, bool> GetToolBarButtonVisibility(FormLayoutOptions options)
		{
			if (options == null || options.Buttons == null)
			{
				return new Dictionary<string, bool>();
			}

			return options.Buttons.Cast<DictionaryEntry>()
				.Where(entry => entry.Key is string && entry.Value is bool)
				.ToDictionary(entry => (string)entry.Key, entry => (bool)entry.Value);
		}

		/// <summary>
		/// Saved settings win and defaults only fill missing keys: saved {A:false} with defaults
		/// {A:true, B:true} gives {A:false, B:true}. Keys with no command bar item are dropped, and
		/// each call passes a fresh incremented update id.
		/// </summary>
		void ISolmetorExplorer.LoadToolBarButtonVisibility(Dictionary<string, bool> defaultVisibility)
		{
			var options = mOptions.FindFormLayout(GetCurrentChildLayoutId());
			var settings = GetToolBarButtonVisibility(options);

			defaultVisibility
				.Where(entry => !settings.ContainsKey(entry.Key))
				.ForEach(entry => settings[entry.Key] = entry.Value);

			var results = settings
				.Select(entry => new { entry, cmdBarItem = FindCommandBarItem(entry.Key) })
				.Where(a => a.cmdBarItem != null)
				.Select(a => new { cmdBarItem = a.cmdBarItem, Visible = a.entry.Value });

			var dictionary = results.ToDictionary(item => item.cmdBarItem, item => item.Visible);
			DeferUpdateCommandbarButtons(dictionary, ++mCurrentUpdateId);
		}

		#region Layout persistance

		/// <summary>
		/// A child layout is saved only while an MDI child is open; the explorer layout is always
		/// saved.
		/// </summary>
		private void SaveToolBarLayout()
		{
			if (CurrentMdiChild != null)
			{
				SaveChildLayout(GetCurrentChildLayoutId());
			}

			SaveExplorerLayout();
		}

		/// <summary>
		/// Applies only the toolbar part; without a stored entry the toolbar is left unchanged.
		/// </summary>
		private void LoadChildLayout(string viewFormName)
		{
			var layoutOptions = mOptions.FindFormLayout(viewFormName);
			if (layoutOptions != null)
			{
				this.SetToolbarLayout(layoutOptions.XmlLayout);
			}
		}

		/// <summary>
		/// Saves the specified child layout options.
		/// </summary>
		/// <param name="viewFormName">Name of the child to save.</param>
		private void SaveChildLayout(string viewFormName)
		{
			// A missing entry is created and added to FormLayouts so later loads find it.
			var layoutOptions = mOptions.FindFormLayout(viewFormName);

			if (layoutOptions == null)
			{
				layoutOptions = new FormLayoutOptions(viewFormName);
				mOptions.FormLayouts.Add(layoutOptions);
			}

			// tbStandard and tbExplorer are left out here because SaveExplorerLayout stores them.
			layoutOptions.XmlLayout = CommandBarLayoutManager.GetLayoutExcluding(mainCommandBar, tbStandard.Name, tbExplorer.Name);

			layoutOptions.Buttons = GetChildButtonVisibility();
		}

		private void SaveExplorerLayout()
		{
			var layout = System.Xml.Linq.XDocument.Parse(DockPanelsControl.GetLayout(ctrlDockPanels));

			// Collect the options for this window.
			var viewFormName = this.GetType().ToString();
			var layoutOptions = mOptions.FindFormLayout(viewFormName);
			if (layoutOptions == null)
			{
				layoutOptions = new FormLayoutOptions(viewFormName);
				mOptions.FormLayouts.Add(layoutOptions);
			}

			var standardLayout = CommandBarLayoutManager.GetLayoutExclusive(mainCommandBar, this.tbStandard.Name, this.tbExplorer.Name);
			// Load it into an xml document.
			var toolbarLayout = System.Xml.Linq.XDocument.Parse(standardLayout);
			var panelLayout = mToolWindowManager.GetLayout();

			// Combines toolbar, dock and tool window roots under RootLayoutName, the single
			// document SetDockToolbarLayout splits again.
			var layoutXml = new XDocument(new XElement(RootLayoutName, toolbarLayout.Root, layout.Root, panelLayout.Root));
			layoutOptions.XmlLayout = layoutXml.ToString();

			layoutOptions.Buttons = GetExplorerButtonVisibility();
		}

		#endregion

		/// <summary>
		/// Restore the toolbar in the original row.
		/// </summary>
		private void ApplyDefaultLayout()
		{
			// An exception stops the reset at the step where it happened, and it is reported to
			// the user.
			try
			{
				DisposeInvalidExtraRows();
				// At least two rows are needed, since row 0 takes tbStandard and row 1 takes
				// tbExplorer.
				NormalizeRows(2);

				var standardRow = FindRow(tbStandard);
				var standardDesiredRow = mainCommandBar.Rows[0];
				if (standardRow != standardDesiredRow)
				{
					standardRow.Strips.Remove(tbStandard);
					standardDesiredRow.Strips.Add(tbStandard);
				}
				mainCommandBar.ViewToolBar(tbStandard, true);

				var explorerRow = FindRow(tbExplorer);
				var explorerDesiredRow = mainCommandBar.Rows[1];
				if (explorerRow != explorerDesiredRow)
				{
					explorerRow.Strips.Remove(tbExplorer);
					explorerDesiredRow.Strips.Add(tbExplorer);
				}
				// tbExplorer is placed in row 1 but left hidden by default.
				mainCommandBar.ViewToolBar(tbExplorer, false);

				tbStandard.DesiredLocation = PointF.Empty;
				tbExplorer.DesiredLocation = PointF.Empty;

				for (int row = 0; row < mainCommandBar.Rows.Count; row++)
				{
					var rowElement = mainCommandBar.Rows[row];
					for (int i = 0; i < rowElement.Strips.Count; i++)
					{
						var strip = rowElement.Strips[i];
						if (strip == tbStandard || strip == tbExplorer)
						{
							continue;
						}
						// Other strips are shown and ordered by their index in the row, so the
						// strip at index 2 gets an x of 3.
						strip.DesiredLocation = new PointF(i + 1, 0);
						mainCommandBar.ViewToolBar(strip, true);
					}
				}

				// Remeasure, redraw and relayout so the moved strips take their new places.
				mainCommandBar.CommandBarElement.InvalidateMeasure(true);
				mainCommandBar.Invalidate();
				mainCommandBar.PerformLayout();

				// Dock panels return to mDefaultDockLayout after the toolbars.
				ctrlDockPanels.SetLayout(mDefaultDockLayout);
				ctrlDockPanels.ResetProperties();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region Views
		/// <summary>
		/// Gets the hash table containing the visibility of all child buttons.
		/// </summary>
		/// <returns></returns>
		private Hashtable GetChildButtonVisibility()
		{
			// In tbStandard the eight file and edit buttons are matched by Tag and skipped, since
			// the explorer layout records them; other strips record every tagged item, and
			// untagged items are never stored.
			var hashtable = new Hashtable();

			foreach (CommandBarStripElement strip in EnumStrips())
			{
				if (strip == tbStandard) // Ignore inherited controls.
				{
					foreach (RadCommandBarBaseItem cmdBarItem in strip.GetItems())
					{
						if (cmdBarItem.Tag != null
							&& !cmdBarItem.Tag.Equals(tbbNew.Tag)
							&& !cmdBarItem.Tag.Equals(tbbOpen.Tag)
							&& !cmdBarItem.Tag.Equals(tbbSave.Tag)
							&& !cmdBarItem.Tag.Equals(tbbPrint.Tag)
							&& !cmdBarItem.Tag.Equals(tbbPrintPreview.Tag)
							&& !cmdBarItem.Tag.Equals(tbbCut.Tag)
							&& !cmdBarItem.Tag.Equals(tbbCopy.Tag)
							&& !cmdBarItem.Tag.Equals(tbbPaste.Tag))
						{
							hashtable[cmdBarItem.Tag] = cmdBarItem.GetVisible();
						}
					}
				}
				else
				{
					foreach (RadCommandBarBaseItem cmdBarItem in strip.GetItems())
					{
						if (cmdBarItem.Tag != null)
						{
							hashtable[cmdBarItem.Tag] = cmdBarItem.GetVisible();
						}
					}
				}
			}

			return hashtable;
		}

		/// <summary>
		/// Gets the explorer button visibility.
		/// </summary>
		/// <returns></returns>
		private Hashtable GetExplorerButtonVisibility()
		{
			// Covers only tbStandard and tbExplorer; a Tag found in both keeps the tbExplorer
			// value.
			var hashtable = new Hashtable();

			foreach (RadCommandBarBaseItem cmdBarItem in tbStandard.GetItems())
			{
				if (cmdBarItem.Tag != null)
				{
					hashtable[cmdBarItem.Tag] = cmdBarItem.GetVisible();
				}
			}

			foreach (RadCommandBarBaseItem cmdBarItem in tbExplorer.GetItems())
			{
				if (cmdBarItem.Tag != null)
				{
					hashtable[cmdBarItem.Tag] = cmdBarItem.GetVisible();
				}
			}

			return hashtable;
		}

		/// <summary>
		/// A tag missing from buttons, or mapped to a non-bool, makes the item visible; a null
		/// strip or table changes nothing.
		/// </summary>
		private void UpdateToolBarButtons(CommandBarStripElement toolBar, Hashtable buttons)
		{
			if (toolBar != null && buttons != null)
			{
				foreach (RadCommandBarBaseItem cmdBarItem in toolBar.GetItems())
				{
					if (cmdBarItem.Tag != null)
					{
						bool? visibility = buttons[cmdBarItem.Tag] as bool?;
						cmdBarItem.SetVisible(visibility ?? true);
					}
				}
			}
		}
		#endregion

		private CommandBarRowElement FindRow(CommandBarStripElement strip)
		{
			// Null when no row holds the strip; SingleOrDefault throws if more than one row does.
			return mainCommandBar.Rows.SingleOrDefault((r) => r.Strips.Any((s) => s == strip));
		}

		private CommandBarStripElement GetStrip(string key)
		{
			// Exact, case-sensitive name match on the first strip in row order, or null.
			return this.EnumStrips().FirstOrDefault((s) => string.Equals(s.Name, key));
		}

		private IEnumerable<CommandBarStripElement> EnumStrips()
		{
			// Yields strips row by row in order, evaluated lazily on each enumeration.
			return mainCommandBar.Rows.SelectMany((r) => r.Strips);
		}
	}
}
