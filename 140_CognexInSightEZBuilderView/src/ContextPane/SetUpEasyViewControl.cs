/*
 * Hosts an editable grid of easy view items with buttons to add, remove, clear, reorder and insert
 * labels. The grid is bound to one BindingList, and changes to that list, to the grid rows or to
 * the selection all lead to UpdateButtonState, which enables buttons from the item count, the
 * selection and the user's permission. The buttons hand their work to an
 * EasyViewSettingsController created with this control, while the public list members (AddItem,
 * InsertItem, SwapItems, RemoveItem and others) expose the operations that change the list.
 * Setting EZSystem subscribes to system events, so job or camera changes reload the list and save
 * requests store it. Grid columns and the parent lookup are set up in OnLoad, and user edits set
 * Dirty, which raises DirtyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.JobView;
using Cognex.InSight.UserAccess.Internal;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.UserAccess;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	using EZBuilderView = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
	public partial class SetUpEasyViewControl : UserControl, IEasyViewSetup, IFenvavelPermissionBased, IHaveLayoutConstraints
	{
		#region global

		/// <summary>
		/// Track whether Dispose has been called. 
		/// </summary>
		private bool disposed;
		/// <summary>
		/// Set to true by button clicks and cell edits, and reset to false whenever the items are
		/// reloaded.
		/// </summary>
		private bool mDirty = false;
		/// <summary>
		/// Starts true, so every button is usable until UpdatePermissions is first called with a
		/// user.
		/// </summary>
		private bool mHasPermissions = true;
		/// <summary>
		/// While true, UpdateButtonState does nothing, so list and selection events fired partway
		/// through SwapItems cannot enable buttons from a half-finished state.
		/// </summary>
		private bool ignoreUpdateStateChanges;
		private readonly EasyViewSettingsController mController;
		/// <summary>
		/// Holds the tag selection dialog only while AddEasyViewItems has it open, so that
		/// SaveEasyViewItems can close it if a save request arrives in the meantime.
		/// </summary>
		private SymbolicTagItemSelectionDialog selectionDialog;
		/// <summary>
		/// The nearest ancestor that implements IEasyBuilderStateControl, found in OnLoad; it stays
		/// null when there is none, and the mode-change calls are then skipped.
		/// </summary>
		private IEasyBuilderStateControl parent;
		/// <summary>
		/// This list is the grid's DataSource, so adding, removing or moving an item here also
		/// changes the grid rows. Its ListChanged event refreshes the button state.
		/// </summary>
		private readonly BindingList<SolmetorEasyViewItem> easyViewItems = new BindingList<SolmetorEasyViewItem>();
		private EasyBuilderSystem mEasyBuilderSystem;
		/// <summary>
		/// A bold font created the first time a label cell is formatted and shared by all label
		/// cells after that; Dispose releases it.
		/// </summary>
		private Font labelFont;

		/// <summary>
		/// Constructor.
		/// </summary>
		public SetUpEasyViewControl()
		{
			// Must run first so that the designer-created grid and buttons exist before anything
			// else refers to them.
			InitializeComponent();
			mController = new EasyViewSettingsController(this);
			// Any add, remove, move or reset of the list re-evaluates which buttons are enabled.
			easyViewItems.ListChanged += easyViewItems_ListChanged;
		}

		#endregion

		#region IDisposable Implementation

		/// <summary>
		/// This dispose method is used to dispose of unmanaged resources that
		/// are not covered by a "using" statement.
		/// </summary>
		/// <param name="disposing">Should be <value>true</value> if disposing of resources.
		/// Should be <value>false</value> if finalizing.</param>
		protected override void Dispose(bool disposing)
		{
			// The guard makes a second Dispose call skip the cleanup, but base.Dispose is still
			// called each time.
			if (!disposed)
			{
				if (disposing)
				{
					// Manually dispose of managed resources.
					EZSystem = null; // Unhooks system to clean up event handlers
					// Detaches the handlers that InitializeGrid attached in code; the
					// designer-wired grid handlers are left as they are.
					if (gridSelections != null && !gridSelections.IsDisposed)
					{
						gridSelections.CellFormatting -= gridSelections_CellFormatting;
						gridSelections.CellBeginEdit -= gridSelections_CellBeginEdit;
						gridSelections.SelectionChanged -= gridSelections_SelectionChanged;
						gridSelections.UserDeletingRow -= gridSelections_UserDeletingRow;
						gridSelections.RowsChanged -= gridSelections_RowsChanged;
					}
					if (components != null)
					{
						components.Dispose();
					}
					if (labelFont != null)
					{
						labelFont.Dispose();
						labelFont = null;
					}
				}
				disposed = true;
				// Once the cleanup has run, the finalizer has nothing left to do.
				GC.SuppressFinalize(this);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Finalizer for this class.
		/// </summary>
		~SetUpEasyViewControl()
		{
			// Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
			Dispose(false);
		}

		#endregion

		#region Init

		/// <summary>
		/// Walks up the Parent chain and stops at the first control that implements
		/// IEasyBuilderStateControl. If the top of the chain is reached without a match, the field
		/// keeps its previous value.
		/// </summary>
		private void LocateParent()
		{
			var p = Parent;
			if (p != null)
			{
				while (!(p is IEasyBuilderStateControl))
				{
					p = p.Parent;
					if (p == null)
					{
						break;
					}
				}
				if (p is IEasyBuilderStateControl)
				{
					parent = (IEasyBuilderStateControl)p;
				}
			}
		}

		/// <summary>
		/// AutoGenerateColumns is false, so the grid shows only the five columns added below. Each
		/// column is bound by its name to the matching property of SolmetorEasyViewItem: Caption
		/// can be edited (up to 64 characters), Name and DataType are read-only, and ReadOnly is
		/// shown as text through a combo column.
		/// </summary>
		private void InitializeGrid()
		{
			gridSelections.AllowAddNewRow = false;
			gridSelections.AllowDeleteRow = true;
			gridSelections.AllowEditRow = true;
			gridSelections.AllowAutoSizeColumns = true;
			gridSelections.AllowRowResize = false;
			gridSelections.AllowRowReorder = false;
			gridSelections.AutoGenerateColumns = false;
			gridSelections.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			gridSelections.EnableSorting = false;
			gridSelections.EnterKeyMode = RadGridViewEnterKeyMode.EnterMovesNextCell;
			gridSelections.HideSelection = false;
			gridSelections.MultiSelect = true;
			gridSelections.SelectionMode = GridViewSelectionMode.FullRowSelect;
			gridSelections.ShowGroupPanel = false;
			gridSelections.ShowRowHeaderColumn = false;
			gridSelections.StandardTab = true;
			// These five handlers are attached in code rather than in the designer, and Dispose
			// detaches exactly these.
			gridSelections.CellFormatting += gridSelections_CellFormatting;
			gridSelections.CellBeginEdit += gridSelections_CellBeginEdit;
			gridSelections.SelectionChanged += gridSelections_SelectionChanged;
			gridSelections.UserDeletingRow += gridSelections_UserDeletingRow;
			gridSelections.RowsChanged += gridSelections_RowsChanged;
			// Binding to easyViewItems means that changes made to the list in code show up in the
			// grid without any separate row handling.
			gridSelections.DataSource = easyViewItems;
			gridSelections.UseSmallStyleGridView();

			var colCaption = new GridViewTextBoxColumn("Caption");
			colCaption.HeaderText = EZBuilderView.GridColumnCaption;
			colCaption.MaxLength = 64;
			gridSelections.Columns.Add(colCaption);

			var colName = new GridViewTextBoxColumn("Name");
			colName.HeaderText = EZBuilderView.GridColumnName;
			colName.ReadOnly = true;
			gridSelections.Columns.Add(colName);

			var colDataType = new GridViewTextBoxColumn("DataType");
			colDataType.HeaderText = EZBuilderView.GridColumnDataType;
			colDataType.ReadOnly = true;
			gridSelections.Columns.Add(colDataType);

			var comboCol = new GridViewComboBoxColumn("ReadOnly");
			comboCol.ReadOnly = true;
			comboCol.HeaderText = EZBuilderView.GridColumnReadWrite;

			// Trick: we don't have a view model class, so we dynamically create an array
			// of the two enumerated values and assign it as the data source of the column.
			// To make this work, we must specify the value and display members (since the dynamic class we create doesn't provide them for us).
			comboCol.DataSource = (new[] { true, false }).Select(v => new
			{
				Display = EasyViewSettingsController.GetText(v),
				Value = v
			}).ToList();
			comboCol.DisplayMember = "Display";
			comboCol.ValueMember = "Value";

			comboCol.TextAlignment = ContentAlignment.MiddleCenter;
			gridSelections.Columns.Add(comboCol);
			
			var colEditable = new GridViewCheckBoxColumn("Editable");
			colEditable.HeaderText = EZBuilderView.GridColumnEditable;

			gridSelections.Columns.Add(colEditable);
			// Narrows the check box column to fit its content, while AutoSizeColumnsMode.Fill
			// spreads the remaining width over the other columns.
			colEditable.BestFit();
		}

		#endregion

		#region UI Helpers

		/// <summary>
		/// Enables or disables the nearest ancestor that is a SetUpCommControl. When there is no
		/// such ancestor, it does nothing.
		/// </summary>
		private void ContextPaneEnabled(bool enabled)
		{
			var parent = Parent;

			while ((parent != null) && !(parent is SetUpCommControl))
			{
				parent = parent.Parent;
			}

			if (parent is SetUpCommControl)
			{
				parent.Enabled = enabled;
			}
		}

		/// <summary>
		/// Up needs exactly one selected row that is not the first, and Down needs exactly one that
		/// is not the last. For example, with 5 items and only row 0 selected, Up is disabled
		/// because 0 &gt; 0 is false, and Down is enabled because 0 &lt; 4. The MinValue and
		/// MaxValue defaults only apply when nothing is selected, and in that case selectedRows ==
		/// 1 already fails. Every button also requires mHasPermissions.
		/// </summary>
		private void UpdateButtonState()
		{
			if (!ignoreUpdateStateChanges)
			{
				int selectedRows = gridSelections.SelectedRows.Count;
				int count = easyViewItems.Count;
				int minSelectedIndex = Int32.MinValue;
				int maxSelectedIndex = Int32.MaxValue;

				if (gridSelections.SelectedRows.Count > 0)
				{
					minSelectedIndex = gridSelections.SelectedRows.Min(r => r.Index);
					maxSelectedIndex = gridSelections.SelectedRows.Max(r => r.Index);
				}
					
				btnClear.Enabled = count > 0 && mHasPermissions;
				btnRemove.Enabled = count > 0 && selectedRows > 0 && mHasPermissions;

				btnUp.Enabled = (count > 0) && (selectedRows == 1) && (minSelectedIndex > 0) && mHasPermissions;
				btnDown.Enabled = (count > 0) && (selectedRows == 1) && (maxSelectedIndex < (count - 1)) && mHasPermissions;

				btnInsertLabel.Enabled = mHasPermissions;
				btnAdd.Enabled = mHasPermissions;
			}
		}

		/// <summary>
		/// The communication pane is disabled and the parent is put into LockedStep mode while the
		/// modal tag dialog runs inside mController.OnAdd. Afterwards the mode goes back to Normal
		/// and the pane is enabled again. Without a system attached, the pane is only toggled off
		/// and on.
		/// </summary>
		private void AddEasyViewItems()
		{
			ContextPaneEnabled(false);
			if (mEasyBuilderSystem != null)
			{
				selectionDialog = new SymbolicTagItemSelectionDialog(mEasyBuilderSystem.InSight)
				{
					SelectionColumnText = EZBuilderView.SetUpCommEasyView
				};
				if (parent != null)
				{
					parent.FireModeChanged(EasyBuilderMode.LockedStep);
				}
				mController.OnAdd(selectionDialog, mEasyBuilderSystem);
				if (parent != null)
				{
					parent.FireModeChanged(EasyBuilderMode.Normal);
				}
				selectionDialog = null;
			}
			ContextPaneEnabled(true);
		}

		/// <summary>
		/// btnRemove.Enabled already combines the permission check with having at least one item
		/// selected, so the Delete key path and the button path share the same rule.
		/// </summary>
		private void RemoveEasyViewItems()
		{
			if (btnRemove.Enabled)
			{
				mController.OnRemove();
				UpdateButtonState();
			}
		}

		/// <summary>
		/// A linear search for the first non-null item whose Location equals the given one. It
		/// returns -1 when there is no match; setting i to Count ends the loop after the first hit.
		/// </summary>
		private int IndexOf(SolmetorCellLocation location)
		{
			var result = -1;

			for (var i = 0; i < easyViewItems.Count; i++)
			{
				var item = easyViewItems[i];
				if (item != null)
				{
					if (item.Location.Equals(location))
					{
						result = i;
						// terminate for loop.
						i = easyViewItems.Count;
					}
				}
			}

			return result;
		}

		private void ShowLastRow()
		{
			// Scrolls so the newest row is visible; an empty grid is skipped.
			var lastRow = gridSelections.Rows.LastOrDefault();
			if (lastRow != null)
			{
				lastRow.EnsureVisible();
			}
		}

		#endregion

		#region IEasyViewSetup Implementation

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorInSight InSight
		{
			get
			{
				SolmetorInSight inSight = null;
				if (mEasyBuilderSystem != null)
				{
					inSight = mEasyBuilderSystem.InSight;
				}
				return inSight;
			}
			set
			{
				// no-op
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorInSightDisplay Display
		{
			get
			{
				SolmetorInSightDisplay display = null;
				if (mEasyBuilderSystem != null)
				{
					display = mEasyBuilderSystem.Display;
				}
				return display;
			}
			set 
			{
				// no-op
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SolmetorEasyViewItem[] Items
		{
			get
			{
				// ToArray returns a new array, so callers get a snapshot that stays the same when
				// the list changes later.
				return easyViewItems.ToArray();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int[] SelectedIndices
		{
			get
			{
				// Indices are grid row positions, which match list positions because sorting is
				// disabled and the grid is bound directly to easyViewItems.
				return gridSelections.SelectedRows.Select(r => r.Index).ToArray();
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemCount
		{
			get
			{
				return easyViewItems.Count;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void SwapItems(int i, int j)
		{
			ignoreUpdateStateChanges = true;

			var old = easyViewItems[i];
			easyViewItems.RemoveAt(i);
			easyViewItems.Insert(j, old);

			gridSelections.Rows[j].EnsureVisible();
			gridSelections.ClearSelection();
			gridSelections.Rows[j].IsSelected = true;

			ignoreUpdateStateChanges = false;
			UpdateButtonState();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void AddItem(SolmetorEasyViewItem item)
		{
			easyViewItems.Add(item);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Contains(SolmetorCellLocation location)
		{
			return IndexOf(location) > -1;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RemoveItem(SolmetorCellLocation location)
		{
			// When the location is not found, IndexOf returns -1, so this returns false without
			// changing the list.
			return RemoveItem(IndexOf(location));
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RemoveItem(int index)
		{
			var result = false;
			// Out-of-range indices return false but still refresh the button state. Exceptions
			// raised by the list or the grid during removal are also reported as false.
			if ((-1 < index) && (index < easyViewItems.Count))
			{
				try
				{
					easyViewItems.RemoveAt(index);
					result = true;
				}
				catch (Exception)
				{
					// Ignore errors
				}
			}

			UpdateButtonState();
			return result;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void EnsureVisible(int index)
		{
			if ((-1 < index) && (index < easyViewItems.Count))
			{
				var item = easyViewItems[index];
				if (item != null)
				{
					try
					{
						// The row is matched by reference to its bound item. When no row matches,
						// FirstOrDefault returns null, and the resulting exception is caught and
						// ignored.
						var row = gridSelections.Rows.FirstOrDefault(r => r.DataBoundItem == item);
						row.EnsureVisible();
					}
					catch (Exception)
					{
						// Ignore errors
					}
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void SelectItem(int index)
		{
			if ((-1 < index) && (index < easyViewItems.Count))
			{
				SolmetorEasyViewItem item = easyViewItems[index];
				if (item != null)
				{
					try
					{
						// Marks the row as selected without clearing rows that were selected
						// before, and a missing row is ignored in the same way as in
						// EnsureVisible.
						var row = gridSelections.Rows.FirstOrDefault(r => r.DataBoundItem == item);
						row.IsSelected = true;
						row.EnsureVisible();
					}
					catch (Exception)
					{
						// Ignore errors
					}
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void InitializeItems(IEnumerable<SolmetorEasyViewItem> items)
		{
			gridSelections.PerformSafeRefresh(easyViewItems, items);
			UpdateButtonState();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void UpdateItems(IEnumerable<SolmetorEasyViewItem> items)
		{
			// DeferRefresh puts off grid repainting until the using block ends, so a batch of
			// removals and additions is shown only once.
			using (gridSelections.DeferRefresh())
			{
				// Remove old, unused easy view items in grid
				var itemArray = items.ToArray();
				// Goes backwards so that RemoveAt does not shift items that have not been visited
				// yet. Only SymbolicTagValue items are removed when the new set has no item at
				// their location, which means labels are always kept.
				for (var i = easyViewItems.Count - 1; i > -1; i--)
				{
					var item = easyViewItems[i];
					if ((item.ItemType == SolmetorEasyViewItemType.SymbolicTagValue) && !itemArray.Any(c => c.Location.Equals(item.Location)))
					{
						easyViewItems.RemoveAt(i);
					}
				}

				// Insert new easy view items
				foreach (var item in itemArray)
				{
					// Adds only items whose Location is not already present. For example, if the
					// list holds a label and tag X, and items holds X and Y, then only Y is
					// appended after the existing rows.
					if (!easyViewItems.Any(c => c.Location.Equals(item.Location)))
					{
						easyViewItems.Add(item);
					}
				}
			}

			ShowLastRow();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ClearItems()
		{
			easyViewItems.Clear();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void InsertItem(int index, SolmetorEasyViewItem item)
		{
			easyViewItems.Insert(index, item);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void SuspendUpdates()
		{
			// SuspendUpdates and ResumeUpdates are meant to be called as a pair around a batch of
			// list changes; ResumeUpdate(true) refreshes the grid when it resumes.
			gridSelections.SuspendUpdate();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void ResumeUpdates()
		{
			gridSelections.ResumeUpdate(true);
		}

		#endregion

		#region Public Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EasyBuilderSystem EZSystem
		{
			get { return mEasyBuilderSystem; }
			set
			{
				// The handlers are detached from the old system before being attached to the new
				// one, so reassigning the same or another system never subscribes twice. Setting
				// null, as Dispose does, only detaches.
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.InSightChanged -= mEasyBuilderSystem_InSightChanged;
					mEasyBuilderSystem.EasyViewItemsUpdated -= mEasyBuilderSystem_InSightChanged;
					mEasyBuilderSystem.EasyViewSaveRequest -= mEasyBuilderSystem_EasyViewSaveRequest;
					mEasyBuilderSystem.EasyBuilderJobChanged -= mEasyBuilderSystem_EasyBuilderJobChanged;
				}
				mEasyBuilderSystem = value;
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.InSightChanged += mEasyBuilderSystem_InSightChanged;
					// EasyViewItemsUpdated uses the same handler as InSightChanged, so both reload
					// the items and re-read permissions.
					mEasyBuilderSystem.EasyViewItemsUpdated += mEasyBuilderSystem_InSightChanged;
					mEasyBuilderSystem.EasyViewSaveRequest += mEasyBuilderSystem_EasyViewSaveRequest;
					mEasyBuilderSystem.EasyBuilderJobChanged += mEasyBuilderSystem_EasyBuilderJobChanged;
				}

				this.UpdatePermissionFromEasyBuilderSystem(mEasyBuilderSystem);
			}
		}

		void mEasyBuilderSystem_EasyBuilderJobChanged(object sender, EventArgs e)
		{
			LoadEasyViewItems();
		}

		void mEasyBuilderSystem_InSightChanged(object sender, EventArgs e)
		{
			LoadEasyViewItems();
			this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
		}

		void mEasyBuilderSystem_EasyViewSaveRequest(object sender, EventArgs e)
		{
			SaveEasyViewItems(false);
		}

		/// <summary>
		/// Dirty is cleared before loading, so a reload always counts as an unmodified state. Any
		/// exception from the controller is swallowed, and the button state is not refreshed in
		/// that case.
		/// </summary>
		public void LoadEasyViewItems()
		{
			Dirty = false;
			try
			{
				// Load the symbolic tag items.
				mController.LoadEasyView();

				// Enable or disable UI elements depending on whether any EasyView items exist
				UpdateButtonState();
			}
			catch (Exception)
			{
				// Ignore errors because sometimes EasyBuilderSystem is null
				// when starting to talk to a camera (or when Explorer insight
				// is disconnected temporarily)
			}
		}

		/// <summary>
		/// Closes any selection dialog that is still open first. When undoInitInProgress is true,
		/// only the dialog is closed and nothing is saved.
		/// </summary>
		public void SaveEasyViewItems(bool undoInitInProgress)
		{
			if (selectionDialog != null)
			{
				selectionDialog.Close();
				selectionDialog = null;
			}
			if (!undoInitInProgress)
			{
				mController.SaveEasyView();
			}
		}

		#endregion

		#region Event Processing

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The parent is located at load time rather than in the constructor, because Parent is
			// not set until the control has been added to a form.
			LocateParent();
			InitializeGrid();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Swallow tab keypresses so that RadGridView doesn't use the keypress to navigate 
			// to the next cell in the grid.
			if (keyData == Keys.Tab)
			{
				// Returning true marks Tab as handled, so neither the grid nor the form acts on
				// it.
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		#endregion

		#region UI Event Handlers

		private void btnAdd_Click(object sender, EventArgs e)
		{
			AddEasyViewItems();
			// Every button click marks the control dirty after the controller call returns.
			Dirty = true;
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			RemoveEasyViewItems();
			Dirty = true;
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			mController.OnClear();
			Dirty = true;
		}

		private void btnInsertLabel_Click(object sender, EventArgs e)
		{
			mController.OnInsertLabel();
			Dirty = true;
		}

		private void btnUp_Click(object sender, EventArgs e)
		{
			mController.OnMoveUp();
			Dirty = true;
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			mController.OnMoveDown();
			Dirty = true;
		}

		#endregion

		#region Grid Event Handlers

		private void gridSelections_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			// Telerik grids reuse cell elements for different rows, so label styling must be reset
			// for other rows; otherwise Goldenrod and bold would carry over to them.
			var rde = e.CellElement.RowInfo.DataBoundItem as SolmetorEasyViewItem;
			if (rde != null && rde.ItemType == SolmetorEasyViewItemType.Label)
			{
				e.CellElement.ForeColor = Color.Goldenrod;
				// One bold Font is created once and shared by all label cells.
				if (labelFont == null)
				{
					labelFont = new Font(gridSelections.Font, FontStyle.Bold);
				}
				e.CellElement.Font = labelFont;
			}
			else
			{
				e.CellElement.ResetValue(Telerik.WinControls.VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
				e.CellElement.ResetValue(Telerik.WinControls.VisualElement.FontProperty, Telerik.WinControls.ValueResetFlags.Local);
			}

			// The Editable check box is enabled only for rows that are not read-only and whose
			// DataType is not the text data type string; cells without a bound item are always
			// disabled.
			if (e.CellElement.ColumnInfo.Name == "Editable")
			{
				if (rde != null)
				{
					bool readOnly = rde.ReadOnly;
					bool isStringType = rde.DataType.Equals(SolmetorCell.GetDataTypeString(SolmetorCellDataType.TextData));
					e.CellElement.Enabled = !readOnly && !isStringType;
				}
				else
				{
					e.CellElement.Enabled = false;
				}
			}
		}

		private void easyViewItems_ListChanged(object sender, ListChangedEventArgs e)
		{
			UpdateButtonState();
		}

		private void gridSelections_UserDeletingRow(object sender, GridViewRowCancelEventArgs e)
		{
			// Only allow the row to be deleted if the user has the right permissions.
			if (!mHasPermissions)
			{
				e.Cancel = true;
				return;
			}

			// The deletion goes ahead only when the controller confirms it for the number of rows
			// being deleted.
			e.Cancel = !mController.RemoveConfirmed(e.Rows.Length);
		}

		private void gridSelections_SelectionChanged(object sender, EventArgs e)
		{
			UpdateButtonState();
		}

		private void gridSelections_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
		{
			UpdateButtonState();
		}

		private void gridSelections_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
		{
			// Only allow edit if the user has the right permissions.  This prevents the use of
			// F2 or double-click to enter edit mode (for first click in a cell).
			if (!mHasPermissions)
			{
				e.Cancel = true;
			}
		}
		
		private void gridSelections_KeyDown(object sender, KeyEventArgs e)
		{
			// select all?
			if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
			{
				gridSelections.SelectAll();
			}
			
		}
		#endregion Grid Event Handlers

		#region IFenvavelPermissionBased Implementation

		/// <summary>
		/// The dirty state is tracked internally by this control.
		/// </summary>
		public bool Dirty
		{
			get { return this.mDirty; }
			set
			{
				// DirtyChanged is raised only on a change from false to true; clearing the flag
				// raises nothing.
				if (mDirty != value)
				{
					mDirty = value;

					if (mDirty && DirtyChanged != null)
					{
						DirtyChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler DirtyChanged;

		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// Reads the InSight user's modify permission for the named right, then refreshes the
			// buttons and enables or disables the whole grid to match.
			mHasPermissions = inSightUser.HasModifyPermission("IS.EDITJOB");
			UpdateButtonState();
			gridSelections.Enabled = mHasPermissions;  // protects against shift+arrow keystrokes as well as mouse dragging
		}

		#endregion

		#region Editor Event Handlers

		/// <summary>
		/// The check box editor currently being edited, if any, kept so that its ValueChanged
		/// handler can be detached when another editor starts.
		/// </summary>
		private RadCheckBoxEditor editor;

		private void gridSelections_CellValueChanged(object sender, GridViewCellEventArgs e)
		{
			Dirty = true;
		}

		private void gridSelections_CellEditorInitialized(object sender, GridViewCellEventArgs e)
		{
			// Each time an editor opens, the handler is moved from the previous editor to the new
			// one; non-check-box editors leave the field null. Toggling a check box therefore
			// marks the control dirty while its editor is still active.
			if (editor != null)
			{
				editor.ValueChanged -= editor_ValueChanged;
			}

			editor = e.ActiveEditor as RadCheckBoxEditor;

			if (editor != null)
			{
				editor.ValueChanged += editor_ValueChanged;
			}
		}

		private void editor_ValueChanged(object sender, EventArgs e)
		{
			Dirty = true;
		}
		#endregion

		#region IHaveLayoutConstraints Implementation
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			// NOTE: Although not required, we set the property to 'true' to improve
			// appearance
			return new LayoutConstraints { ButtonsShouldAutosize = true };
		}
		#endregion IHaveLayoutConstraints Implementation

		#region Misc Methods
		public override string ToString()
		{
			return "EasyView";
		}

		private void txtCaptionEdit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
			}
		}
		#endregion
	}
}
