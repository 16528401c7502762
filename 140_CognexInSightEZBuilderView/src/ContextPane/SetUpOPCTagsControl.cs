/*
 * Shows and edits which symbolic tags are exposed to OPC on the connected system, and switches the
 * OPC UA protocol service on the sensor. LoadOPCTags fills a bound row list from tags whose
 * ExposeToOpc flag is set. The Add button opens a selection dialog; while it is open, each
 * selection change rebuilds that list, and on OK SaveOPCTags writes the list back as a new tag
 * collection, applied through an undo action only if a tag differs. Remove and Clear edit the list
 * and mark the control dirty, and snippet deletion drops rows whose locations lie inside the
 * deleted snippet. EZSystem must be set before loading or adding, and each assignment rewires the
 * permission updates, the pre-delete handler and the OPC UA check box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Controls.DataBinding;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	// This is the container control for the OPC Tag Selection Control
	public class SetUpOPCTagsControl : UserControl, IFenvavelPermissionBasedUsingEasyBuilder, IFenvavelPermissionBased, Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints
	{
		/// <summary>
		/// Rows shown in the grid, which uses this list as its DataSource once InitializeGrid has
		/// run; its ListChanged event keeps the buttons in step.
		/// </summary>
		private BindingList<OpcTagItem> mItems = new BindingList<OpcTagItem>();
		/// <summary>
		/// Set true by Remove, Clear and an OK from the dialog, and set false by LoadOPCTags; only
		/// the change to true raises DirtyChanged.
		/// </summary>
		private bool mDirty;
		/// <summary>
		/// Non-null only while the Add dialog is open, so SaveOPCTags can close it and detach its
		/// handler if it is still showing.
		/// </summary>
		private SymbolicTagItemSelectionDialog mSelectionDialog;
		private IEasyBuilderStateControl mOwnerStateControl;
		/// <summary>
		/// True only while the OPC UA check box is visible, and cleared after the first protocol
		/// change that takes effect, so the restart message shows at most once per
		/// UpdateOpcUAVisibility call.
		/// </summary>
		private bool mShowProtocolChangeMessage;
        private Cognex.Controls.DataBinding.ObjectBinder<Cognex.InSight.Controls.Display.Internal.OpcUAViewModel> mOpcUABinder;
        /// <summary>
        /// Created with no sensor; UpdateOpcUAVisibility later passes it the current sensor.
        /// </summary>
        private readonly Cognex.InSight.Controls.Display.Internal.OpcUAViewModel mOpcUAViewModel = new Cognex.InSight.Controls.Display.Internal.OpcUAViewModel(null);
		
		/// <summary>
		/// Constructor. Creates the child controls and binds the OPC UA check box to its view model.
		/// </summary>
		public SetUpOPCTagsControl()
		{
			InitializeComponent();

			mItems.ListChanged += mItems_ListChanged;

            // Keeps the check box's Checked, Enabled and Visible states tied to the view model;
            // Dispose clears these bindings.
            mOpcUABinder = ObjectBinder.Create(mOpcUAViewModel);
            mOpcUABinder
                .For<Cognex.Controls.CheckBox>(chkOpcUA)
                .BindChecked(m => m.Value)
                .BindEnabled(m => m.IsEnabled)
                .BindVisible(m => m.IsVisible);
		}

		/// <summary>
		/// Cleanup any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
                    // Going through the EZSystem setter with null unregisters the permission and
                    // PreSnippetDelete handlers before the control is torn down.
                    EZSystem = null;

					if (components != null) components.Dispose();

                    if (mItems != null)
                        mItems.ListChanged -= mItems_ListChanged;

                    if (mOpcUABinder != null)
                    {
                        mOpcUABinder.ClearBindings();
                        mOpcUABinder = null;
                    }
				}

				disposed = true;
				GC.SuppressFinalize(this);
			}
			base.Dispose(disposing);
		}

		~SetUpOPCTagsControl()
		{
			Dispose(false);
		}

		/// <summary>
        /// Occurs when the dirty bit has changed
        /// </summary>
        public event EventHandler DirtyChanged;        

        private class OpcTagItem
		{
			public string Name { get; set; }
			public string DataType { get; set; }
			public string ReadWrite { get; set; }
			public SolmetorCellLocation Location { get; set; }
		}

        /// <summary>
        /// Get the container control. 
        /// This is usually set when added to the context pane control.
        /// It is necessary so that we may monitor when the Context Pane should be enabled, disabled or hidden.
        /// </summary>
		private void LocateParent()
		{
            // Takes the nearest ancestor that implements IEasyBuilderStateControl, or null if
            // there is none, in which case ContextPaneEnabled and the mode changes do nothing.
            mOwnerStateControl = this.Ancestors()
                .OfType<IEasyBuilderStateControl>()
                .FirstOrDefault();
		}

        /// <summary>
        /// Initializes the grid that holds the selected OPC Tags
        /// </summary>
		private void InitializeGrid()
		{
            gridSelections.AllowEditRow = false;
            gridSelections.AllowAddNewRow = false;
            gridSelections.AllowRowReorder = false;
            gridSelections.AllowRowResize = false;
            // Columns are generated from the OpcTagItem properties, so the Columns["Name"],
            // ["DataType"], ["ReadWrite"] and ["Location"] lookups below depend on those property
            // names.
            gridSelections.AutoGenerateColumns = true;
            gridSelections.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridSelections.EnableSorting = false;
            gridSelections.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.None;
            gridSelections.HideSelection = false;
            gridSelections.MultiSelect = true;
            gridSelections.ShowGroupPanel = false;
            gridSelections.ShowRowHeaderColumn = false;
            gridSelections.StandardTab = true;
            gridSelections.UseSmallStyleGridView();
            gridSelections.RowsChanged += gridSelections_RowsChanged;

            // The generated columns exist only after DataSource is assigned, so the header and
            // width settings must come after this line.
            gridSelections.DataSource = mItems;
            gridSelections.Columns["Name"].HeaderText = Resources.EZBuilderView.GridColumnName;
            // Location stays in the row so it can be matched against the tag collection and
            // deleted snippets, but it is not shown.
            gridSelections.Columns["Location"].IsVisible = false;

            var dataTypeCol = gridSelections.Columns["DataType"];
            dataTypeCol.HeaderText = Resources.EZBuilderView.GridColumnDataType;
            dataTypeCol.Width = 100;

            var ReadWriteCol = gridSelections.Columns["ReadWrite"];
            ReadWriteCol.HeaderText = Resources.EZBuilderView.GridColumnReadWrite;
            ReadWriteCol.Width = 100;
            ReadWriteCol.TextAlignment = ContentAlignment.MiddleCenter;
		}

        /// <summary>
        /// Reflects the current state of the selection list with respect to the buttons
        /// </summary>
		private void UpdateButtons()
		{
            btnAdd.Enabled = true;
            // Add is always available; Remove needs at least one row and a selected row, and Clear
            // needs at least one row.
            btnRemove.Enabled = (mItems.Count > 0) && (gridSelections.SelectedRows.Count > 0);
            btnClear.Enabled = (mItems.Count > 0);
		}

		/// <summary>
        /// Removes the selected symbolic tag items from the display
        /// </summary>
		private void RemoveSelectedOpcItems()
		{
			// The selected bound items are copied into an array first, because removing rows
			// changes the grid's selection while it would still be enumerated.
			OpcTagItem[] items = gridSelections.SelectedRows.Select(r => r.DataBoundItem).OfType<OpcTagItem>().ToArray();
            
			using (var view = gridSelections.DeferRefresh())
			{
				foreach (var item in items)
					mItems.Remove(item);
			}

			Dirty = true;
		}

		/// <summary>
		/// Maps the read-only flag to its resource label; AddItem passes !IsEditCell, so an edit
		/// cell shows as read-write.
		/// </summary>
		private string GetText(bool isReadOnly)
		{
			return ((isReadOnly) ? Resources.EZBuilderView.Readonly : Resources.EZBuilderView.Readwrite);
		}

		/// <summary>
		/// Enables/Disables the Context Pane.  Used so that the user can not perform actions on the EasyBuilder while modifing settings.
		/// This will ensure that things don't mess up while configuring 
		/// </summary>
		/// <param name="enabled">How to set the pane.</param>
		private void ContextPaneEnabled(bool enabled)
		{
			Control ownerControl = mOwnerStateControl as Control;
			if (ownerControl != null)
				ownerControl.Enabled = enabled;
		}

		/// <summary>
		/// Looks up the cell at the tag's location to get its data type from the current results
		/// and its read/write label; it needs mEasyBuilderSystem to be set.
		/// </summary>
		private void AddItem(SolmetorSymbolicTag tag)
		{
            SolmetorCell cell = mEasyBuilderSystem.GetCell(tag.Location);

			mItems.Add(
				new OpcTagItem()
				{
					DataType = SolmetorEasyViewHelper.GetStatusDataType(cell.Location, mEasyBuilderSystem.InSight.Results),
					Name = tag.Name,
					Location = tag.Location,
					ReadWrite = GetText(!cell.IsEditCell),
				});
		}

		public void LoadOPCTags()
		{
            // Cleared before the system check, so with no system or InSight the grid is left
            // empty.
            mItems.Clear();

			if (mEasyBuilderSystem?.InSight == null)
				return;

			IEnumerable<SolmetorSymbolicTag> symBolicTags = mEasyBuilderSystem.GetSymbolicTagsExposedToOpc().Where(
				t =>
				{
					return t.ExposeToOpc;
				});

			foreach (SolmetorSymbolicTag tag in symBolicTags)
			{
				AddItem(tag);
			}

			// The list now matches the device, so nothing is uncommitted; because only a change to
			// true raises DirtyChanged, no event fires here.
			Dirty = false;
		}

		// If we don't close and cleanup the selection dialog, it will monopolize the snippet and force it to lock.
		public void SaveOPCTags(bool undoInitInProgress)
		{
			if (mSelectionDialog != null)
			{
				mSelectionDialog.Close();
				// The handler is detached as well, so a closing dialog can no longer rebuild
				// mItems.
				mSelectionDialog.SelectionsChanged -= selectionDialog_IsSelectedChanged;
				mSelectionDialog = null;
			}

			Cursor saveCursor = Cursor;
			// The wait cursor and the disabled grid last for the whole save and are restored after
			// either branch.
			Cursor = Cursors.WaitCursor;
            gridSelections.Enabled = false;

			// Nothing is written while an undo initialization is running, when there is no
			// InSight, or when it is disconnected; mItems is left as it is.
			if (!undoInitInProgress && mEasyBuilderSystem?.InSight != null && mEasyBuilderSystem.InSight.State != SolmetorInSightState.Disconnected)
			{
				var isp = mEasyBuilderSystem.InSight.GetInternalIsp();
                SolmetorSymbolicTagCollection oldTags = mEasyBuilderSystem.InSight.GetSymbolicTagCollection();
                
                // The change is built on a copy, so oldTags stays intact as the baseline handed to
                // the undo action.
                var newTags = new SolmetorSymbolicTagCollection(oldTags);
				// Every tag is first unexposed and then only the listed ones are exposed again, so
				// tags dropped from the list lose the flag; for example, with A and B exposed
				// before and rows for B and C, the result exposes B and C but not A.
				for (int i = 0; i < newTags.Count; i++)
				{
					SolmetorSymbolicTag tag = newTags[i];
					tag.SetExposeToOpc(false, newTags);
				}

                foreach (OpcTagItem opcItem in mItems)
                {
                    // Tags are matched by cell location; a row whose location has no tag is
                    // skipped.
                    SolmetorSymbolicTag tag = newTags[opcItem.Location];
                    if (tag != null)
                        tag.SetExposeToOpc(true, newTags);
                }

                bool sameTags = true;
                // Tags are compared index by index, which relies on the copy keeping the order and
                // count of oldTags.
                for (int i = 0; i < newTags.Count; ++i)
                {
                    if (!SameTags(newTags[i], oldTags[i]))
                    {
                        sameTags = false;
						break;
					}
				}

				// UndoOpcTagEditorAction is created and run only when at least one tag differs
				// from the old collection.
				if (!sameTags)
				{
					try
					{
						var undoAction = new UndoOpcTagEditorAction(isp, oldTags, newTags);
						undoAction.Do();
					}
					catch (Exception ex)
					{
						// Failures while applying are reported in a message box and not rethrown,
						// so the cursor and grid are still restored.
						SolmetorMessageBox.Show(ex.Message, Resources.EZBuilderView.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
					}
				}
			}

            gridSelections.Enabled = true;
			Cursor = saveCursor;
		}

		/// <summary>
		/// SymbolicTag doesn't term-out "equals"...need to be sensitive to changes
		/// </summary>
		private bool SameTags(SolmetorSymbolicTag tag1, SolmetorSymbolicTag tag2)
		{
            // Two tags count as the same only when ExposeToOpc, Location and Name all match; no
            // other property is compared.
            if (tag1.ExposeToOpc.Equals(tag2.ExposeToOpc))
                if (tag1.Location.Equals(tag2.Location))
                    return tag1.Name.Equals(tag2.Name);

			return false;
		}

		void EnsureVisible(int index)
		{
			// Out-of-range indexes are ignored, including the -1 that an empty list produces.
			if (index > -1 && index < gridSelections.Rows.Count)
			{
				gridSelections.Rows[index].EnsureVisible();
			}
		}

		/// <summary>
		/// Shows the dialog.
		/// This will handle locking the current snippet so that changes don't occur while configuring
		/// the selection dialog.
		/// </summary>
		private void ShowSelectionDialog(SymbolicTagItemSelectionDialog dlg)
		{
            // Taken before the dialog opens because the selection handler rewrites mItems live;
            // the cancel path passes this snapshot to PerformSafeRefresh.
            SetUpOPCTagsControl.OpcTagItem[] oldSelectedItems = mItems.ToArray();

			dlg.SelectionsChanged += selectionDialog_IsSelectedChanged;

			// The step is locked while the dialog is up; DialogResult is read right after
			// OpenDialog, so this code relies on that call returning only after the dialog closes.
			mOwnerStateControl?.FireModeChanged(EasyBuilderMode.LockedStep);
			mEasyBuilderSystem.Display.OpenDialog(dlg, true, true);
			dlg.SelectionsChanged -= selectionDialog_IsSelectedChanged;
			if (dlg.DialogResult != DialogResult.OK)
			{
            	gridSelections.PerformSafeRefresh(mItems, oldSelectedItems);
			}
			else
			{
				// mSelectionDialog is still set at this point, so SaveOPCTags closes it before the
				// tags are written; the control is then marked dirty.
				SaveOPCTags(false);
				Dirty = true;
			}

			// The mode goes back to Normal on both the OK and the cancel path.
			mOwnerStateControl?.FireModeChanged(EasyBuilderMode.Normal);
		}

		// some ContextPane pages show up on a drop-down list for populating the Active Page combobox. 
		public override string ToString()
		{
			// This text is what the page shows as in drop-down lists of context pane pages.
			return "OPC";
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
		{
			get
			{
                return mEasyBuilderSystem;
			}
			set
			{
                // Handlers are removed from the old system before it is replaced, so a reassigned
                // control does not keep getting events from both systems.
                if (mEasyBuilderSystem != null)
				{
                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, null);
                    mEasyBuilderSystem.PreSnippetDelete -= mEasyBuilderSystem_PreToolDelete;
				}

                mEasyBuilderSystem = value;

                if (mEasyBuilderSystem != null)
				{
                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, mEasyBuilderSystem);
                    mEasyBuilderSystem.PreSnippetDelete += mEasyBuilderSystem_PreToolDelete;
				}

				// Runs for every assignment, null included, so the check box follows the sensor of
				// the new system.
				UpdateOpcUAVisibility();
            }
		}

		private void UpdateOpcUAVisibility()
		{
			// The handler is detached while the view model refreshes the bound Checked value, so
			// the refresh cannot send a protocol change to the sensor.
			chkOpcUA.CheckedChanged -= chkOpcUA_CheckedChanged;

			mShowProtocolChangeMessage = false;
			
			mOpcUAViewModel.Update(mEasyBuilderSystem?.InSight?.Sensor);
            
			if (mOpcUAViewModel.IsVisible)
			{
				mShowProtocolChangeMessage = true;
				// The handler is attached again only when the check box is visible, so a hidden
				// check box never changes the protocol.
				chkOpcUA.CheckedChanged += chkOpcUA_CheckedChanged;
			}
		}
        #region Events Overridden

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LocateParent();
			// Grid setup runs on Load, when the columns can be generated from the bound list.
			InitializeGrid();
		}
        #endregion Events Overridden

		void mItems_ListChanged(object sender, ListChangedEventArgs e)
		{
			this.UpdateButtons();
		}

		void gridSelections_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
		{
			this.UpdateButtons();
		}

		void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
		{
			using (var view = gridSelections.DeferRefresh())
			{
				// Walks backwards so RemoveAt does not shift the indexes still to be visited;
				// these removals do not set Dirty.
				for (int i = mItems.Count - 1; i >= 0; i--)
				{
					OpcTagItem item = mItems[i];
					if (e.Snippet.Contains(item.Location))
					{
						mItems.RemoveAt(i);
					}
				}
			}

			// Scrolls to the last remaining row; an empty list gives -1, which EnsureVisible
			// ignores.
			EnsureVisible(mItems.Count - 1);		
		}

		void chkOpcUA_CheckedChanged(object sender, EventArgs e)
		{
            try
            {
                SolmetorSensor sensor = mEasyBuilderSystem.InSight.Sensor;

                SolmetorNetworkSettings networkSettings = sensor.GetSettings().NetworkSettings;

                SolmetorProtocolServices current = networkSettings.ProtocolService;
                // Checking adds the OpcUA flag and unchecking removes it, keeping every other
                // flag; for example, current X|OpcUA unchecked becomes X.
                SolmetorProtocolServices requested = chkOpcUA.Checked
                    ? current | SolmetorProtocolServices.OpcUA
                    : current & ~SolmetorProtocolServices.OpcUA;

                // The value actually kept is read back from networkSettings.ProtocolService, and
                // the sensor and system config are updated only when it differs from current.
                networkSettings.SetProtocolService(requested, sensor.ProtocolServiceInfo);

                if (networkSettings.ProtocolService != current)
                {
                    this.mEasyBuilderSystem.InSight.Sensor.SetProtocolService(networkSettings.ProtocolService);
                    this.mEasyBuilderSystem.InSight.GetInternalIsp().UpdateSystemConfigSettings();

                    if (mShowProtocolChangeMessage)
                    {
                        bool isEmulator = this.mEasyBuilderSystem.InSight.Sensor.SystemType.IsEmulator();

                        string caption = EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeRequiredCaption;
                        string text = EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeMessagePartOne +
                            (isEmulator
                                ? EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeEmulatorMessage
                                : EZBuilderView.Resources.EZBuilderView.SetupCommProtocolChangeSensorMessage);

                        SolmetorMessageBox.Show(
                            text,
                            caption,
                            SolmetorMessageBoxButtons.OK,
                            SolmetorMessageBoxIcons.Information);
                    }

                    // Cleared after any change that took effect, so later toggles do not show the
                    // message again.
                    mShowProtocolChangeMessage = false;
                }
            }
            catch (Exception ex)
            {
                SolmetorMessageBox.Show(ex.Message, Resources.EZBuilderView.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
		}

		void btnAdd_Click(object sender, EventArgs e)
		{
			ContextPaneEnabled(false);
			// The pane is disabled while the dialog is open and enabled again after it returns.
			mSelectionDialog = new SymbolicTagItemSelectionDialog(mEasyBuilderSystem.InSight);
			mSelectionDialog.DisplayTitle = string.Format("{0} - {1}", mEasyBuilderSystem.InSight.Sensor.HostName, Resources.EZBuilderView.SelectOpcTags);
			mSelectionDialog.SelectionColumnText = Resources.EZBuilderView.SetUpCommOpc;

            IEnumerable<SolmetorSymbolicTag> tags = mEasyBuilderSystem.GetSymbolicTagsExposedToOpc();
            // Each tag offered in the dialog starts selected when a row with the same location is
            // already in the list.
            Predicate<SolmetorCellLocation> isLocationSelected = l => mItems.Any(i => i.Location == l);

            SolmetorResultSet results = this.mEasyBuilderSystem.InSight.Results;

			mSelectionDialog.Items = SymbolicTagSelectableItem.CreateCollection(tags, results, isLocationSelected).ToList();

			ShowSelectionDialog(mSelectionDialog);
			// Cleared after the dialog returns; by then the OK path has already closed it through
			// SaveOPCTags.
			mSelectionDialog = null;
			ContextPaneEnabled(true);
		}

		void selectionDialog_IsSelectedChanged(object sender, EventArgs e)
		{
			var dlg = sender as SymbolicTagItemSelectionDialog;
			if (dlg != null)
			{
                using (var view = gridSelections.DeferRefresh())
				{
					// The whole list is rebuilt from every item selected in the dialog on each
					// change, under one deferred grid refresh.
					mItems.Clear();

                    IEnumerable<SymbolicTagSelectableItem> selectedItems = dlg.Items.Where(i => i.IsSelected);
					foreach(var item in selectedItems)
					{
						AddItem(item.Tag);
					}
				}
			}
		}

		void btnRemove_Click(object sender, EventArgs e)
		{
			RemoveSelectedOpcItems();
		}

		void btnClear_Click(object sender, EventArgs e)
		{
			// Clearing only empties the list and marks it dirty; nothing is written until
			// SaveOPCTags runs.
			mItems.Clear();
			Dirty = true;
		}

		void gridSelections_SelectionChanged(object sender, EventArgs e)
		{
			this.UpdateButtons();
		}

		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// Only the InSight user is checked; without the IS.EDITJOB modify permission the whole
			// panel of buttons and the check box is disabled.
			bool hasInsightPermission = inSightUser.HasModifyPermission("IS.EDITJOB");
			pnlTagControls.Enabled = hasInsightPermission;
		}

		void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
		{
            // The sender is cast to EasyBuilderSystem, which gives null for any other sender type.
            this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
		}
		
		#region Public Properties
	
		/// <summary>
		/// Gets or sets whether or not the dialog box has uncommitted changes.
		/// </summary>
		public bool Dirty
		{
			get
			{
                return mDirty;
			}
			set
			{
				// Assigning the current value does nothing, and only a change to true raises
				// DirtyChanged.
				if (mDirty != value)
				{
					mDirty = value;
					if (mDirty)
						DirtyChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}
		#endregion Public Properties

        Cognex.InSight.Controls.UI.Behavior.LayoutConstraints Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the layout host to autosize this page's buttons.
            return new Cognex.InSight.Controls.UI.Behavior.LayoutConstraints()
            {
                ButtonsShouldAutosize = true,
            };
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpOPCTagsControl));
            this.grpSelections = new Cognex.InSight.Controls.UI.GroupBox();
            this.pnlWorkaround = new System.Windows.Forms.TableLayoutPanel();
            this.gridSelections = new Cognex.InSight.Controls.UI.GridView();
            this.pnlTagControls = new System.Windows.Forms.TableLayoutPanel();
            this.btnRemove = new Cognex.InSight.Controls.UI.Button();
            this.btnClear = new Cognex.InSight.Controls.UI.Button();
            this.btnAdd = new Cognex.InSight.Controls.UI.Button();
            this.chkOpcUA = new Cognex.Controls.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelections)).BeginInit();
            this.grpSelections.SuspendLayout();
            this.pnlWorkaround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelections.MasterTemplate)).BeginInit();
            this.pnlTagControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSelections
            // 
            this.grpSelections.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpSelections.Controls.Add(this.pnlWorkaround);
            resources.ApplyResources(this.grpSelections, "grpSelections");
            this.grpSelections.Name = "grpSelections";
            // 
            // pnlWorkaround
            // 
            resources.ApplyResources(this.pnlWorkaround, "pnlWorkaround");
            this.pnlWorkaround.Controls.Add(this.gridSelections, 0, 0);
            this.pnlWorkaround.Controls.Add(this.pnlTagControls, 0, 1);
            this.pnlWorkaround.Name = "pnlWorkaround";
            // 
            // gridSelections
            // 
            resources.ApplyResources(this.gridSelections, "gridSelections");
            // 
            // gridSelections.MasterTemplate
            // 
            this.gridSelections.MasterTemplate.AllowCellContextMenu = false;
            this.gridSelections.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridSelections.Name = "gridSelections";
            this.gridSelections.ShowNoDataText = false;
            this.gridSelections.SelectionChanged += new System.EventHandler(this.gridSelections_SelectionChanged);
            // 
            // pnlTagControls
            // 
            resources.ApplyResources(this.pnlTagControls, "pnlTagControls");
            this.pnlTagControls.Controls.Add(this.btnRemove, 1, 0);
            this.pnlTagControls.Controls.Add(this.btnClear, 5, 0);
            this.pnlTagControls.Controls.Add(this.btnAdd, 0, 0);
            this.pnlTagControls.Controls.Add(this.chkOpcUA, 3, 0);
            this.pnlTagControls.Name = "pnlTagControls";
            // 
            // btnRemove
            // 
            this.btnRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnClear
            // 
            this.btnClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // chkOpcUA
            // 
            resources.ApplyResources(this.chkOpcUA, "chkOpcUA");
            this.chkOpcUA.Name = "chkOpcUA";
            this.chkOpcUA.UseVisualStyleBackColor = true;
            // 
            // SetUpOPCTagsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSelections);
            this.Name = "SetUpOPCTagsControl";
            ((System.ComponentModel.ISupportInitialize)(this.grpSelections)).EndInit();
            this.grpSelections.ResumeLayout(false);
            this.pnlWorkaround.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSelections.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridSelections)).EndInit();
            this.pnlTagControls.ResumeLayout(false);
            this.pnlTagControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            this.ResumeLayout(false);

		}
		
		private Cognex.InSight.Controls.UI.GroupBox grpSelections;
		private GridView gridSelections;
		private Cognex.InSight.Controls.UI.Button btnAdd;
		private Cognex.InSight.Controls.UI.Button btnRemove;
		private Cognex.InSight.Controls.UI.Button btnClear;
		private System.Windows.Forms.TableLayoutPanel pnlWorkaround;
		private System.Windows.Forms.TableLayoutPanel pnlTagControls;
        private Cognex.Controls.CheckBox chkOpcUA;
        private System.ComponentModel.IContainer components;
        #endregion Component Designer generated code

        /// <summary>
        /// Guards Dispose so its cleanup runs only once.
        /// </summary>
        bool disposed = false;
        private Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderSystem mEasyBuilderSystem;
	}
}
