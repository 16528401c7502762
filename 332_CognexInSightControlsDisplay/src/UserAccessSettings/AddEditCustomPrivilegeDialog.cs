/*
 * A dialog that edits one custom privilege: an ID text box above a grid of per-language names and
 * descriptions, backed by AddEditCustomPrivilegeController, which acts on this form through
 * IAddEditCustomPrivilegeView. Text edits raise PrivilegeIDChanged, and any row's
 * NameDescriptionChanged (or a LoadFrom call) raises PrivilegeDataChanged. The controller answers
 * by setting the validity flags and error messages, and the OK button is enabled only while both
 * flags are true. LoadFrom and OnLoad both read mDataList, so rows must first be supplied through
 * InitializePrivilegeData. CreatePrivilege builds the result from the captured ID and the
 * non-empty texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess.Internal;
using System.ComponentModel;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.Display.UserAccessSettings {
	public class AddEditCustomPrivilegeDialog : Dialog, IAddEditCustomPrivilegeView {

		private BindingList<LanguageNameDescription> mDataList;
		private string mPrivilegeID;
		private AddEditCustomPrivilegeController mController;
		private bool mPrivilegeIDValid;
		private bool mPrivilegeDataValid;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel pnlPrivilegeID;
		private System.Windows.Forms.Label lblPrivilegeID;
		private Cognex.InSight.Controls.UI.TextBox txtPrivilegeID;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
		private Cognex.InSight.Controls.UI.GridView gridPrivilegeData;

		public Func<string, bool> PrivilegeExists { get; set; }
	  
		/// <summary>
		/// The same visibility also drives IsInAddMode, so hiding the ID panel makes the view
		/// report edit mode.
		/// </summary>
		public bool ShowUID {
			get { return pnlPrivilegeID.Visible; }
			set { pnlPrivilegeID.Visible = value; }
		}

		/// <summary>
		/// Rows with an empty Name are left out, and the keys are row IDs; ToDictionary throws if
		/// two rows share an ID.
		/// </summary>
		public Dictionary<string, string> PrivilegeNames {
			get { return mDataList.Where(d => !string.IsNullOrEmpty(d.Name)).ToDictionary(k => k.ID, v => v.Name); }
		}

		public Dictionary<string, string> PrivilegeDescriptions {
			get { return mDataList.Where(d => !string.IsNullOrEmpty(d.Description)).ToDictionary(k => k.ID, v => v.Description); }
		}

		event EventHandler IAddEditCustomPrivilegeView.PrivilegeIDChanged {
			add {
				mPrivilegeIDChanged += value;
			}
			remove {
				mPrivilegeIDChanged -= value;
			}
		}

		event EventHandler IAddEditCustomPrivilegeView.PrivilegeDataChanged {
			add {
				mPrivilegeDataChanged += value;
			}
			remove {
				mPrivilegeDataChanged -= value;
			}
		}

		/// <summary>
		/// Returns the text captured by FirePrivilegeIDChanged or HandleOkayPressed, not the live
		/// text box contents.
		/// </summary>
		string IAddEditCustomPrivilegeView.PrivilegeID {
			get { return mPrivilegeID; }
		}

		bool IAddEditCustomPrivilegeView.IsInAddMode {
			get { return pnlPrivilegeID.Visible; }
		}

		string IAddEditCustomPrivilegeView.PrivilegeIDError {
			get { return errorProvider.GetError(txtPrivilegeID); }
			set { errorProvider.SetError(txtPrivilegeID, value); }
		}

		bool IAddEditCustomPrivilegeView.IsPrivilegeIDValid {
			get { return mPrivilegeIDValid; }
			set {
				mPrivilegeIDValid = value;
				UpdateOKButton();
			}
		}

		/// <summary>
		/// Detaches the old rows before replacing the list, so discarded rows can no longer raise
		/// PrivilegeDataChanged.
		/// </summary>
		void IAddEditCustomPrivilegeView.InitializePrivilegeData(IEnumerable<LanguageNameDescription> data) {
			if (mDataList != null) {
				foreach (var value in mDataList) {
					value.NameDescriptionChanged -= value_NameDescriptionChanged;
				}
				mDataList.Clear();
			}

			mDataList = new BindingList<LanguageNameDescription>();
			foreach (var value in data) {
				value.NameDescriptionChanged += value_NameDescriptionChanged;
				mDataList.Add(value);
			}
		}

		/// <summary>
		/// With no delegate assigned, every ID is reported as not existing.
		/// </summary>
		bool IAddEditCustomPrivilegeView.PrivilegeExists(string uid) { return PrivilegeExists != null ? PrivilegeExists(uid) : false; }

		IEnumerable<LanguageNameDescription> IAddEditCustomPrivilegeView.PrivilegeData {
			get { return mDataList; }
		}

		bool IAddEditCustomPrivilegeView.IsPrivilegeDataValid {
			get { return mPrivilegeDataValid; }
			set {
				mPrivilegeDataValid = value;
				UpdateOKButton();
			}
		}

		string IAddEditCustomPrivilegeView.PrivilegeDataError {
			get { return pnlOkayCancel.OkErrorProviderMessage; }
			set { pnlOkayCancel.OkErrorProviderMessage = value; }
		}
		/// <summary>
		/// Both flags start false, so OK stays disabled until the controller reports both the ID
		/// and the data as valid.
		/// </summary>
		private void UpdateOKButton() {
			pnlOkayCancel.OkEnabled = mPrivilegeIDValid && mPrivilegeDataValid;
		}

		private LanguageNameDescription GetValue(string key) {
			return AddEditCustomPrivilegeController.GetValue(mDataList, key);
		}

		/// <summary>
		/// Rows cannot be added or deleted, so the row set stays as given to
		/// InitializePrivilegeData, and editing begins only with F2.
		/// </summary>
		private void InitializeGrid() {
			gridPrivilegeData.AllowAddNewRow = false;
			gridPrivilegeData.AllowColumnReorder = false;
			gridPrivilegeData.AllowColumnResize = true;
			gridPrivilegeData.AllowDeleteRow = false;
			gridPrivilegeData.AllowEditRow = true;
			gridPrivilegeData.AutoGenerateColumns = true;
			gridPrivilegeData.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			gridPrivilegeData.BeginEditMode = RadGridViewBeginEditMode.BeginEditOnF2;
			gridPrivilegeData.HideSelection = false;
			gridPrivilegeData.MultiSelect = false;
			gridPrivilegeData.SelectionMode = GridViewSelectionMode.FullRowSelect;
			gridPrivilegeData.StandardTab = false;
			gridPrivilegeData.ShowColumnHeaders = true;
			gridPrivilegeData.ShowRowHeaderColumn = true;
			gridPrivilegeData.ShowGroupPanel = false;
			gridPrivilegeData.CurrentCellChanged += gridPrivilegeData_CurrentCellChanged;
			gridPrivilegeData.TableElement.RowHeight = 24;
		}

		public AddEditCustomPrivilegeDialog() {
			InitializeComponent();
			InitializeGrid();
			mController = new AddEditCustomPrivilegeController(this);
			txtPrivilegeID.MaxLength = 64;
		}

		/// <summary>
		/// Copies stored texts into the rows whose language key matches; keys without a row are
		/// ignored and null dictionaries count as empty. Setting the Text also raises TextChanged,
		/// which captures the ID and notifies the controller.
		/// </summary>
		public void LoadFrom(SolmetorPrivilege privilege) {
			// Setup the model
			txtPrivilegeID.Text = privilege.UID;

			var names = privilege.PrivilegeNames ?? new Dictionary<string, string>();
			foreach (var name in names) {
				LanguageNameDescription language = GetValue(name.Key);
				if (language != null) {
					language.Name = name.Value;
				}
			}
			var descriptions = privilege.PrivilegeDescriptions ?? new Dictionary<string, string>();
			foreach (var description in descriptions) {
				LanguageNameDescription language = GetValue(description.Key);
				if (language != null) {
					language.Description = description.Value;
				}
			}
			// ResetBindings refreshes the grid after bulk edits, and the explicit fire sends a
			// data notification even when no row value changed.
			mDataList.ResetBindings();
			FirePrivilegeDataChanged();
		}

		/// <summary>
		/// Starting with an empty handler lets the Fire methods invoke the event without a null
		/// check.
		/// </summary>
		private event EventHandler mPrivilegeIDChanged = (o, e) => { };

		private void FirePrivilegeIDChanged() {
			mPrivilegeID = txtPrivilegeID.Text;
			mPrivilegeIDChanged(this, EventArgs.Empty);
		}

		private event EventHandler mPrivilegeDataChanged = (o, e) => { };

		private void FirePrivilegeDataChanged() {
			mPrivilegeDataChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// For example, rows en = "Admin" and de = "" produce names {en: "Admin"}; the ID is the
		/// captured mPrivilegeID.
		/// </summary>
		public SolmetorPrivilege CreatePrivilege(bool added) {
			return new SolmetorPrivilege(mPrivilegeID, this.PrivilegeNames, this.PrivilegeDescriptions) 
			{ 
				Added = added 
			};
		}

		private void SetupGridData() {
			// Setup the data
			gridPrivilegeData.DataSource = mDataList;
			// Setup how it looks
			gridPrivilegeData.Columns["Language"].ReadOnly = true;
			gridPrivilegeData.Columns["ID"].IsVisible = false;
			gridPrivilegeData.Columns["Language"].HeaderText = InSightDisplay.Language;
			gridPrivilegeData.Columns["Name"].HeaderText = InSightDisplay.DataBlocksNameColumn;
			gridPrivilegeData.Columns["Description"].HeaderText = InSightDisplay.DataBlocksDescriptionColumn;
			var value = gridPrivilegeData.Columns["Name"] as GridViewTextBoxColumn;
			var value2 = gridPrivilegeData.Columns["Description"] as GridViewTextBoxColumn;
			value.MaxLength = 64;
			value2.MaxLength = 128;
			// Fire the events to initialize manually
			FirePrivilegeIDChanged();
			txtPrivilegeID.Focus();
		}

		/// <summary>
		/// Binding is deferred to OnLoad so that rows and values set by the caller before showing
		/// the dialog are already in mDataList.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			SetupGridData();
		}

		void value_NameDescriptionChanged(object sender, EventArgs e) {
			FirePrivilegeDataChanged();
		}

		void txtPrivilegeID_TextChanged(object sender, EventArgs e) {
			FirePrivilegeIDChanged();
		}

		/// <summary>
		/// Moves focus away from the read-only Language column to the Name cell of the same row.
		/// </summary>
		void gridPrivilegeData_CurrentCellChanged(object sender, CurrentCellChangedEventArgs e) {
			if (e.NewCell != null && e.NewCell.ColumnInfo.Name == "Language") {
				gridPrivilegeData.CurrentColumn = gridPrivilegeData.Columns["Name"];
			}
		}

		/// <summary>
		/// Recaptures the final text after the base handling, so CreatePrivilege uses what is in
		/// the box when OK is pressed.
		/// </summary>
		protected override void HandleOkayPressed(System.ComponentModel.CancelEventArgs e) {
			base.HandleOkayPressed(e);
			mPrivilegeID = txtPrivilegeID.Text;
		}

		protected override string GetDialogHelpTopic() {
			return "Dialogs/AddCustomPrivileges.htm";
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout places the ID panel in row 0, the grid in row 1 and the OK/Cancel panel in row 2,
		/// and the error provider is attached to this form.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEditCustomPrivilegeDialog));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlPrivilegeID = new System.Windows.Forms.TableLayoutPanel();
			this.lblPrivilegeID = new System.Windows.Forms.Label();
			this.txtPrivilegeID = new Cognex.InSight.Controls.UI.TextBox();
			this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
			this.gridPrivilegeData = new Cognex.InSight.Controls.UI.GridView();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlPrivilegeID.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrivilegeID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPrivilegeData)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPrivilegeData.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.pnlPrivilegeID, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.gridPrivilegeData, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// pnlPrivilegeID
			// 
			resources.ApplyResources(this.pnlPrivilegeID, "pnlPrivilegeID");
			this.pnlPrivilegeID.Controls.Add(this.lblPrivilegeID, 0, 0);
			this.pnlPrivilegeID.Controls.Add(this.txtPrivilegeID, 1, 0);
			this.pnlPrivilegeID.Name = "pnlPrivilegeID";
			// 
			// lblPrivilegeID
			// 
			resources.ApplyResources(this.lblPrivilegeID, "lblPrivilegeID");
			this.lblPrivilegeID.Name = "lblPrivilegeID";
			// 
			// txtPrivilegeID
			// 
			resources.ApplyResources(this.txtPrivilegeID, "txtPrivilegeID");
			this.txtPrivilegeID.Name = "txtPrivilegeID";
			this.txtPrivilegeID.TextChanged += new System.EventHandler(this.txtPrivilegeID_TextChanged);
			// 
			// pnlOkayCancel
			// 
			resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
			this.pnlOkayCancel.Name = "pnlOkayCancel";
			this.pnlOkayCancel.OkayErrorProviderMessage = "";
			this.pnlOkayCancel.OkayWarningProviderMessage = "";
			this.pnlOkayCancel.OkErrorProviderMessage = "";
			// 
			// gridPrivilegeData
			// 
			resources.ApplyResources(this.gridPrivilegeData, "gridPrivilegeData");
			this.gridPrivilegeData.MasterTemplate.AllowCellContextMenu = false;
			this.gridPrivilegeData.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.gridPrivilegeData.Name = "gridPrivilegeData";
			this.gridPrivilegeData.ShowCellToolTips = false;
			this.gridPrivilegeData.ShowNoDataText = false;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// AddEditCustomPrivilegeDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddEditCustomPrivilegeDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.pnlPrivilegeID.ResumeLayout(false);
			this.pnlPrivilegeID.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPrivilegeID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPrivilegeData.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPrivilegeData)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
   }
}
