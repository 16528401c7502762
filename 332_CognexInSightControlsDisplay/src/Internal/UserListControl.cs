/*
 * Shows the sensor's user accounts in a grid and passes button clicks, double-clicks and selection
 * changes to a UserListController created in the constructor. The controller drives the view back
 * through its members: it sets UserList and the selection fields, then calls RefreshListBox, which
 * rebuilds the bound UserListItem rows and reselects the stored user name. The controller decides
 * when the Add, Edit and Delete buttons are enabled, but each setter also requires mPermission,
 * which UpdatePermissions sets from the connected user's modify permission on IS.CFG. Grid setup
 * waits until OnLoad, and the SelectionChanged handler is attached last so that setup does not
 * report a selection to the controller.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Display.UserAccessSettings;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;
using UI_GridView = Cognex.InSight.Controls.UI.GridView;
using UI_Button = Cognex.InSight.Controls.UI.Button;

#endregion

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Grid view for the sensor's user accounts. All decisions go to UserListController; this class
    /// turns SolmetorUser records into display rows and reports selection back to the controller.
    /// </summary>
    internal class UserListControl : UserControl, IUserListView,
        IWizardControl, IFenvavelPermissionBased, IHaveLayoutConstraints
    {
        #region Public Properties

        #region IUserListView Members

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorUserCollection UserList
        {
            get => mUserList;
            set => mUserList = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool AddEnabled
        {
            // The controller's rule is combined with the user's permission. For example, if the
            // controller passes true but the user lacks IS.CFG modify permission, the button stays
            // disabled.
            set => btnAdd.Enabled = value && mPermission;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool EditEnabled
        {
            set => btnEdit.Enabled = value && mPermission;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteEnabled
        {
            set => btnDelete.Enabled = value && mPermission;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowSelectedItem
        {
            // When true, RefreshListBox and the initial grid setup reselect SelectedUserName. When
            // false, they clear the selection.
            get => mShowSelectedItem;
            set => mShowSelectedItem = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SelectedItemIndex
        {
            get => mSelectedItemIndex;
            set => mSelectedItemIndex = value;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SelectedUserName
        {
            get => mSelectedUserName;
            set => mSelectedUserName = value;
        }

        public bool IsAdminSelected
        {
            get
            {
                // IndexOf returns -1 for a row whose bound item is missing from mItems, so those
                // rows are skipped before indexing. The match is on the exact name "admin", and
                // the controller uses it to block Delete.
                return SelectedIndices.Any(i => (i != -1) && (mItems[i].Name == "admin"));
            }
        }

        /// <summary>
        /// Counts the grid's selected rows, not mItems, so it can differ from SelectedIndices while
        /// rows are being rebuilt.
        /// </summary>
        public int SelectedUserCount => lstUser.SelectedRows.Count;

        #endregion

        #region Public Methods

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RefreshListBox()
        {
            // A null UserList leaves the grid and its selection unchanged.
            if (mUserList != null)
            {
                // Grid redraws are held back until every row has been rebuilt, instead of updating
                // once per added item.
                using (lstUser.DeferRefresh())
                {
                    #region Rebuild items

                    // Every row is recreated from the users, so rows keep no state between
                    // refreshes. Only the Name column holds raw data; the others hold display
                    // strings from Resource.
                    mItems.Clear();
                    for (var i = 0; i < mUserList.Count; i++)
                    {
                        SolmetorUser user = mUserList[i];

                        mItems.Add(new UserListItem
                        {
                            Access = GetAccessString(user.Access),
                            FtpRead = user.FtpReadEnabled ? mYesString : mNoString,
                            FtpWrite = user.FtpWriteEnabled ? mYesString : mNoString,
                            Name = user.Name,
                            OnlineOffline = user.OnlineOfflineEnabled ? mEnabledString : mDisabledString,
                            OnlineSave = user.OnlineJobSaveEnabled ? mEnabledString : mDisabledString,
                            View = user.CustomViewDefaultEnabled ? mCustomString : mNormalString
                        });
                    }

                    #endregion
                }
                #region Clear selection for any soon-to-be-removed items

                // if we purge selected items (remove all rows and add them back), telerik raises the SelectionChanged event in a way which does not preserve the logic of SelectedUserCount

                try
                {
                    // While this flag is set, lstUser_SelectionChanged returns early, so clearing
                    // stale rows does not send the controller a wrong selection count.
                    mPurgingSelectedItems = true;

                    // The selected rows are copied first because clearing IsSelected changes
                    // SelectedRows during the loop. A row with Index -1 is no longer in the grid.
                    foreach (GridViewRowInfo row in lstUser.SelectedRows.ToArray())
                        if (row.Index == -1)
                            row.IsSelected = false;
                }
                finally
                {
                    mPurgingSelectedItems = false;
                }

                #endregion

                // Restores the selection the controller asked for, such as a user that was just
                // added or edited.
                SelectUser(ShowSelectedItem ? SelectedUserName : null);
            }
        }

        #endregion

        #endregion

        #region Constructor

        #region Construction

        public UserListControl()
        {
            InitializeComponent();

            // The controller keeps this view for its whole life and calls back into it through
            // IUserListView.
            mController = new UserListController(this);

            mYesString = Resource.GeneralStringYes;
            mNoString = Resource.GeneralStringNo;
            mNormalString = Resource.GeneralStringNormal;
            mCustomString = Resource.GeneralStringCustom;
            mEnabledString = Resource.GeneralStringEnabled;
            mDisabledString = Resource.GeneralStringDisabled;
        }

        #endregion

        #endregion

        #region Private Properties

        /// <summary>
        /// The grid's data source. Its order follows UserList, and SelectedIndices maps selected
        /// rows back to positions in this list.
        /// </summary>
        private readonly BindingList<UserListItem> mItems = new BindingList<UserListItem>();

        private IEnumerable<int> SelectedIndices
        {
            get
            {
                // Each selected row's bound item is turned into its position in mItems. A row
                // without a UserListItem becomes -1.
                IEnumerable<int> indices = lstUser.SelectedRows
                    .Select(r => r.DataBoundItem as UserListItem)
                    .Select(i => mItems.IndexOf(i));
                // The indices are copied into an array, so callers work on a fixed copy taken at
                // this moment.
                int[] arr = indices as int[] ?? indices.ToArray();
                return arr;
            }
        }

        #endregion

        #region Grid Setup

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Binding and column headers run here, after the control has loaded, not in the
            // constructor.
            InitializeGridView();
        }

        private void InitializeGridView()
        {
            lstUser.SetPropertiesToList(true);
            lstUser.UseSmallStyleGridView();
            lstUser.ShowColumnHeaders = true;
            // Columns are found by UserListItem property names, so they come from this binding. A
            // renamed property must keep its nameof lookup below in step.
            lstUser.DataSource = mItems;

            lstUser.Columns[nameof(UserListItem.Access)].HeaderText = InSightDisplay.Access;
            lstUser.Columns[nameof(UserListItem.FtpRead)].HeaderText = InSightDisplay.FTP_R;
            lstUser.Columns[nameof(UserListItem.FtpWrite)].HeaderText = InSightDisplay.FTP_W;
            lstUser.Columns[nameof(UserListItem.Name)].HeaderText = InSightDisplay.Name;
            lstUser.Columns[nameof(UserListItem.View)].HeaderText = InSightDisplay.View;
            // Both mode columns switch their header wording on the application's
            // UseRunModeTerminology setting.
            lstUser.Columns[nameof(UserListItem.OnlineOffline)].HeaderText = TelvarenApplication.Configuration.UseRunModeTerminology ? InSightDisplay.RunMode_ProgramMode : InSightDisplay.Online_Offline;
            lstUser.Columns[nameof(UserListItem.OnlineSave)].HeaderText = TelvarenApplication.Configuration.UseRunModeTerminology ? InSightDisplay.RunMode_Job_Save : InSightDisplay.Online_Job_Save;

            lstUser.BestFitColumns();
            
            lstUser.ShowItemToolTips = true;

            // Select the initial user.
            SelectUser(ShowSelectedItem ? SelectedUserName : null);

            // Attached after the initial SelectUser call, so the starting selection does not reach
            // the controller.
            lstUser.SelectionChanged += lstUser_SelectionChanged;
        }

        #endregion

        #region Controller Usage

        public SolmetorNetworkSettings Subject
        {
            get => mController.Subject;
            set => mController.Subject = value;
        }

        public SolmetorInSight InSight
        {
            get => mController.InSight;
            set
            {
                mController.InSight = value;
                // Besides storing the InSight on the controller, this also refreshes the button
                // permissions for it.
                this.UpdatePermissionsFromInSight(value);
            }
        }

        public SolmetorInSightDisplay Display
        {
            get => mController.Display;
            set => mController.Display = value;
        }

        public bool ProtectedUserOnlineOfflineSupported
        {
            get => mController.ProtectedUserOnlineOfflineSupported;
            set => mController.ProtectedUserOnlineOfflineSupported = value;
        }

        public bool OnlineJobSaveSupported
        {
            get => mController.OnlineJobSaveSupported;
            set => mController.OnlineJobSaveSupported = value;
        }

        public void OnOK()
        {
            mController.OnOK();
        }

        /// <summary>
        /// Only Full and Protected have their own strings. Any other access value is shown as
        /// Locked.
        /// </summary>
        public static string GetAccessString(SolmetorInSightSecurityAccess access)
        {
            switch (access)
            {
                case SolmetorInSightSecurityAccess.Full:
                    return Resource.AccessStringFull;
                case SolmetorInSightSecurityAccess.Protected:
                    return Resource.AccessStringProtected;
                default:
                    return Resource.AccessStringLocked;
            }
        }

        #endregion

        #region Control Events

        private void btnAdd_Click(object sender, EventArgs e)
        {
            mController.OnAdd();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Only the first selected row is edited. The controller enables Edit only when exactly
            // one row is selected.
            int[] selection = SelectedIndices.ToArray();

            if (selection.Length != 0)
            {
                mController.OnEdit(mItems[selection[0]].Name);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Sends every selected name. An empty selection gives an empty array, which the
            // controller ignores apart from recomputing button states.
            mController.OnDelete(SelectedIndices
                .Select(i => mItems[i].Name).ToArray());
        }

        private void SelectUser(string userName)
        {
            // null means "select nothing". It clears both the selection and the current row, so
            // HandleSelectionChange will report an empty name.
            if (userName == null)
            {
                lstUser.ClearSelection();
                lstUser.CurrentRow = null;
            }
            else
            {
                // Rows are compared with the mSelectedUserName field, not the parameter. The
                // parameter only decides between clearing and matching, and an empty string
                // selects nothing.
                if (!string.IsNullOrEmpty(userName))
                    foreach (GridViewRowInfo row in lstUser.Rows)
                        if (row.DataBoundItem is UserListItem item && string.Equals(mSelectedUserName, item.Name))
                            row.IsSelected = true;
            }
        }

        #endregion

        #region Private Fields

        private SolmetorUserCollection mUserList = null;
        private readonly UserListController mController = null;
        private bool mShowSelectedItem = false;
        private int mSelectedItemIndex = 0;
        private string mSelectedUserName = null;

        private readonly string mYesString = null;
        private readonly string mNoString = null;
        private readonly string mCustomString = null;
        private readonly string mNormalString = null;
        private readonly string mEnabledString = null;
        private readonly string mDisabledString = null;
        /// <summary>
        /// False until UpdatePermissions runs, so the Add, Edit and Delete setters keep the buttons
        /// disabled until then.
        /// </summary>
        private bool mPermission;

        #endregion

        #region Selection Handling

        private void HandleSelectionChange()
        {
            // The count comes from the selected rows, while the name comes from the current row.
            // The name is empty when there is no current row.
            int num = lstUser.SelectedRows.Count;

            string sName = "";

            if (lstUser.CurrentRow != null && lstUser.CurrentRow.DataBoundItem is UserListItem item)
            {
                sName = item.Name;
            }
            mController.OnSelectedIndexChanged(num, sName);
        }

        #endregion

        #region Control Events

        #region Grid Events

        /// <summary>
        /// Set only inside RefreshListBox, while stale selected rows are being cleared.
        /// </summary>
        private bool mPurgingSelectedItems;

        private void lstUser_SelectionChanged(object sender, EventArgs e)
        {
            if (mPurgingSelectedItems)
                return;
            HandleSelectionChange();
        }

        private void lstUser_DoubleClick(object sender, EventArgs e)
        {
            // Ignores double-clicks outside data cells, such as on column headers or empty space.
            if (!(lstUser.ElementTree.GetElementAtPoint(lstUser.PointToClient(Cursor.Position)) is GridDataCellElement))
                return;

            // The controller's selection state is brought up to date before editing, because a
            // double-click may also change the current row.
            HandleSelectionChange();

            var selection = SelectedIndices.ToArray();
            // mPermission is checked here because a double-click does not go through the Edit
            // button's enabled state.
            if (selection.Length != 0 && mPermission)
            {
                mController.OnEdit(mItems[selection[0]].Name);
            }
        }

        #endregion

        #endregion

        void IWizardControl.BeginEdit()
        {
        }

        void IWizardControl.EndEdit()
        {
        }

        #region Wizard And Permissions

        bool IWizardControl.Visible
        {
            get => Visible;
            set => Visible = value;
        }

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // All three buttons follow the permission alone here. The selection-based rules apply
            // again on the next SetButtonEnabledStates call from the controller.
            mPermission = inSightUser.HasModifyPermission("IS.CFG");
            btnAdd.Enabled = mPermission;
            btnDelete.Enabled = mPermission;
            btnEdit.Enabled = mPermission;
        }

        #endregion

        #region Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the hosting layout to size the buttons to their content.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.Container components = null;
        private UI_GridView lstUser;
        private UI_Button btnDelete;
        private UI_Button btnEdit;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private UI_Button btnAdd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserListControl));
            this.lstUser = new UI_GridView();
            this.btnDelete = new UI_Button();
            this.btnEdit = new UI_Button();
            this.btnAdd = new UI_Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lstUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstUser.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstUser
            // 
            resources.ApplyResources(this.lstUser, "lstUser");
            this.lstUser.MasterTemplate.AllowCellContextMenu = false;
            this.lstUser.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.lstUser.Name = "lstUser";
            this.lstUser.ShowCellToolTips = false;
            this.lstUser.ShowNoDataText = false;
            this.lstUser.DoubleClick += new System.EventHandler(this.lstUser_DoubleClick);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDelete.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDelete.RootElement.Padding")));
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnEdit.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnEdit.RootElement.Padding")));
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAdd.RootElement.Padding")));
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lstUser, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnEdit, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnDelete, 3, 1);
            this.tableLayoutPanel2.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.AddColumns;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // UserListControl
            // 
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserListControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.lstUser.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Private nested classes

        /// <summary>
        /// The row model bound to the grid. Each public property becomes a column. Name holds the
        /// raw user name, which is used to find the matching SolmetorUser again.
        /// </summary>
        private class UserListItem
        {
            #region Constructor

            public UserListItem()
            {
            }

            #endregion

            #region Public Properties

            public string Name { get; set; }

            public string Access { get; set; }

            public string View { get; set; }

            public string FtpRead { get; set; }

            public string FtpWrite { get; set; }

            public string OnlineOffline { get; set; }

            public string OnlineSave { get; set; }

            #endregion
        }
        #endregion
    }
}
