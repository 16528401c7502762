/*
 * Lists sensors in a Telerik grid bound to the controller's DisplayList. The user ticks sensors
 * and picks a new firmware version for each row, and the Update and Cancel buttons hand the work
 * to FirmwareUpdateController. The controller drives the dialog back through the
 * IFirmwareUpdateUserInterface members. It switches the grid between a selection layout
 * (checkboxes, filter box, version dropdown, multi-select) and an update layout (progress and
 * status columns, no selection). The constructor builds the controller and a cancellation source,
 * OnLoad binds and configures the grid, and the first OnVisibleChanged starts the firmware search.
 * Closing asks the controller for permission and then cancels the token the controller was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Cognex.Common;
using Cognex.CogNamer.Client;
using Cognex.Explorer.Resources;
using Cognex.Explorer.ServiceModel;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Controls.GridHelpers;
using Cognex.Launcher.Sdk;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
	[System.CLSCompliant(false)]
	public class FirmwareUpdateSdkDialog : Dialog, IFirmwareUpdateUserInterface, IHaveLayoutConstraints
	{
		/// <summary>
		/// Keeps checkbox clicks from breaking a multi-row selection. When a checkbox in an already
		/// selected row is pressed, the next selection change is cancelled. When a checkbox value
		/// changes, the new state is copied to the model of every other selected row.
		/// </summary>
		private class MultiSelectCheckboxBehavior
		{
			private readonly GridView grid;
			private SynchronizationContext ctx;

			public MultiSelectCheckboxBehavior(GridView grid, SynchronizationContext ctx)
			{
				this.ctx = ctx;
				this.grid = grid;
			}

			public void Disable()
			{
				grid.MouseDown -= radGridView1_MouseDown;
				grid.ValueChanged -= radGridView1_ValueChanged;
				grid.SelectionChanging -= radGridView1_CancelSelection;
			}

			public void Enable()
			{
				// Detaching first means repeated Enable calls never attach the handlers twice.
				// ConfigureColumnsForSelection runs on load and again whenever the controller
				// calls ShowSensorSelection.
				Disable();
				grid.MouseDown += radGridView1_MouseDown;
				grid.ValueChanged += radGridView1_ValueChanged;
			}

			/// <summary>
			/// Walks up from the item's parent to the first enclosing data cell and returns that
			/// cell's row, or null if the item is not inside a data cell.
			/// </summary>
			private Telerik.WinControls.UI.GridViewRowInfo GetParentRow(RadItem item)
			{
				for (RadElement element = item.Parent;
					 element != null;
					 element = element.Parent)
				{
					GridDataCellElement cell = element as GridDataCellElement;
					if (cell != null)
					{
						return cell.RowInfo;
					}
				}
				return null;
			}

			private void radGridView1_MouseDown(object sender, MouseEventArgs e)
			{
				// Drops any cancel handler left over from an earlier press, so a press that misses
				// a selected row's checkbox changes the selection normally.
				grid.SelectionChanging -= radGridView1_CancelSelection;

				RadCheckmark checkBox = grid.ElementTree.GetElementAtPoint(e.Location) as RadCheckmark;

				if (checkBox != null)
				{
					GridViewRowInfo row = GetParentRow(checkBox);
					if (row != null && grid.SelectedRows.Contains(row))
					{
						FirmwareUpdateWorkingSensorModel item = row.DataBoundItem as FirmwareUpdateWorkingSensorModel;
						if (item != null)
						{
							// Arms a one-shot cancel for the selection change this click raises.
							// For example, with rows A, B and C selected, clicking B's checkbox
							// keeps all three selected instead of collapsing the selection to B.
							grid.SelectionChanging += radGridView1_CancelSelection;
						}
					}
				}
			}

			private void radGridView1_ValueChanged(object sender, EventArgs e)
			{
				RadCheckBoxEditor editor = sender as RadCheckBoxEditor;
				if (editor == null)
				{
					return;
				}
				GridDataCellElement cell = editor.OwnerElement as GridDataCellElement;
				if (cell == null)
				{
					return;
				}
				GridViewRowInfo row = cell.RowInfo;
				if (row == null)
				{
					return;
				}
				FirmwareUpdateWorkingSensorModel item = row.DataBoundItem as FirmwareUpdateWorkingSensorModel;
				if (item == null)
				{
					return;
				}
				// Mirrors the edited row onto the rest of the selection. Ticking B while A, B and
				// C are selected sets Selected = true on the models of A and C, and B itself is
				// updated by the grid binding.
				foreach (GridViewRowInfo otherRow in grid.SelectedRows)
				{
					if (otherRow != row)
					{
						FirmwareUpdateWorkingSensorModel otherItem = otherRow.DataBoundItem as FirmwareUpdateWorkingSensorModel;
						if (otherItem != null)
						{
							otherItem.Selected = editor.Value.Equals(ToggleState.On);
						}
					}
				}
			}

			private void radGridView1_CancelSelection(object sender, CancelEventArgs e)
			{
				// The cancel applies to one selection change only, then the handler removes
				// itself.
				e.Cancel = true;
				grid.SelectionChanging -= radGridView1_CancelSelection;
			}
		}

		/// <summary>
		/// Root folder handed to the controller's startup firmware search.
		/// </summary>
		private readonly string mFirmwareFolder;

		// controller is fully constructed after we construct the dialog. At this time the operating system might already be calling event handlers that might refer
		// member data that depend on a full constructed object thus it can be null.
		private FirmwareUpdateController mController;
		private readonly MultiSelectCheckboxBehavior mItemCheckboxBehavior;

		/// <summary>
		/// Cleared after the first OnVisibleChanged, so the search runs once even though visibility
		/// changes again on hide.
		/// </summary>
		private bool mDoFirmwareSearch = true;
		/// <summary>
		/// Set by the grid's ValueChanged when the change comes from a checkbox editor.
		/// ToggleSelectedItemsOnSpace clears it and reads it to tell whether Space was already
		/// handled by the editor.
		/// </summary>
		private bool mCheckBoxValueChangedWasCalled = false;

		private CheckBoxHeaderColumn mClmnSelected;
		private GridViewImageColumn mClmnImage;
		private GridViewTextBoxColumn mClmnName;
		private GridViewTextBoxColumn mClmnModel;
		private GridViewTextBoxColumn mClmnVersion;
		private GridViewComboBoxColumn mClmnNewVersion;
		private GridViewTextBoxColumn mClmnErrorMessage;
		private Cognex.InSight.Controls.UI.Controls.ProgressBarColumn mClmnProgress;
		private GridViewTextBoxColumn mClmnStatus;

		/// <summary>
		/// Its token is given to the controller, cancelled once closing is allowed to proceed, and
		/// disposed in Dispose.
		/// </summary>
		private CancellationTokenSource mClosingCancel;

		private readonly Cognex.InSight.Controls.UI.ErrorProvider mErrorProvider;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel mPanelMain;
		private Cognex.InSight.Controls.UI.FilterableGridView mSensorModelGrid;
		private System.Windows.Forms.TableLayoutPanel mPanelLower;
		private Cognex.InSight.Controls.UI.CheckBox mChkIgnoreErrors;
		private Cognex.InSight.Controls.UI.Button mBtnCancel;
		private Cognex.InSight.Controls.UI.CheckBox mChkNoBackup;
		private Cognex.InSight.Controls.UI.Button mBtnUpdate;
		private System.Windows.Forms.ToolTip mToolTip;

		public FirmwareUpdateSdkDialog(IFirmwareUpdateService service, string firmwareRootFolder, IInSightEnumeratorModel devices, IUserModel userModel)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// InitializeComponent must come first: the error provider needs components and
			// mBtnUpdate, and the checkbox behavior needs the grid control.
			mErrorProvider = new Cognex.InSight.Controls.UI.ErrorProvider(components);
			mErrorProvider.SetIconAlignment(mBtnUpdate, ErrorIconAlignment.TopLeft);
			mFirmwareFolder = firmwareRootFolder;

			mClosingCancel = new CancellationTokenSource();
			mController = new FirmwareUpdateController(service, this, devices, userModel, mClosingCancel.Token);
			// Captures the synchronization context of the thread constructing the dialog.
			mItemCheckboxBehavior = new MultiSelectCheckboxBehavior(mSensorModelGrid.GridControl, SynchronizationContext.Current);

			// Set the minimum size of the dialog based on what we set in the resource file
			this.MinimumSize = this.Size;
		}

		protected override void OnLoad(EventArgs e)
		{
			// The steps below must keep their order, because ConfigureColumnsForSelection
			// dereferences the column fields, which stay null until CreateColumns has run.
			base.OnLoad(e);

			// We need to perform these explicitly - the designer should be serializing it but it doesn't
			mSensorModelGrid.DataSource = mController.DisplayList;

			// Configure basic properties required by our scenario
			ConfigureGridView(mSensorModelGrid);

			// Configure the columns used
			CreateColumns(mSensorModelGrid);

			// Setup incremental search functionality
			SetupIncrementalSearch(mSensorModelGrid);

			// Configure what columns are shown/hidden
			ConfigureColumnsForSelection(mSensorModelGrid);

			// Hooked after the initial sort descriptor is set, so only later sort changes are
			// rewritten by SortChanging.
			mSensorModelGrid.SortChanging += new GridViewCollectionChangingEventHandler(SortChanging);

			mToolTip.SetToolTip(mChkIgnoreErrors, Resources.Explorer.FirmwareUpdateSdkDialog_OnLoad_);

			mSensorModelGrid.DoSelectFirstRowIfNoneSelected();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// OnVisibleChanged fires on both show and hide, so the flag limits the search to the
			// first call.
			if (mDoFirmwareSearch)
			{
				SearchForFirmware();

				mDoFirmwareSearch = false;
			}
		}

		/// <summary>
		/// Runs without being awaited by OnVisibleChanged, so the dialog keeps processing messages
		/// while the controller searches. The progress handler ignores the values it receives.
		/// </summary>
		private async void SearchForFirmware()
		{
			IProgress<double> progress = new Progress<double>((percent) =>
			{
			});

			// Search for newer firmware using the controller
			await mController.FindAvialableFirmwareAtStartup(mFirmwareFolder, progress);
		}

		private void ConfigureGridView(FilterableGridView g)
		{
			g.AutoGenerateColumns = false;
			g.ShowRowHeaderColumn = false;

			g.AllowAddNewRow = false;
			g.AllowColumnChooser = false;
			g.AllowColumnReorder = false;
			g.AllowDeleteRow = false;
			g.AllowEditRow = true;
			g.AllowRowReorder = false;
			g.AllowRowResize = false;
			g.ShowItemToolTips = true;
			g.EnableHotTracking = false;

			g.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			g.AutoSizeRows = false;
			g.EnterKeyMode = RadGridViewEnterKeyMode.EnterMovesToNextRow;
			g.ReadOnly = false;
			g.SelectionMode = GridViewSelectionMode.FullRowSelect;
			g.ShowColumnHeaders = true;
			g.ShowFilteringRow = false;
			g.ShowGroupPanel = false;
			g.MasterTemplate.SelectLastAddedRow = false;

			// show column filtering row
			g.ShowFilteringRow = false;
			// Custom filter mode sends every row through IsFirmwareRowVisible, which reads the
			// current FilterText each time, so a template refresh is enough to reapply the filter.
			g.FilterMode = GridViewFilterMode.Custom;
			g.FilterPredicate = (row) => IsFirmwareRowVisible(row);

			// Traverse grid in tab order
			g.StandardTab = true;

			// Always select at least one row when receiving focus
			g.SelectFirstRowOnFocus = true;

			g.EnableCustomDrawing = true;
			// RowPaint draws the focus rectangle, and the GotFocus and LostFocus handlers repaint
			// the current row so the rectangle appears and disappears with focus.
			g.RowPaint += mSensorModelGrid_RowPaint;
			g.GridControl.GotFocus += this.mSensorModelGrid_Focus;
			g.GridControl.LostFocus += this.mSensorModelGrid_Focus;

			// Header and rows share one height: the font height plus 6 pixels, rounded up. For
			// example, a font height of 13.8 gives 20.
			int rowHeight = (int)Math.Ceiling(g.Font.GetHeight() + 6);
			g.TableElement.TableHeaderHeight = rowHeight;
			g.TableElement.RowHeight = rowHeight;

			g.CellEditorInitialized += mSensorModelGrid_CellEditorInitialized;

			g.HeaderCellToggleChanged += mSensorModelGrid_HeaderCellToggleChanged;

			g.CellFormatting += mSensorModelGrid_CellFormatting;

			g.ValueChanged += mSensorModelGrid_ValueChanged;
			g.GridControl.PreviewKeyDown += mSensorModelGrid_PreviewKeyDown;
		}

		/// <summary>
		/// Field names bind to properties of the DisplayList items, and some are nested paths
		/// through InnerModel.Device.
		/// </summary>
		private void CreateColumns(FilterableGridView g)
		{
			// Sensor selection checkbox
			mClmnSelected = new CheckBoxHeaderColumn();
			// UpdateRowValues and ToggleSelectedItemsOnSpace look up this cell by the column's
			// Name.
			mClmnSelected.Name = "Selected";
			mClmnSelected.HeaderText = string.Empty;
			mClmnSelected.FieldName = "Selected";
			mClmnSelected.LockColumnWidth(24);
			mClmnSelected.AllowResize = false;
			mClmnSelected.AllowSort = false;
			mClmnSelected.IsPinned = true;
			mClmnSelected.ReadOnly = false;
			// Lets the header checkbox raise HeaderCellToggleChanged, which ticks or unticks every
			// row that passes the filter.
			mClmnSelected.UseHeaderCellToggleChangedEvent = true;
			g.Columns.Add(mClmnSelected);

			// Image column (will hold the sensor model image for firmware search)
			mClmnImage = new GridViewImageColumn("ModelImage");
			mClmnImage.HeaderText = string.Empty;
			mClmnImage.Width = 30;
			mClmnImage.ReadOnly = true;
			g.Columns.Add(mClmnImage);

			// Sensor name
			mClmnName = new GridViewTextBoxColumn("InnerModel.Device.HostName");
			mClmnName.HeaderText = Resources.Explorer.FirmwareUpdateSdkDialog_CreateColumns_Name;
			mClmnName.ReadOnly = true;
			mClmnName.Width = 120;
			g.Columns.Add(mClmnName);

			// Sensor model (Type of sensor)
			mClmnModel = new GridViewTextBoxColumn("ModelType");
			mClmnModel.HeaderText = Resources.Explorer.FirmwareUpdateSdkDialog_CreateColumns_Model;
			mClmnModel.ReadOnly = true;
			mClmnModel.Width = 120;
			g.Columns.Add(mClmnModel);

			// Existing firmware version
			mClmnVersion = new GridViewTextBoxColumn("CurrentVersion");
			mClmnVersion.HeaderText = Resources.Explorer.FirmwareUpdateSdkDialog_CreateColumns_Version;
			mClmnVersion.ReadOnly = true;
			mClmnVersion.Width = 150;
			g.Columns.Add(mClmnVersion);

			// New firmware version (dropdown)
			mClmnNewVersion = new GridViewComboBoxColumn("NewVersion");
			mClmnNewVersion.HeaderText = Resources.Explorer.FirmwareUpdateSdkDialog_CreateColumns_New_Version;
			mClmnNewVersion.DisplayMember = "NewVersion";
			mClmnNewVersion.ValueMember = "NewVersion";
			mClmnNewVersion.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			mClmnNewVersion.ReadOnly = false;
			mClmnNewVersion.Width = 150;
			g.Columns.Add(mClmnNewVersion);

			// Errors/Message from sensor
			mClmnErrorMessage = new GridViewTextBoxColumn("InnerModel.Device.OperationErrorMessage");
			mClmnErrorMessage.HeaderText = Resources.Explorer.FirmwareUpdateSdkDialog_CreateColumns_Status;
			mClmnErrorMessage.ReadOnly = true;
			mClmnErrorMessage.Width = 500;
			g.Columns.Add(mClmnErrorMessage);

			//new column for progress
			mClmnProgress = new Cognex.InSight.Controls.UI.Controls.ProgressBarColumn("ProgressBar");
			mClmnProgress.HeaderText = Resources.Explorer.FirmwareUpdateSdkDialog_CreateColumns_New_Version;
			mClmnProgress.ReadOnly = true;
			mClmnProgress.Width = 120;
			g.Columns.Add(mClmnProgress);

			// Dynamically hidden column just used by the 'upgrade' scenario (Status of upgrade)
			mClmnStatus = new GridViewTextBoxColumn("StatusOrError");
			mClmnStatus.HeaderText = Resources.Explorer.FirmwareUpdateSdkDialog_CreateColumns_Status;
			mClmnStatus.ReadOnly = true;
			mClmnStatus.Width = 500;
			g.Columns.Add(mClmnStatus);
		}

		private void SetupIncrementalSearch(FilterableGridView g)
		{
			// Enable the incremental search
			g.EnableIncrementalSearch(mClmnName);
		}

		private void ConfigureColumnsForSelection(FilterableGridView g)
		{
			// Selection layout: filter box and checkboxes visible, progress and status hidden,
			// multi-select on, and rows sorted by host name.
			mSensorModelGrid.IsFilterBoxVisible = true;
			mClmnSelected.IsVisible = true;
			mClmnImage.IsVisible = true;
			mClmnName.IsVisible = true;
			mClmnModel.IsVisible = true;
			mClmnVersion.IsVisible = true;
			mClmnNewVersion.IsVisible = true;
			mClmnErrorMessage.IsVisible = true;
			mClmnProgress.IsVisible = false;
			mClmnStatus.IsVisible = false;

			g.MultiSelect = true;
			g.PreventSelection = false;

			mItemCheckboxBehavior.Enable();

			g.SortDescriptors.Clear();
			g.SortDescriptors.Add(new SortDescriptor("InnerModel.Device.HostName", ListSortDirection.Ascending));
		}

		private void ConfigureColumnsForUpdate(FilterableGridView g)
		{
			// Update layout: only name, version, progress and status are shown. The checkbox
			// behavior is detached, and selection is cleared and blocked, so clicks during the
			// update cannot change which models are selected.
			mSensorModelGrid.IsFilterBoxVisible = false;
			mClmnSelected.IsVisible = false;
			mClmnImage.IsVisible = false;
			mClmnName.IsVisible = true;
			mClmnModel.IsVisible = false;
			mClmnVersion.IsVisible = true;
			mClmnNewVersion.IsVisible = false;
			mClmnErrorMessage.IsVisible = false;
			mClmnProgress.IsVisible = true;
			mClmnStatus.IsVisible = true;

			mItemCheckboxBehavior.Disable();

			g.MultiSelect = false;
			g.ClearSelection();
			g.CurrentRow = null;
			g.PreventSelection = true;
			g.SortDescriptors.Clear();
			g.SortDescriptors.Add(new SortDescriptor("InnerModel.Device.HostName", ListSortDirection.Ascending));
		}

		/// <summary>
		/// The dialog supplies its own Update and Cancel buttons, so the base dialog's accept and
		/// cancel buttons and their panel are left out.
		/// </summary>
		protected override SpecificDialogOptions GetDialogOptions()
		{
			// Make sure we do NOT show the OK and CANCEL buttons that
			// the default dialog has!
			SpecificDialogOptions options = new SpecificDialogOptions();
			options.ExcludeAcceptButton = true;
			options.ExcludeCancelButton = true;
			options.ExcludeOkayCancelPanel = true;
			return options;
		}

		private void OnFilterTextChanged(object sender, EventArgs e)
		{
			// In the update layout the filter box is hidden, so text changes there do not
			// re-filter the rows.
			if (!mSensorModelGrid.IsFilterBoxVisible)
			{
				return;
			}

			mSensorModelGrid.MasterTemplate.Refresh();
		}

		/// <summary>
		/// The controller performs the whole update. This handler only awaits it so exceptions
		/// surface on the UI thread's context.
		/// </summary>
		private async void OnUpdate(object sender, EventArgs e)
		{
			await mController.OnUpdatePress();
		}

		private void FirmwareUpdateDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			SolmetorHelpProvider.ShowHelp(hlpevent, @"Dialogs\UpdateFirmware.htm");
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// mController is null once Dispose has run. Otherwise the controller can veto closing,
			// for example while it is busy.
			if (mController != null)
			{
				if (!mController.CanClose(true))
				{
					e.Cancel = true;
				}
			}

			base.OnFormClosing(e);

			// e.Cancel is read after the base call, so the token is cancelled only when no handler
			// vetoed the close.
			if (!e.Cancel)
			{
				mClosingCancel.Cancel();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The cancellation source is disposed only alongside a live controller, and both
			// fields are nulled afterwards, so a second Dispose call skips them.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				if (mController != null)
				{
					mController.Dispose();
					mClosingCancel.Dispose();
				}
				mController = null;
				mClosingCancel = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The Cancel button doubles as Close. If the controller allows closing the form closes,
		/// and otherwise the press is forwarded to the controller's OnCancelPress.
		/// </summary>
		private void OnCancelOrClose(object sender, EventArgs e)
		{
			if (mController.CanClose(false))
			{
				this.Close();
			}
			else
			{
				mController.OnCancelPress();
			}
		}

		#region IFirmwareUpdateUserInterface implementation
		public Cognex.InSight.Controls.Internal.SolmetorDialogResult ShowMessageBox(String msg, String caption, Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons buttons, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons icon)
		{
			return Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show(msg, caption, buttons, icon);
		}

		/// <summary>
		/// The Update button and both option checkboxes are enabled or disabled together.
		/// </summary>
		public void UpdateEnableState(Boolean enabled)
		{
			mBtnUpdate.Enabled = enabled;
			mChkNoBackup.Enabled = enabled;
			mChkIgnoreErrors.Enabled = enabled;
		}

		/// <summary>
		/// labelText becomes the prompt shown in the grid's filter box.
		/// </summary>
		public void SetText(String labelText, String updateText, String cancelText)
		{
			mBtnCancel.Text = cancelText;
			mBtnUpdate.Text = updateText;
			mSensorModelGrid.FilterPrompt = labelText;
		}

		public void ShowSensorSelection()
		{
			ConfigureColumnsForSelection(mSensorModelGrid);
		}

		public void ShowSensorUpdate()
		{
			ConfigureColumnsForUpdate(mSensorModelGrid);
		}

		/// <summary>
		/// Reports whether the ignore-errors checkbox is ticked.
		/// </summary>
		public Boolean ForceUpdate
		{
			get { return mChkIgnoreErrors.Checked; }
		}

		/// <summary>
		/// Reports whether the no-backup checkbox is ticked.
		/// </summary>
		public Boolean NoRestore
		{
			get { return mChkNoBackup.Checked; }
		}

		public void SetOptions(Boolean forceUpdate, Boolean disableRestore)
		{
			mChkIgnoreErrors.Checked = forceUpdate;
			mChkNoBackup.Checked = disableRestore;
		}

		public void CancelEnable(bool enable)
		{
			mBtnCancel.Enabled = enable;
		}

		public void SetFormTitle(String title)
		{
			this.Text = title;
		}

		public void SetFormCloseVisible(Boolean closeVisible)
		{
			// Shows or hides only the title-bar close button. The Cancel button is handled
			// separately by CancelEnable.
			this.FormElement.TitleBar.CloseButton.Visibility = closeVisible ? ElementVisibility.Visible : ElementVisibility.Hidden;
		}
		#endregion

		public void SetErrorProvider(string message)
		{
			mErrorProvider.SetError(mBtnUpdate, message);
		}

		/// <summary>
		/// Handles both GotFocus and LostFocus. Invalidating the current row makes RowPaint add or
		/// drop the focus rectangle. Errors are logged rather than thrown from the paint path.
		/// </summary>
		private void mSensorModelGrid_Focus(Object sender, EventArgs e)
		{
			try
			{
				var item = mSensorModelGrid.CurrentRow;
				if (item != null)
				{
					mSensorModelGrid.TableElement.InvalidateRow(item);
				}
			}
			catch (Exception ex)
			{
				ExceptionHelper.Log(ex);
			}
		}

		private void mSensorModelGrid_RowPaint(object sender, GridViewRowPaintEventArgs e)
		{
			try
			{
				GridRowElement row = e.Row;
				// The rectangle is drawn 2 pixels inside the current row and only while the grid
				// control has focus. For example, row bounds of (0, 20, 300, 22) give a rectangle
				// of (2, 22, 296, 18).
				if (row.IsCurrent && mSensorModelGrid.GridControl.Focused)
				{
					Rectangle re = e.Row.Bounds;
					re.Inflate(-2, -2);
					System.Windows.Forms.ControlPaint.DrawFocusRectangle(e.Graphics, re);
				}
			}
			catch (Exception ex)
			{
				ExceptionHelper.Log(ex);
			}
		}

		/// <summary>
		/// Yields the texts the filter searches: host name, model type, and the device version when
		/// it is not null.
		/// </summary>
		private IEnumerable<string> GetValues(FirmwareUpdateWorkingSensorModel item)
		{
			yield return item.InnerModel.Device.HostName;
			yield return item.ModelType;
			Version version = item.InnerModel.Device.Version;
			if (version != null)
			{
				yield return version.ToString();
			}
		}

		private bool IsFirmwareRowVisible(Telerik.WinControls.UI.GridViewRowInfo row)
		{
			FirmwareUpdateWorkingSensorModel item = row.DataBoundItem as FirmwareUpdateWorkingSensorModel;
			return IsFirmwareItemVisible(item);
		}

		/// <summary>
		/// A blank or whitespace filter shows every row. Otherwise matching is a case-insensitive
		/// substring test, so a filter of "IS2" matches the host "is2000-line1". A non-model row is
		/// hidden once any filter is typed.
		/// </summary>
		private bool IsFirmwareItemVisible(FirmwareUpdateWorkingSensorModel item)
		{
			string text = mSensorModelGrid.FilterText;
			if (String.IsNullOrWhiteSpace(text))
			{
				return true;
			}

			text = text.ToLower();
			if (item != null)
			{
				// These are always visible
				if (item.Selected)
				{
					return true;
				}

				// Check the accessor for a match and see if it contains the filter text.
				return GetValues(item).Select(v => v.ToLower()).Any(v => v.Contains(text));
			}
			return false;
		}

		private void SortChanging(object sender, GridViewCollectionChangingEventArgs e)
		{
			// Rewrites every incoming sort so that "Sort" ascending is the primary key and the
			// user's choice becomes secondary. Clicking the Name header turns [HostName asc] into
			// [Sort asc, HostName asc].
			var grid = e.GridViewTemplate.MasterTemplate.Owner;
			var descriptors = e.NewItems.Cast<SortDescriptor>().ToList();
			if (!IsSortFirst(descriptors))
			{
				// Remove all "Sort" descriptors
				descriptors.RemoveAll(s => s.PropertyName == "Sort");
				// Add "Sort" to the first item.  Set direction as well.
				descriptors.Insert(0, new SortDescriptor("Sort", ListSortDirection.Ascending));
				// Cancel this sort, and perform the new one when we change the sorting.
				e.Cancel = true;
				// Unhooking around Clear and AddRange stops this handler from re-entering on its
				// own change. The cancelled original sort is replaced by the rewritten list.
				grid.SortChanging -= SortChanging;
				grid.SortDescriptors.Clear();
				grid.SortDescriptors.AddRange(descriptors);
				grid.SortChanging += SortChanging;
			}
		}

		/// <summary>
		/// Returns true only when the list is non-empty and its first descriptor is "Sort"
		/// ascending. Anything else, including an empty list, gets rewritten.
		/// </summary>
		private bool IsSortFirst(List<SortDescriptor> descriptors)
		{
			if (descriptors.Count == 0)
			{
				return false;
			}

			if (descriptors[0].PropertyName != "Sort")
			{
				return false;
			}

			if (descriptors[0].Direction != ListSortDirection.Ascending)
			{
				return false;
			}

			return true;
		}

		private void UpdateRowValues(IEnumerable<GridViewRowInfo> rows, bool value)
		{
			// Find out where we are scrolled.  This is super important.  When we hit
			// the table end edit we will lose our scroll position.  Save it here and
			// revert back at the end.  This causes the scroll to return to its previous
			// value.
			int scrollValue = mSensorModelGrid.TableElement.VScrollBar.Value;
			// The active edit is committed first, so a checkbox still in edit mode does not
			// overwrite the values written below.
			mSensorModelGrid.GridViewElement.EditorManager.EndEdit();

			// BeginUpdate batches the cell writes so the table element redraws once.
			mSensorModelGrid.TableElement.BeginUpdate();

			foreach (GridViewRowInfo r in rows)
			{
				r.Cells[mClmnSelected.Name].Value = value;
			}

			// Note - it's critical to do force=false here - otherwise we'll get into a recursive mess in the event handlers
			mSensorModelGrid.TableElement.EndUpdate(false);

			// Refreshing reapplies the filter, so rows that were just unticked may disappear if
			// they do not match the filter text.
			mSensorModelGrid.MasterTemplate.Refresh();

			// Return to the scroll position we saved.
			RadScrollBarElement vscroll = mSensorModelGrid.TableElement.VScrollBar;
			if (vscroll.Visibility == ElementVisibility.Visible)
			{
				// The saved position is clamped because the refresh can shorten the list. A saved
				// value of 400 with a new maximum of 250 scrolls to 250.
				vscroll.Value = Math.Min(scrollValue, vscroll.Maximum);
			}
		}

		/// <summary>
		/// Task.Yield lets the grid's own Space handling run first. If a checkbox editor reported a
		/// value change, that click already toggled the row and the behavior mirrored it. Otherwise
		/// the current row's value is inverted and applied to all selected rows. A missing current
		/// row ends in a logged exception.
		/// </summary>
		private async void ToggleSelectedItemsOnSpace()
		{
			mCheckBoxValueChangedWasCalled = false;
			await Task.Yield();
			if (!mCheckBoxValueChangedWasCalled)
			{
				try
				{
					var row = mSensorModelGrid.CurrentRow;
					var cell = row.Cells[mClmnSelected.Name];

					bool newValue = !((bool)cell.Value);
					this.UpdateRowValues(mSensorModelGrid.SelectedRows, newValue);
				}
				catch (Exception ex)
				{
					ExceptionHelper.Log(ex);
				}
			}
		}

		private void mSensorModelGrid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				this.ToggleSelectedItemsOnSpace();
			}
		}

		private void mSensorModelGrid_ValueChanged(object sender, EventArgs e)
		{
			// If the value is changed on the verifier checkmark
			// we need to update all other selected rows.
			RadCheckBoxEditor checkEditor = sender as RadCheckBoxEditor;
			if (checkEditor != null)
			{
				// Ending the edit pushes the checkbox value to the bound model immediately, and
				// the flag tells the pending Space handler that the toggle already happened.
				mSensorModelGrid.EndEdit();
				mCheckBoxValueChangedWasCalled = true;
			}
		}

		private void mSensorModelGrid_CellFormatting(object sender, CellFormattingEventArgs e)
		{
			var cell = e.CellElement;
			if (e.Column == mClmnSelected)
			{
				// Disable the visual fill of this cell (in this case the checkbox).
				cell.DrawFill = false;
				return;
			}

			// Otherwise reset the draw fill
			cell.ResetValue(LightVisualElement.DrawFillProperty);
		}

		private void mSensorModelGrid_HeaderCellToggleChanged(object sender, CheckBoxHeaderToggleChangedEventArgs e)
		{
			try
			{
				// Determine what our new state is and update all of the rows.
				bool selected = e.State == ToggleState.On;
				// Only rows that pass the current filter are changed. Rows hidden by the filter
				// keep their state.
				this.UpdateRowValues(mSensorModelGrid.Rows.Where(IsFirmwareRowVisible), selected);
			}
			catch (Exception ex)
			{
				ExceptionHelper.Log(ex);
			}
		}

		/// <summary>
		/// Runs each time a New Version cell enters edit. The dropdown is refilled from that row's
		/// own available firmware file names and disabled when the device does not support
		/// upgrades. The current NewVersion is preselected, and a binding writes later choices back
		/// to the row's model.
		/// </summary>
		private void mSensorModelGrid_CellEditorInitialized(object sender, GridViewCellEventArgs e)
		{
			if (mSensorModelGrid.Columns[e.ColumnIndex].Name == "NewVersion")
			{
                // Change the drop down size mode for this edit cell.
                if (e.ActiveEditor is RadDropDownListEditor editor)
                {
                    // Configure the size of the drop down
                    FirmwareUpdateWorkingSensorModel model = e.Row.DataBoundItem as FirmwareUpdateWorkingSensorModel;
                    RadDropDownListEditorElement element = editor.EditorElement as RadDropDownListEditorElement;

                    element.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
                    // Disable the control unless we can upgrade this firmware
                    element.Enabled = model.InnerModel.Device.UpgradeSupported;

                    // Prep and populate the dropdown with the firmware files.
                    element.Items.SafeClear();
                    element.Items.AddRange(model.InnerModel.AvailableFirmwareFiles.Select(f => f.Name));
                    // Set the initial selected value (which should have been set to the existing by the controller rather than our default firmware)
                    element.SelectedValue = model.NewVersion;

                    // Finally we can bind the row's new version property with the SelectedValue.
                    // The binding is released when the cell edit ends.
                    var binding = DropDownListEditorBinding.Create(this.mSensorModelGrid.GridControl, element, (x) =>
                    {
                        model.NewVersion = x;
                    });
                }
			}
		}

		#region IHaveLayoutConstraints Implementation
		/// <summary>
		/// Asks the hosting layout to autosize this dialog's buttons.
		/// </summary>
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints()
			{
				// The controls in this form should autosize
				ButtonsShouldAutosize = true
			};
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-generated layout. Sizes and texts come from the form's resources, and the code
		/// wires the Update and Cancel clicks, filter text changes and the Help request. The
		/// constructor relies on it creating components, the buttons and the grid.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdateSdkDialog));
			this.mPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this.mPanelLower = new System.Windows.Forms.TableLayoutPanel();
			this.mChkIgnoreErrors = new Cognex.InSight.Controls.UI.CheckBox();
			this.mBtnCancel = new Cognex.InSight.Controls.UI.Button();
			this.mBtnUpdate = new Cognex.InSight.Controls.UI.Button();
			this.mChkNoBackup = new Cognex.InSight.Controls.UI.CheckBox();
			this.mSensorModelGrid = new Cognex.InSight.Controls.UI.FilterableGridView();
			this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.mPanelMain.SuspendLayout();
			this.mPanelLower.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mChkIgnoreErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mBtnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mBtnUpdate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mChkNoBackup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSensorModelGrid.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// mPanelMain
			// 
			resources.ApplyResources(this.mPanelMain, "mPanelMain");
			this.mPanelMain.Controls.Add(this.mPanelLower, 0, 1);
			this.mPanelMain.Controls.Add(this.mSensorModelGrid, 0, 0);
			this.mPanelMain.Name = "mPanelMain";
			// 
			// mPanelLower
			// 
			resources.ApplyResources(this.mPanelLower, "mPanelLower");
			this.mPanelLower.Controls.Add(this.mChkIgnoreErrors, 0, 0);
			this.mPanelLower.Controls.Add(this.mBtnCancel, 4, 0);
			this.mPanelLower.Controls.Add(this.mBtnUpdate, 3, 0);
			this.mPanelLower.Controls.Add(this.mChkNoBackup, 1, 0);
			this.mPanelLower.Name = "mPanelLower";
			// 
			// mChkIgnoreErrors
			// 
			resources.ApplyResources(this.mChkIgnoreErrors, "mChkIgnoreErrors");
			this.mChkIgnoreErrors.Name = "mChkIgnoreErrors";
			// 
			// mBtnCancel
			// 
			resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
			this.mBtnCancel.Name = "mBtnCancel";
			this.mBtnCancel.Click += new System.EventHandler(this.OnCancelOrClose);
			// 
			// mBtnUpdate
			// 
			resources.ApplyResources(this.mBtnUpdate, "mBtnUpdate");
			this.mBtnUpdate.Name = "mBtnUpdate";
			this.mBtnUpdate.Click += new System.EventHandler(this.OnUpdate);
			// 
			// mChkNoBackup
			// 
			resources.ApplyResources(this.mChkNoBackup, "mChkNoBackup");
			this.mChkNoBackup.Name = "mChkNoBackup";
			// 
			// mSensorModelGrid
			// 
			this.mSensorModelGrid.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.mSensorModelGrid, "mSensorModelGrid");
			this.mSensorModelGrid.EnableHotTracking = false;
			this.mSensorModelGrid.MasterTemplate.AllowAddNewRow = false;
			this.mSensorModelGrid.MasterTemplate.AllowCellContextMenu = false;
			this.mSensorModelGrid.MasterTemplate.AllowColumnChooser = false;
			this.mSensorModelGrid.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.mSensorModelGrid.MasterTemplate.AllowColumnReorder = false;
			this.mSensorModelGrid.MasterTemplate.AllowDeleteRow = false;
			this.mSensorModelGrid.MasterTemplate.AllowDragToGroup = false;
			this.mSensorModelGrid.MasterTemplate.AllowRowResize = false;
			this.mSensorModelGrid.MasterTemplate.AutoGenerateColumns = false;
			this.mSensorModelGrid.MasterTemplate.EnableCustomFiltering = true;
			this.mSensorModelGrid.MasterTemplate.EnableFiltering = true;
			this.mSensorModelGrid.MasterTemplate.ShowRowHeaderColumn = false;
			this.mSensorModelGrid.Name = "mSensorModelGrid";
			this.mSensorModelGrid.ShowGroupPanel = false;
			this.mSensorModelGrid.ShowNoDataText = false;
			this.mSensorModelGrid.FilterTextChanged += new System.EventHandler(this.OnFilterTextChanged);
			// 
			// FirmwareUpdateSdkDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelOnEsc = true;
			this.Controls.Add(this.mPanelMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FirmwareUpdateSdkDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FirmwareUpdateDialog_HelpRequested);
			this.mPanelMain.ResumeLayout(false);
			this.mPanelLower.ResumeLayout(false);
			this.mPanelLower.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mChkIgnoreErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mBtnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mBtnUpdate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mChkNoBackup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSensorModelGrid.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Lives for a single dropdown edit. Nothing stores the instance; the event subscriptions
		/// on the element and the grid keep it reachable. At the first CellEndEdit it unhooks both
		/// events and drops its references, so a reused editor element no longer writes into the
		/// previous row's model.
		/// </summary>
		private class DropDownListEditorBinding
		{
			private GridView mGrid;
			private RadDropDownListEditorElement mElement;
			private Action<string> mAccept;

			private DropDownListEditorBinding(GridView grid, RadDropDownListEditorElement element, Action<string> accept)
			{
				mGrid = grid;
				mElement = element;
				mAccept = accept;
				mElement.SelectedIndexChanged += this.mElement_SelectedIndexChanged;
				mGrid.CellEndEdit += this.mGrid_CellEndEdit;
			}

			private void mElement_SelectedIndexChanged(object sender, EventArgs e)
			{
				// A change that leaves no item selected is not passed on.
				if (mElement != null && mElement.SelectedItem == null && mAccept != null)
				{
					return;
				}

				// Passes the item's display text, which is the firmware file name because the
				// items were added as names.
				mAccept(mElement.SelectedItem.Text);
			}

			/// <summary>
			/// Fires at the end of any cell edit and removes itself after the first one.
			/// </summary>
			private void mGrid_CellEndEdit(object sender, GridViewCellEventArgs e)
			{
				if (mGrid != null)
				{
					mGrid.CellEndEdit -= this.mGrid_CellEndEdit;
					mGrid = null;
				}

				if (mElement != null)
				{
					mElement.SelectedIndexChanged -= this.mElement_SelectedIndexChanged;
					mElement = null;
				}

				mAccept = null;
			}

			public static DropDownListEditorBinding Create(GridView grid, RadDropDownListEditorElement element, Action<string> accept)
			{
				return new DropDownListEditorBinding(grid, element, accept);
			}
		}
	}
}
