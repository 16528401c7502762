using System.Linq;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.UserAccess
{
    /// <summary>
    /// UI for creating a custom permission.
    /// </summary>
    public class CreateCustomPrivilegeDialog : Cognex.InSight.Controls.UI.Dialog, Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView
    {
        #region "Fields"
        // The data this form uses to populate the grid.
        // Specifically, a list of LanguageNameDescription.
        private System.ComponentModel.BindingList<global::Cognex.InSight.Controls.Display.UserAccessSettings.LanguageNameDescription> mDataList;

        // The controller for this dialog.
        private global::Cognex.InSight.Controls.Display.UserAccessSettings.AddEditCustomPrivilegeController mController;
        /// <summary>
        /// Both flags are set by the controller through the IAddEditCustomPrivilegeView properties.
        /// OK is enabled only while both are true.
        /// </summary>
        private bool mPrivilegeIDValid;
        private bool mPrivilegeDataValid;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel pnlPrivilegeID;
        private global::Cognex.InSight.Controls.UI.Label lblPrivilegeID;
        private global::Cognex.InSight.Controls.UI.TextBox txtPrivilegeID;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private global::Cognex.InSight.Controls.UI.GridView gridPrivilegeData;
        private global::Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
        #endregion

        #region "Properties"
        /// <summary>
        /// A function to tell us if a custom privilege already exists (i.e. you try to create one when it already does exist)
        /// This function is passed to the AddEditCustomPrivilege contoller when this form is constructed.
        /// </summary>
        public System.Func<string, bool> PrivilegeExists { get; set; }
        #endregion

        #region "Events"
        // ((AddEditCustomPrivilegeController)controller).IAddEditView.PrivilegeIDChanged's implementation issues this event
        private event System.EventHandler mPrivilegeIDChanged = delegate { };

        // ((AddEditCustomPrivilegeController)controller).IAddEditView.PrivilegeDataChanged's implementation issues this event
        private event System.EventHandler mPrivilegeDataChanged = delegate { };
        #endregion

        #region "Constructors"
        public CreateCustomPrivilegeDialog()
        {
            InitializeComponent();
            // The grid must be configured before the controller is built, because the controller
            // gets this dialog as its view and may call back into it straight away.
            InitializeGrid();

            // The controller is created last so that every control it touches already exists.
            mController = new global::Cognex.InSight.Controls.Display.UserAccessSettings.AddEditCustomPrivilegeController(this);
        }
        #endregion

        private void UpdateOKButton()
        {
            pnlOkayCancel.OkayEnabled = mPrivilegeIDValid && mPrivilegeDataValid;
        }

        #region "Public methods"
        /// <summary>
        /// Gets the custom permission created by this dialog.
        /// </summary>
        /// <returns></returns>
        public global::Cognex.InSight.UserAccess.Internal.SolmetorPrivilege CreatePrivilege()
        {
            // Only languages whose name or description is non-empty appear in the dictionaries, so
            // either dictionary can be empty.
            return new global::Cognex.InSight.UserAccess.Internal.SolmetorPrivilege(this.txtPrivilegeID.Text, GetPrivilegeNames(), GetPrivilegeDescriptions())
            {
                // The new privilege is flagged as added so that it can be told apart from
                // privileges that already exist.
                Added = true
            };
        }
        #endregion

        #region "Private methods"
        /// <summary>
        /// Sets up the grid's editing, selection and display behavior. The columns themselves are generated
        /// when the data source is bound in SetupGridData.
        /// </summary>
        private void InitializeGrid()
        {
            this.gridPrivilegeData.AllowAddNewRow = false;
            this.gridPrivilegeData.AllowColumnReorder = false;
            this.gridPrivilegeData.AllowColumnResize = true;
            this.gridPrivilegeData.AllowDeleteRow = false;
            this.gridPrivilegeData.AllowEditRow = true;
            this.gridPrivilegeData.AutoGenerateColumns = true;
            this.gridPrivilegeData.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.gridPrivilegeData.BeginEditMode = Telerik.WinControls.RadGridViewBeginEditMode.BeginEditOnKeystrokeOrF2;
            this.gridPrivilegeData.HideSelection = false;
            this.gridPrivilegeData.MultiSelect = false;
            this.gridPrivilegeData.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
            this.gridPrivilegeData.StandardTab = false;
            this.gridPrivilegeData.ShowColumnHeaders = true;
            this.gridPrivilegeData.ShowRowHeaderColumn = true;
            this.gridPrivilegeData.ShowGroupPanel = false;
            this.gridPrivilegeData.CurrentCellChanged += new Telerik.WinControls.UI.CurrentCellChangedEventHandler(this.gridPrivilegeData_CurrentCellChanged);
            // AutoGenerateColumns is on, so the columns exist only after the data source is bound
            // in SetupGridData, which runs on load.
            this.gridPrivilegeData.TableElement.RowHeight = 24;
        }

        /// <summary>
        /// Returns a dictionary that maps IDs to Names given the content of the DataGridView. Used to create a new SolmetorPrivilege.
        /// </summary>
        /// <returns></returns>
        private System.Collections.Generic.Dictionary<string, string> GetPrivilegeNames()
        {
            // ToDictionary throws if two entries share an ID. Each row's ID must therefore be
            // unique within the data list.
            return mDataList.Where(d => !string.IsNullOrEmpty(d.Name)).ToDictionary(k => k.ID, v => v.Name);
        }

        /// <summary>
        /// Returns a dictionary that maps IDs to Descriptions given the content of the DataGridView. Used to create a new SolmetorPrivilege.
        /// </summary>
        /// <returns></returns>
        private System.Collections.Generic.Dictionary<string, string> GetPrivilegeDescriptions()
        {
            return mDataList.Where(d => !string.IsNullOrEmpty(d.Description)).ToDictionary(k => k.ID, v => v.Description);
        }

        /// <summary>
        /// Raises the PrivilegeIDChanged event.
        /// </summary>
        private void FirePrivilegeIDChanged()
        {
            // The field starts as an empty delegate, so raising it with no subscribers is safe
            // from a null reference.
            mPrivilegeIDChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Raises the PrivilegeDataChanged event.
        /// </summary>
        private void FirePrivilegeDataChanged()
        {
            mPrivilegeDataChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Initialize the data grid with a list of languages and perform some initial setup
        /// </summary>
        private void SetupGridData()
        {
            // Setup the grid control to dispaly the privlilege data
            this.gridPrivilegeData.DataSource = mDataList;
            // The column names "Language", "ID", "Name" and "Description" must match the property
            // names of LanguageNameDescription, because the columns are generated from them. A
            // mismatch causes a lookup failure.
            this.gridPrivilegeData.Columns["Language"].ReadOnly = true;
            this.gridPrivilegeData.Columns["ID"].IsVisible = false; // ID is hidden because we dont want the user to have an option to change the id during create

            // Setup the column captions
            this.gridPrivilegeData.Columns["Language"].HeaderText = Resources.EZBuilderView.LanguageCaption;
            this.gridPrivilegeData.Columns["Name"].HeaderText = Resources.EZBuilderView.NameCaption;
            this.gridPrivilegeData.Columns["Description"].HeaderText = Resources.EZBuilderView.DescriptionCaption;

            // Setup the max length for the Name and Description column's data
            GridViewTextBoxColumn privilgeName = this.gridPrivilegeData.Columns["Name"] as GridViewTextBoxColumn;
            // These casts assume that the generated Name and Description columns are text box
            // columns. Otherwise the MaxLength assignments below would fail.
            GridViewTextBoxColumn privilgeDescription = this.gridPrivilegeData.Columns["Description"] as GridViewTextBoxColumn;
            privilgeName.MaxLength = 64;
            privilgeDescription.MaxLength = 128;
            this.txtPrivilegeID.MaxLength = 64;
            // This raises the ID change once with the current, possibly empty, text so that the
            // controller checks the ID and sets the OK state before the user types.
            this.FirePrivilegeIDChanged();
            txtPrivilegeID.Focus();
        }
        #endregion

        #region "Event Handling methods"
        /// <summary>
        /// mDataList must already be filled by InitializePrivilegeData, which the controller is
        /// expected to call before the form loads. Otherwise the grid binds to null and the column
        /// lookups fail.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            SetupGridData();
        }

        /// <summary>
        /// Issue the event the controller will be listening for
        /// </summary>
        private void txtPrivilegeID_TextChanged(object sender, System.EventArgs e)
        {
            this.FirePrivilegeIDChanged();
        }

        /// <summary>
        /// Issues the event the controller will be listening for.
        /// </summary>
        private void value_NameDescriptionChanged(object sender, System.EventArgs e)
        {
            this.FirePrivilegeDataChanged();
        }

        /// <summary>
        /// This event handler is used to only allow edits in the Name and Description columns in the DataGridView. The event handler
        /// automatically sets the CurrentColumn to "Name" after a click on a cell in the language column.
        /// </summary>
        private void gridPrivilegeData_CurrentCellChanged(object sender, Telerik.WinControls.UI.CurrentCellChangedEventArgs e)
        {
            // Focus moves off the read-only Language column to Name, so keyboard and click
            // navigation always land on an editable cell.
            if (e.NewCell != null && e.NewCell.ColumnInfo.Name == "Language")
            {
                gridPrivilegeData.CurrentColumn = gridPrivilegeData.Columns["Name"];
            }
        }
        #endregion

        #region IAddEditCustomPrivilegeView Members

        // This event gets issued by FirePrivilegeIDChanged, which gets fired by OnLoad
        event System.EventHandler global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.PrivilegeIDChanged
        {
            add { mPrivilegeIDChanged += value; }
            remove { mPrivilegeIDChanged -= value; }
        }

        // This event gets issued by value_NameDescriptionChanged, which gets attached/detached as new values are added
        event System.EventHandler global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.PrivilegeDataChanged
        {
            add { mPrivilegeDataChanged += value; }
            remove { mPrivilegeDataChanged -= value; }
        }

        // Required for IAddEditCustomPrivilegeView
        string global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.PrivilegeID
        {
            get { return this.txtPrivilegeID.Text; }
        }

        // InSight EZBuilder (desktop) is always creating a new custon privilege.
        bool global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.IsInAddMode
        {
            get { return true; }
        }

        // Required for IAddEditCustomPrivilegeView
        string global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.PrivilegeIDError
        {
            get { return this.errorProvider.GetError(this.txtPrivilegeID); }
            set { this.errorProvider.SetError(this.txtPrivilegeID, value); }
        }

        // Required for IAddEditCustomPrivilegeView
        bool global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.IsPrivilegeIDValid
        {
            get { return this.mPrivilegeIDValid; }
            set
            {
                this.mPrivilegeIDValid = value;
                UpdateOKButton();
            }
        }

        /// <summary>
        /// Clears out the datagrid and fills it with data
        /// </summary>
        void global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.InitializePrivilegeData(System.Collections.Generic.IEnumerable<global::Cognex.InSight.Controls.Display.UserAccessSettings.LanguageNameDescription> data)
        {
            // remove the event subscriptions
            if (mDataList != null)
            {
                // Handlers are detached from the old items before the list is replaced, so stale
                // items stop raising PrivilegeDataChanged into this dialog.
                foreach (var value in mDataList)
                {
                    value.NameDescriptionChanged -= new System.EventHandler(value_NameDescriptionChanged);
                }
                mDataList.Clear();
            }

            // Create a new list 
            mDataList = new System.ComponentModel.BindingList<global::Cognex.InSight.Controls.Display.UserAccessSettings.LanguageNameDescription>();

            // Add the subscriptions and add the data
            foreach (var value in data)
            {
                // Each item's change event is forwarded so the controller can check the data again
                // on every name or description edit.
                value.NameDescriptionChanged += new System.EventHandler(value_NameDescriptionChanged);
                mDataList.Add(value);
            }
        }

        // Required for IAddEditCustomPrivilegeView
        bool global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.PrivilegeExists(string uid)
        {
            // When no PrivilegeExists function has been supplied, every ID is treated as new.
            return (this.PrivilegeExists == null) ? false : this.PrivilegeExists(uid);
        }

        // Required for IAddEditCustomPrivilegeView
        System.Collections.Generic.IEnumerable<global::Cognex.InSight.Controls.Display.UserAccessSettings.LanguageNameDescription> global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.PrivilegeData
        {
            get { return mDataList; }
        }

        // Required for IAddEditCustomPrivilegeView
        bool global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.IsPrivilegeDataValid
        {
            get { return this.mPrivilegeDataValid; }
            set
            {
                this.mPrivilegeDataValid = value;
                UpdateOKButton();
            }
        }

        // Required for IAddEditCustomPrivilegeView
        string global::Cognex.InSight.Controls.Display.UserAccessSettings.IAddEditCustomPrivilegeView.PrivilegeDataError
        {
            get { return this.pnlOkayCancel.OkErrorProviderMessage; }
            set { this.pnlOkayCancel.OkErrorProviderMessage = value; }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateCustomPrivilegeDialog));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlPrivilegeID = new System.Windows.Forms.TableLayoutPanel();
            this.lblPrivilegeID = new global::Cognex.InSight.Controls.UI.Label();
            this.txtPrivilegeID = new global::Cognex.InSight.Controls.UI.TextBox();
            this.gridPrivilegeData = new global::Cognex.InSight.Controls.UI.GridView();
            this.pnlOkayCancel = new global::Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlPrivilegeID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrivilegeID)).BeginInit();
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
            this.tableLayoutPanel1.Controls.Add(this.gridPrivilegeData, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 2);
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
            this.lblPrivilegeID.BackColor = System.Drawing.Color.Transparent;
            this.lblPrivilegeID.Name = "lblPrivilegeID";
            // 
            // txtPrivilegeID
            // 
            resources.ApplyResources(this.txtPrivilegeID, "txtPrivilegeID");
            this.txtPrivilegeID.MaxLength = 64;
            this.txtPrivilegeID.Name = "txtPrivilegeID";
            this.txtPrivilegeID.TextChanged += new System.EventHandler(this.txtPrivilegeID_TextChanged);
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
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // CreateCustomPrivilegeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateCustomPrivilegeDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlPrivilegeID.ResumeLayout(false);
            this.pnlPrivilegeID.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblPrivilegeID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrivilegeID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrivilegeData.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrivilegeData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
