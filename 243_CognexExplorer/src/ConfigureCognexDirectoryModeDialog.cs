/*
 * Provides the dialog view that a controller uses to switch sensors and emulators between FENVAVEL
 * and Classic directory modes and to clean up devices registered on a server. The constructor
 * loads the status images and, when all four models are non-null, creates the controller with this
 * view. The public Initialize receives a controller and three BindingLists. It builds the
 * controls, seeds the credential boxes, binds one list to each grid and wires buttons, tab changes
 * and help to controller methods. OnLoad tells the controller the view is loaded, styles the grids
 * and selects the first tab; after that the controller reads selections and credentials, wraps
 * grid updates in Start/End calls, and pushes status text and images that the formatting handlers
 * draw. While the controller reports Working, tab changes and closing are cancelled.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Resources;
using Cognex.Explorer.ServiceModel;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Controls.GridHelpers;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

#endregion

namespace Cognex.Explorer
{
    /// <summary>
    /// Provides the UI for managing the settings that map the physical network sensors into FENVAVEL and Classic sensors and emulators.
    /// </summary>
    internal class ConfigureCognexDirectoryModeDialog : Dialog, IHaveLayoutConstraints, IConfigureCognexDirectoryModeView
    {
        #region Fields

        /// <summary>
        /// Set by the constructor or by Initialize; it stays null when the constructor got a null
        /// model and Initialize has not run, which is why OnLoad, OnClosing and Dispose test it
        /// before use.
        /// </summary>
        ConfigureCognexDirectoryModeController mController;
        /// <summary>
        /// Grey used for the top and bottom borders of every grid cell in ViewCellFormatting.
        /// </summary>
        readonly Color MagicGridBorderColor = Color.FromArgb(166, 166, 166);
        /// <summary>
        /// Images created in the constructor and released in Dispose; CellFormatting picks among
        /// the bitmaps by a row's StatusIcon, and the two status setters pick among the icons.
        /// </summary>
        Bitmap mServerGoodImg;
        Bitmap mWarningImg;
        Icon mWarningIcon;
        Bitmap mErrorImg;
        Bitmap mServerErrorImg;
        /// <summary>
        /// Not created in the constructor: Initialize takes it from the server error provider's own
        /// icon, and Dispose does not release it.
        /// </summary>
        Icon mErrorIcon;
        Bitmap mVerifyWorkingBitmap;
        Bitmap mModeSwitchWorkingBitmap;
        Bitmap mSwitchSuccesful;
        Bitmap mSwitchError;
        Bitmap mRestartingBitmap;
        /// <summary>
        /// User name placed in the FENVAVEL server user box when credentials are not remembered and
        /// no server name was given.
        /// </summary>
        private const string AdminServer = "adminserver";

        /// <summary>
        /// Holds components such as the two error providers; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mPanelMain;
        private System.Windows.Forms.TableLayoutPanel mPanelFenvavelServerCredentials;
        private Cognex.Controls.Label label5;
        private Cognex.Controls.Label label6;
        private Cognex.InSight.Controls.UI.TextBox mTxtFenvavelServerUserName;
        private Cognex.InSight.Controls.UI.TextBox mTxtFenvavelServerPassword;
        private Cognex.InSight.Controls.UI.CheckBox mChkSwitchEmulatorToFenvavelMode;
        private Cognex.InSight.Controls.UI.GridView mFenvavelSensorGrid;
        private Cognex.InSight.Controls.UI.TabControl mTabPageModeChange;
        private Telerik.WinControls.UI.RadPageViewPage mFenvavelTab;
        private System.Windows.Forms.TableLayoutPanel mPanelFenvavel;
        private Cognex.Controls.Label mLblServerName;
        private Cognex.InSight.Controls.UI.TextBox mTxtServerIPorName;
        private Cognex.Controls.Label mLblUserCredentials;
        private Cognex.Controls.Label mLblServerStatus;
        private Cognex.Controls.Label label2;
        private System.Windows.Forms.TableLayoutPanel mTableFenvavelCredentials;
        private Cognex.Controls.GroupBox mGrpBoxFenvavelCredentials;
        private Cognex.Controls.Label mLblManageEmulator;
        private Telerik.WinControls.UI.RadPageViewPage mClassicTab;
        private System.Windows.Forms.TableLayoutPanel mTableClassicModeRoot;
        private Cognex.Controls.Label mLblManagePassword;
        private Cognex.InSight.Controls.UI.CheckBox mChkResetAdminPassword;
        private Cognex.InSight.Controls.UI.CheckBox mChkBoxSwitchEmulatorToClassic;
        private Cognex.Controls.Label label1;
        private Cognex.Controls.GroupBox mGrpBoxClassicInSightCredentials;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.TextBox mTxtClassicPassword;
        private Cognex.InSight.Controls.UI.TextBox mTxtClassicUserName;
        private Cognex.Controls.Label mLblClassicPassword;
        private Cognex.Controls.Label mLblClassicUserCredentialInstruction;
        private Cognex.Controls.Label mLblClassicUserName;
        private Cognex.InSight.Controls.UI.GridView mClassicSensorGrid;
        private Cognex.Controls.Label mLblSelectClassic;
        private System.Windows.Forms.Panel mPanelFenvavelServerStatus;
        private System.Windows.Forms.TableLayoutPanel mTableClassicGridHeader;
        private System.Windows.Forms.TableLayoutPanel mTableFenvavelGridLabel;
        private Cognex.Controls.Label mLblFenvavelGridLabel;
        private Cognex.InSight.Controls.UI.Button mBtnOpenMgntUtil;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
        private System.Windows.Forms.TableLayoutPanel mTablePanelAdminPasswordReset;
        private Cognex.InSight.Controls.UI.Button mBtnCancelAdminPasswordReset;
        private Telerik.WinControls.UI.RadPageViewPage mTabPageServerCleanUp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private Cognex.Controls.Label label3;
        private Cognex.Controls.Label mLblCleanServerName;
        private Cognex.InSight.Controls.UI.TextBox mTxtFenvavelCleanerServerId;
        private Cognex.Controls.Label label8;
        private Cognex.InSight.Controls.UI.GridView mServerInSightGrid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private Cognex.Controls.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private Cognex.Controls.Label label9;
        private Cognex.Controls.Label label10;
        private Cognex.Controls.Label label11;
        private Cognex.InSight.Controls.UI.TextBox mTxtFenvavelCleanerUserName;
        private Cognex.InSight.Controls.UI.TextBox mTxtFenvavelCleanerPassword;
        private Cognex.Controls.Label mLblManageDevice;
        private Cognex.InSight.Controls.UI.CheckBox mChkRemoveDeviceFromServer;
        private Cognex.Controls.Label mLblManageFenvavelServerStatus;
        private Cognex.InSight.Controls.UI.ErrorProvider mFenvavelServerErrorProvider;
        private Cognex.InSight.Controls.UI.ErrorProvider mFenvavelCleanupErrorProvider;
        private Cognex.Controls.Label mLblServerStatusLbl;
        private Cognex.Controls.GroupBox mGrpBoxFenvavelInSightCredentials;
        private System.Windows.Forms.TableLayoutPanel mPanelFenvavelDeviceCredentials;
        private Cognex.Controls.Label mLblFenvavelInSightCredentialsHelpText;
        private Cognex.Controls.Label mLblFenvavelDevicePassword;
        private Cognex.Controls.Label mLblFenvavelDeviceUserName;
        private Cognex.InSight.Controls.UI.TextBox mTxtFenvavelDeviceUserName;
        private Cognex.InSight.Controls.UI.TextBox mTxtFenvavelDevicePassword;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.Button btnTestConnection_cleanup;
        private Cognex.InSight.Controls.UI.CheckBox mChkRememberCredentialsFENVAVEL;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of this class with the given service models.
        /// </summary>
        public ConfigureCognexDirectoryModeDialog(IInSightEnumeratorModel insightsModel, IUserModel userModel, IInSightProgrammingViewsModel programmingViewsModel, IInSightEmulatorModel emulatorModel)
        {
            // Each resource is copied into a new Bitmap, so the dialog owns these images and can
            // dispose them itself.
            mServerGoodImg = new Bitmap(IconResources.ServerOk);
            mErrorImg = new Bitmap(IconResources.ModeSwitchFail);
            mServerErrorImg = new Bitmap(IconResources.ServerError);
            mWarningImg = new Bitmap(IconResources.Caution);
            // The warning icon is made from a bitmap: GetHicon creates a native icon handle,
            // Icon.FromHandle wraps it without owning it, and the clone gives an Icon that stays
            // usable after the handle is freed with DestroyIcon.
            using (Bitmap warningBitmap = IconResources.ServerWarning)
            {
                IntPtr warningHandle = warningBitmap.GetHicon();
                using (Icon tempIcon = Icon.FromHandle(warningHandle))
                {
                    mWarningIcon = (Icon)tempIcon.Clone();
                }
                Win32.SafeNativeMethods.DestroyIcon(warningHandle);
            }
            mVerifyWorkingBitmap = new Bitmap(IconResources.Evaluating);
            mModeSwitchWorkingBitmap = new Bitmap(IconResources.Working);
            mRestartingBitmap = new Bitmap(IconResources.Restarting);
            mSwitchSuccesful = new Bitmap(IconResources.ModeSwitchSuccess);
            mSwitchError = new Bitmap(IconResources.ModeSwitchFail);

            // With any model null, no controller is created here, and mController stays null until
            // Initialize supplies one.
            if (IsAnyNull(insightsModel, userModel, programmingViewsModel, emulatorModel) == false)
            {
                // tie the view to the controller and give it the models so that it can query the data, also so that the controller can initiate things in the view.
                mController = new ConfigureCognexDirectoryModeController(this, insightsModel, userModel, programmingViewsModel, emulatorModel);
            }
        }
        #endregion

        #region Methods

        /// <summary>True when any of the values is null.</summary>
        private static bool IsAnyNull(params object[] values)
        {
            // Returns false for an empty argument list.
            return values.Any(v => v == null);
        }

        /// <summary>
        /// Stores the service models, controller and other items locally within the dialog.
        /// </summary>
        public void Initialize(ConfigureCognexDirectoryModeController controller,
                               string serverName,
                               System.Net.NetworkCredential defaultCredentials,
                               BindingList<ConfigureCognexDirectoryModeController.DeviceFenvavelDisplayItem> fenvavelItems,
                               BindingList<ConfigureCognexDirectoryModeController.DeviceClassicDisplayItem> classicItems,
                               BindingList<ConfigureCognexDirectoryModeController.DeviceFenvavelServerDisplayItem> cleanUpItems)
        {
            // Runs InitializeComponent first, so every control touched below exists; the server
            // user name and password set next overwrite the defaults that the private overload
            // copied from defaultCredentials.
            Initialize(defaultCredentials, fenvavelItems, classicItems, cleanUpItems);
            mController = controller;

            // Because the control is being returned when the dialog is first shown, not all events have been attached
            mTxtServerIPorName.Text = serverName;
            // The same server name seeds the clean-up tab's server box, so both tabs start on one
            // server.
            mTxtFenvavelCleanerServerId.Text = serverName;
            // The error provider's own icon is reused as the error icon by SetServerFeedback and
            // SetCleanUpServerStatus.
            mErrorIcon = mFenvavelServerErrorProvider.Icon;
            mTxtFenvavelServerUserName.Text = ExplorerOptions.Options.DefaultFenvavelServerUserName;
            // The saved password goes through Fax.Pickup before it fills the password box.
            mTxtFenvavelServerPassword.Text = Fax.Pickup(ExplorerOptions.Options.DefaultFenvavelServerPassword);

            // The remember box starts checked, so loading a false option here can raise its
            // CheckedChanged handler, which clears the saved user name and password options.
            this.RememberFENVAVELCredentials = ExplorerOptions.Options.CnsRememberCredentialsCheckbox;

            // For example, with remembering off and a null or empty serverName the server user box
            // shows "adminserver"; with any server name it keeps the saved user name.
            if (!this.RememberFENVAVELCredentials && string.IsNullOrEmpty(serverName))
            {
                this.mTxtFenvavelServerUserName.Text = AdminServer;
            }

            // These handlers are attached only here, so the buttons and tabs reach the controller
            // only after this Initialize has run; each one forwards straight to a controller
            // method.
            btnTestConnection.Click += (sender, args) => mController.CheckServer();
            btnTestConnection_cleanup.Click += (sender, args) => mController.ReadCleanUpServer();
            mBtnCancelAdminPasswordReset.Click += (sender, args) => mController.CancelAdminPasswordReset();
            mBtnOpenMgntUtil.Click += (sender, args) => mController.OnOpenDirectoryManagement();
            pnlOkayCancel.ExtraButtonClicked += (sender, args) => mController.ApplyChange();
            // SelectedPageChanged reports each new tab to the controller, while
            // SelectedPageChanging below cancels any tab change while the controller is Working,
            // so a running operation keeps its tab.
            mTabPageModeChange.SelectedPageChanged += (sender, args) => mController.ModeSwitch();
            mTabPageModeChange.SelectedPageChanging += (sender, args) =>
                                                        {
                                                            if (mController.Working)
                                                            {
                                                                args.Cancel = true;
                                                            }
                                                        };
            mChkResetAdminPassword.CheckedChanged += (sender, args) => mController.ResetPasswordChanged();
            this.HelpRequested += (sender, hlpevent) => SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.Explorer.Resources.Explorer.AddToFENVAVELDialogHelpTopic);
            // The cleanup credentials help label is filled with two fixed account names.
            this.label9.Text = String.Format(Cognex.Explorer.Resources.Explorer.FenvavelServerCredentialsHelpText, "adminserver", "adminsystem");
        }

        /// <summary>
        /// Stores the service models, controller and other items locally within the dialog.
        /// </summary>
        private void Initialize(System.Net.NetworkCredential defaultCredentials, BindingList<ConfigureCognexDirectoryModeController.DeviceFenvavelDisplayItem> fenvavelItems, BindingList<ConfigureCognexDirectoryModeController.DeviceClassicDisplayItem> classicItems, BindingList<ConfigureCognexDirectoryModeController.DeviceFenvavelServerDisplayItem> cleanUpItems)
        {
            // The constructor never calls InitializeComponent, so the controls exist only once
            // this overload has run.
            InitializeComponent();
            // Chained assignment gives all four user boxes, and on the next line all four password
            // boxes, the same default credential; a null defaultCredentials throws here.
            mTxtFenvavelServerUserName.Text = mTxtFenvavelCleanerUserName.Text = mTxtFenvavelDeviceUserName.Text = mTxtClassicUserName.Text = defaultCredentials.UserName;
            mTxtFenvavelServerPassword.Text = mTxtFenvavelCleanerPassword.Text = mTxtFenvavelDevicePassword.Text = mTxtClassicPassword.Text = defaultCredentials.Password;

            // ConfigureGridView later looks up the Sort, Name, Type, Image, Selected and Status
            // columns by name, so the item types bound here must expose those properties.
            mFenvavelSensorGrid.DataSource = fenvavelItems;
            mClassicSensorGrid.DataSource = classicItems;
            mServerInSightGrid.DataSource = cleanUpItems;

            // AdjustWidth runs once here and again at the end of OnLoad.
            AdjustWidth();
        }
        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Releases the images, the designer components and the controller, only on a disposing
        /// call; the controller is disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mServerGoodImg.Dispose();
                mErrorImg.Dispose();
                mServerErrorImg.Dispose();
                mWarningImg.Dispose();
                mWarningIcon.Dispose();
                mVerifyWorkingBitmap.Dispose();
                mModeSwitchWorkingBitmap.Dispose();
                mRestartingBitmap.Dispose();
                mSwitchSuccesful.Dispose();
                mSwitchError.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
                if (mController != null)
                {
                    mController.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties

        /// <summary>
        /// True if the admin password reset will be performed
        /// </summary>
        public bool ResetAdminPassword
        {
            get { return this.mChkResetAdminPassword.Checked; }
        }

        /// <summary>
        /// visiblity of the cancel button on the admin password reset panel
        /// </summary>
        public bool ResetAdminPasswordCancelVisible
        {
            get { return this.mBtnCancelAdminPasswordReset.Visible; }
            set { this.mBtnCancelAdminPasswordReset.Visible = value; }
        }

        /// <summary>
        /// True if the open directory button is enabled
        /// </summary>
        public bool OpenManagementUtilEnabled
        {
            get
            {
                return this.mBtnOpenMgntUtil.Enabled;
            }

            set
            {
                this.mBtnOpenMgntUtil.Enabled = value;
            }
        }

        /// <summary>
        /// True if the emulator switch to FENVAVEL is checked.
        /// </summary>
        public bool SwitchEmulatorToFenvavel
        {
            get { return this.mChkSwitchEmulatorToFenvavelMode.Checked; }
        }

        /// <summary>
        /// True if the remember credentials for FENVAVEL check box is checked.
        /// </summary>
        public bool RememberFENVAVELCredentials
        {
            get
            {
                return this.mChkRememberCredentialsFENVAVEL.Checked;
            }
            set
            {
                this.mChkRememberCredentialsFENVAVEL.Checked = value;
            }
        }

        /// <summary>
        /// True if the emulator switch to Classic is checked.
        /// </summary>
        public bool SwitchEmulatorToClassic
        {
            get { return this.mChkBoxSwitchEmulatorToClassic.Checked; }
        }

        /// <summary>
        /// Identifies the selected mode.
        /// </summary>
        public ConfigureCognexDirectoryModeController.Mode Mode
        {
            // The selected tab index is cast straight to the Mode enum, so the tab order set in
            // InitializeComponent (FENVAVEL, Classic, server clean-up) must match the enum's numeric
            // order.
            get { return (ConfigureCognexDirectoryModeController.Mode)mTabPageModeChange.SelectedIndex; }
        }

        /// <summary>
        /// True if the admin password reset option is checked and the classic mode is selected.
        /// </summary>
        public bool AdminPasswordReset
        {
            // Reading this while another tab is selected gives false even when the reset box is
            // checked.
            get { return this.Mode == ConfigureCognexDirectoryModeController.Mode.Classic && this.mChkResetAdminPassword.Checked; }
        }

        /// <summary>
        /// The IP address or hostname of the server.
        /// </summary>
        public string ServerNameOrIp
        {
            get
            {
                return this.mTxtServerIPorName.Text;
            }
            set
            {
                this.mTxtServerIPorName.Text = value;
            }
        }

        /// <summary>
        /// True if sensor removal switch is checked
        /// </summary>
        public bool RemoveFromServer
        {
            get { return this.mChkRemoveDeviceFromServer.Checked; }
            set { this.mChkRemoveDeviceFromServer.Checked = value; }
        }

        /// <summary>
        /// Sets the busy state of the dialog
        /// </summary>
        /// <param name="waiting"></param>
        public void Waiting(bool waiting)
        {
            // Only the cursor changes; no control is disabled here.
            if (waiting)
            {
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Adjust dialog size to fit FENVAVEL tab width as the default size is too small.
        /// </summary>
        /// <remarks> 
        /// Adjustments are made here because this is first time width is calculated.
        /// All dialog initialization occurs in InitializeComponent so width can't be calculated there.
        /// </remarks>
        private void AdjustWidth()
        {
            // Layout is suspended so the width change and the new minimum size are laid out
            // together when ResumeLayout(true) runs.
            SuspendLayout();
            // Grows or shrinks the dialog by the gap between the FENVAVEL panel's preferred width and
            // the tab's current width. For example, a panel wanting 700 inside a 600-wide tab adds
            // 100 to Width, while a panel wanting 550 removes 50.
            Size width = this.mPanelFenvavel.PreferredSize;
            Size current = this.mFenvavelTab.Size;
            int delta = width.Width - current.Width;
            this.Width += delta;

            // Set the minimum size to stop wierd layouts when sensor names are long
            this.MinimumSize = this.Size; // set min size to initial size.

            ResumeLayout(true);
        }

        /// <summary>
        /// The controller hears about the load first, before any grid is configured; then each grid
        /// gets its column setup and formatting handlers. The clean-up grid does not get the
        /// SortChanging handler, so only the two sensor grids keep Sort forced to the first sort
        /// key.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (mController != null)
            {
                //finish the initialization by telling the controller the view is loaded
                mController.ViewLoaded();
            }
            ConfigureGridView(mFenvavelSensorGrid);
            mFenvavelSensorGrid.CellFormatting += (sender, args) => this.CellFormatting(args);
            mFenvavelSensorGrid.ViewCellFormatting += ViewCellFormatting;
            mFenvavelSensorGrid.SortChanging += SortChanging;


            ConfigureGridView(mClassicSensorGrid);
            mClassicSensorGrid.CellFormatting += (sender, args) => this.CellFormatting(args);
            mClassicSensorGrid.ViewCellFormatting += ViewCellFormatting;
            mClassicSensorGrid.SortChanging += SortChanging;

            ConfigureGridView(mServerInSightGrid);
            mServerInSightGrid.CellFormatting += (sender, args) => this.CellFormatting(args);
            mServerInSightGrid.ViewCellFormatting += ViewCellFormatting;

            // Applied to all three grids after each one's columns have been configured.
            GridView[] grids = { mClassicSensorGrid, mFenvavelSensorGrid, mServerInSightGrid };
            foreach (GridView grid in grids)
            {
                grid.ApplyGridViewAttributes(Cognex.Explorer.Resources.Explorer.ResourceManager);
            }

            pnlOkayCancel.ShowCancelAsClose = true;

            // AdjustWidth is repeated after base.OnLoad, once the form has been through its load
            // step.
            base.OnLoad(e);
            AdjustWidth();
            // Selecting index 0 shows the FENVAVEL tab on every load, and the SelectedPageChanged
            // handler passes that selection to the controller.
            this.mTabPageModeChange.SelectedIndex = 0;
        }

        /// <summary>
        /// Determines if the sort descriptors are sorting by Sort in the first position
        /// </summary>
        /// <param name="descriptors"></param>
        /// <returns></returns>
        private bool IsSortFirst(List<SortDescriptor> descriptors)
        {
            // True only when Sort is the first descriptor and ascending: [Sort asc, Name asc]
            // passes, while [Name asc, Sort asc], [Sort desc] and an empty list all fail.
            if (descriptors.Count == 0) return false;

            if (descriptors[0].PropertyName != "Sort") return false;

            if (descriptors[0].Direction != ListSortDirection.Ascending) return false;

            return true;
        }

        /// <summary>
        /// Sets up the grids appearance
        /// </summary>
        /// <param name="g"></param>
        private void ConfigureGridView(GridView g)
        {
            // UI Grid control properties
            g.ShowRowHeaderColumn = false;
            // Editing stays on at grid level, and Sort, Name, Image, Status and Type are made
            // read-only below, which leaves the Selected check box column as the editable one.
            g.AllowAddNewRow = false;
            g.AllowColumnChooser = false;
            g.AllowColumnReorder = false;
            g.AllowDeleteRow = false;
            g.AllowEditRow = true;
            g.AllowRowReorder = false;
            g.AllowRowResize = false;
            g.ShowItemToolTips = true;
            g.ShowCellHeaderToolTips = false;
            g.CellToolTipMode = GridView.GridViewCellToolTipMode.Always;
            g.EnableHotTracking = false;
            g.AutoGenerateColumns = true;
            g.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            g.AutoSizeRows = true;
            g.EnterKeyMode = RadGridViewEnterKeyMode.EnterMovesToNextRow;
            g.HideSelection = true;
            g.MultiSelect = false;
            g.ReadOnly = false;
            g.SelectionMode = GridViewSelectionMode.FullRowSelect;
            g.ShowColumnHeaders = true;
            g.ShowFilteringRow = false;
            g.ShowGroupPanel = false;
            g.StandardTab = true;
            g.MasterTemplate.SelectLastAddedRow = false;

            // Only the five named columns are shown; any other bound property, Sort included, is
            // hidden but still usable as a sort key.
            foreach (GridViewDataColumn col in g.Columns)
            {
                if (col.Name == "Name" || col.Name == "Type" || col.Name == "Image" || col.Name == "Selected" || col.Name == "Status")
                {
                    col.IsVisible = true;
                }
                else
                {
                    col.IsVisible = false;
                }
            }

            g.Columns["Sort"].ReadOnly = true;

            g.SortDescriptors.Add("Sort", ListSortDirection.Ascending); // won't display as would contain an internal code like 'SN' so modified the sort changing to set the sort first

            g.Columns["Image"].HeaderText = string.Empty;
            g.Columns["Image"].MaxWidth = 24;
            g.Columns["Image"].AllowSort = false;
            g.Columns["Selected"].HeaderText = string.Empty;
            g.Columns["Selected"].MaxWidth = 24;
            g.Columns["Selected"].AllowSort = false;

            // Name becomes the next sort key after Sort; the SortChanging handler is attached only
            // after this method returns, so it does not react to these setup sorts.
            g.Columns["Name"].Sort(Telerik.WinControls.UI.RadSortOrder.Ascending, true);
            g.Columns["Name"].ReadOnly = true;
            g.Columns["Name"].Width = 100;

            g.Columns["Image"].ReadOnly = true;

            g.Columns["Status"].ReadOnly = true;
            g.Columns["Status"].Width = 500;

            g.Columns["Type"].ReadOnly = true;
            g.Columns["Type"].Width = 75;
            // No row is selected or current when the grid first shows.
            g.ClearSelection();
            g.CurrentRow = null;

            // The generated Selected column is replaced by a CheckBoxHeaderColumn bound to the
            // same field and inserted at index 0, so the check box sits leftmost under an All
            // header; the header text, width and sort settings made above for Selected belonged to
            // the removed column and are set again here.
            g.Columns.Remove("Selected");
            var boxedHeader = new CheckBoxHeaderColumn();
            boxedHeader.Name = "Selected";
            boxedHeader.HeaderText = Cognex.Explorer.Resources.Explorer.All;
            boxedHeader.FieldName = "Selected";
            boxedHeader.Width = 24;
            boxedHeader.AllowResize = false;
            boxedHeader.AllowSort = false;
            g.Columns.Insert(0, boxedHeader);
        }

        /// <summary>
        /// Keeps Sort as the first ascending key whenever sorting changes. For example, a change to
        /// [Name desc] is cancelled and replaced by [Sort asc, Name desc], and [Name asc, Sort
        /// desc] becomes [Sort asc, Name asc]. The handler detaches itself while it rewrites
        /// SortDescriptors, since those edits would otherwise raise SortChanging again and recurse.
        /// </summary>
        private void SortChanging(object sender, GridViewCollectionChangingEventArgs e)
        {
            // The grid is found from the event's template because one handler serves both sensor
            // grids.
            RadGridView grid = e.GridViewTemplate.MasterTemplate.Owner;
            var descriptions = e.NewItems.Cast<SortDescriptor>().ToList();
            if (!IsSortFirst(descriptions)) // if it is not the first description then we need to adjust.
            {
                descriptions.RemoveAll(s => s.PropertyName == "Sort");
                descriptions.Insert(0, new SortDescriptor("Sort", ListSortDirection.Ascending));
                e.Cancel = true;
                grid.SortChanging -= SortChanging;
                grid.SortDescriptors.Clear();
                grid.SortDescriptors.AddRange(descriptions);
                grid.SortChanging += SortChanging;
            }
        }

        /// <summary>
        /// Applied to every visual cell: grey top and bottom borders without shadows, no background
        /// fill, and an empty general border colour.
        /// </summary>
        private void ViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.BorderTopColor = MagicGridBorderColor;
            e.CellElement.BorderTopShadowColor = Color.Transparent;

            e.CellElement.BorderBottomColor = MagicGridBorderColor;
            e.CellElement.BorderBottomShadowColor = Color.Transparent;
            e.CellElement.DrawFill = false;
            e.CellElement.BorderColor = Color.Empty;
        }

        /// <summary>
        /// Each Start call suspends a grid's refresh and must be paired with the matching End call
        /// for the same grid.
        /// </summary>
        public void StartFenvavelDeviceListUpdate()
        { this.mFenvavelSensorGrid.BeginUpdate(); }

        public void StartClassicDeviceListUpdate()
        { this.mClassicSensorGrid.BeginUpdate(); }

        public void StartServerDeviceListUpdate()
        { this.mServerInSightGrid.BeginUpdate(); }

        /// <summary>
        /// With updateAll the grid ends the update with a full refresh; otherwise EndUpdate(false)
        /// ends it without one and only the columns named in colChanged are refreshed, so
        /// ["Status"] repaints just the Status cells. With updateAll false and a null colChanged,
        /// nothing is refreshed.
        /// </summary>
        public void EndFenvavelDeviceListUpdate(bool updateAll, IEnumerable<string> colChanged = null)
        {
            if (updateAll)
            { this.mFenvavelSensorGrid.EndUpdate(); }
            else
            {
                this.mFenvavelSensorGrid.EndUpdate(false);
                if (colChanged != null)
                {
                    IEnumerable<GridViewDataColumn> cols = colChanged.Select(c => this.mFenvavelSensorGrid.Columns[c]);
                    this.mFenvavelSensorGrid.MasterTemplate.Refresh(cols.ToArray());
                }
            }
        }

        public void EndClassicDeviceListUpdate(bool updateAll, IEnumerable<string> colChanged = null)
        {
            if (updateAll)
            { this.mClassicSensorGrid.EndUpdate(); }
            else
            {
                // Same partial refresh as the FENVAVEL grid, applied to the Classic grid.
                this.mClassicSensorGrid.EndUpdate(false);
                if (colChanged != null)
                {
                    IEnumerable<GridViewDataColumn> cols = colChanged.Select(c => this.mClassicSensorGrid.Columns[c]);
                    this.mClassicSensorGrid.MasterTemplate.Refresh(cols.ToArray());
                }
            }
        }

        public void EndServerDeviceListUpdate(bool updateAll, IEnumerable<string> colChanged = null)
        {
            if (updateAll)
            { this.mServerInSightGrid.EndUpdate(); }
            else
            {
                // Same partial refresh as the FENVAVEL grid, applied to the clean-up grid.
                this.mServerInSightGrid.EndUpdate(false);
                if (colChanged != null)
                {
                    IEnumerable<GridViewDataColumn> cols = colChanged.Select(c => this.mServerInSightGrid.Columns[c]);
                    this.mServerInSightGrid.MasterTemplate.Refresh(cols.ToArray());
                }
            }
        }

        /// <summary>
        /// Setting this enables or disables both the Classic emulator switch and the
        /// remove-from-server box, while reading it reports only the emulator switch.
        /// </summary>
        public bool ClassicEmulatorDeviceRemoveEnabled { get { return this.mChkBoxSwitchEmulatorToClassic.Enabled; } set { this.mChkBoxSwitchEmulatorToClassic.Enabled = this.mChkRemoveDeviceFromServer.Enabled = value; } }
        /// <summary>
        /// The panel's extra button acts as Apply; its clicks are wired to ApplyChange in
        /// Initialize.
        /// </summary>
        public bool EnableApply { get { return pnlOkayCancel.ExtraEnabled; } set { this.pnlOkayCancel.ExtraEnabled = value; } }
        public bool Working { get { return this.pnlOkayCancel.Enabled; } set { this.pnlOkayCancel.Enabled = !value; } }
        public bool EnableExit { get { return pnlOkayCancel.CancelEnabled; } set { pnlOkayCancel.CancelEnabled = value; } }

        /// <summary>
        /// Each read builds a new NetworkCredential from the current box text, so edits made later
        /// do not change a credential already read; the other credential properties work the same
        /// way.
        /// </summary>
        public System.Net.NetworkCredential FenvavelServerCredentials
        {
            get
            {
                return new System.Net.NetworkCredential()
                {
                    UserName = this.mTxtFenvavelServerUserName.Text,
                    Password = this.mTxtFenvavelServerPassword.Text
                };
            }
        }

        public System.Net.NetworkCredential FenvavelCameraCredentials
        {
            get
            {
                return new System.Net.NetworkCredential()
                {
                    UserName = this.mTxtFenvavelDeviceUserName.Text,
                    Password = this.mTxtFenvavelDevicePassword.Text
                };
            }
        }

        public System.Net.NetworkCredential ClassicCredentials
        {
            get
            {
                return new System.Net.NetworkCredential()
                {
                    UserName = this.mTxtClassicUserName.Text,
                    Password = this.mTxtClassicPassword.Text
                };
            }
        }

        public System.Net.NetworkCredential FenvavelCleanUpServerCredentials
        {
            get
            {
                return new System.Net.NetworkCredential()
                {
                    UserName = mTxtFenvavelCleanerUserName.Text,
                    Password = mTxtFenvavelCleanerPassword.Text
                };
            }
            // Copies both fields into the clean-up boxes; a null value throws here.
            set
            {
                mTxtFenvavelCleanerUserName.Text = value.UserName;
                mTxtFenvavelCleanerPassword.Text = value.Password;
            }
        }

        public string FenvavelCleanUpServerId
        {
            get
            {
                return mTxtFenvavelCleanerServerId.Text;
            }
            set
            {
                mTxtFenvavelCleanerServerId.Text = value;
            }
        }

        /// <summary>
        /// Error and warning images show status as an error provider message on the clean-up server
        /// box with the matching icon and blank the status label; any other image clears the
        /// provider and puts status in the label instead. For example, ServerWarning shows the
        /// warning icon beside the box and an empty label.
        /// </summary>
        public void SetCleanUpServerStatus(string status, ConfigureCognexDirectoryModeController.StatusImage img)
        {
            switch (img)
            {
                case ConfigureCognexDirectoryModeController.StatusImage.EvalError:
                    this.mFenvavelCleanupErrorProvider.Icon = this.mErrorIcon;
                    this.mFenvavelCleanupErrorProvider.SetError(this.mTxtFenvavelCleanerServerId, status);
                    this.mLblManageFenvavelServerStatus.Text = String.Empty;
                    break;
                case ConfigureCognexDirectoryModeController.StatusImage.ServerWarning:
                    this.mFenvavelCleanupErrorProvider.Icon = this.mWarningIcon;
                    this.mFenvavelCleanupErrorProvider.SetError(this.mTxtFenvavelCleanerServerId, status);
                    this.mLblManageFenvavelServerStatus.Text = String.Empty;
                    break;
                default:
                    this.mFenvavelCleanupErrorProvider.SetError(this.mTxtFenvavelCleanerServerId, String.Empty);
                    this.mLblManageFenvavelServerStatus.Text = status;
                    break;
            }
        }

        /// <summary>
        /// Used by handler to set icons on rows in grids when edited.
        /// </summary>
        private void CellFormatting(CellFormattingEventArgs e)
        {
            // Current and selected states are cleared on every formatting pass, so no row draws as
            // highlighted.
            try
            {
                e.CellElement.IsCurrent = false;
                e.Row.IsSelected = false;
                e.Row.IsCurrent = false;
                e.CellElement.IsSelected = false;
                
                // The three local values are reset before any new image is set, since cell
                // elements can be reused across rows and an image from one row could otherwise
                // show on another.
                if (e.Column.FieldName == "Status")
                {
                    e.CellElement.ResetValue(LightVisualElement.TextImageRelationProperty, Telerik.WinControls.ValueResetFlags.Local);
                    e.CellElement.ResetValue(LightVisualElement.ImageAlignmentProperty, Telerik.WinControls.ValueResetFlags.Local);
                    e.CellElement.ResetValue(LightVisualElement.ImageProperty, Telerik.WinControls.ValueResetFlags.Local);
                    // Rows whose bound item is not a DeviceDisplayItem keep the reset cell with no
                    // image.
                    ConfigureCognexDirectoryModeController.DeviceDisplayItem currDataItem = e.Row.DataBoundItem as ConfigureCognexDirectoryModeController.DeviceDisplayItem;
                    if (currDataItem != null)
                    {
                        e.CellElement.TextImageRelation = TextImageRelation.ImageBeforeText;
                        e.CellElement.ImageAlignment = ContentAlignment.TopLeft;
                        // Both warning states share one bitmap; None and any value not listed,
                        // such as the server states used by the status setters, leave the cell
                        // without an image.
                        switch (currDataItem.StatusIcon)
                        {
                            case ConfigureCognexDirectoryModeController.StatusImage.EvalWarning:
                                e.CellElement.Image = this.mWarningImg;
                                break;
                            case ConfigureCognexDirectoryModeController.StatusImage.EvalError:
                                e.CellElement.Image = this.mServerErrorImg;
                                break;
                            case ConfigureCognexDirectoryModeController.StatusImage.SwitchError:
                                e.CellElement.Image = this.mSwitchError;
                                break;
                            case ConfigureCognexDirectoryModeController.StatusImage.SwitchWarning:
                                e.CellElement.Image = this.mWarningImg;
                                break;
                            case ConfigureCognexDirectoryModeController.StatusImage.SwitchSuccess:
                                e.CellElement.Image = this.mSwitchSuccesful;
                                break;
                            case ConfigureCognexDirectoryModeController.StatusImage.Evaluating:
                                e.CellElement.Image = this.mVerifyWorkingBitmap;
                                break;
                            case ConfigureCognexDirectoryModeController.StatusImage.Working:
                                e.CellElement.Image = this.mModeSwitchWorkingBitmap;
                                break;
                            case ConfigureCognexDirectoryModeController.StatusImage.Restarting:
                                e.CellElement.Image = this.mRestartingBitmap;
                                break;
                            case ConfigureCognexDirectoryModeController.StatusImage.None:
                            default:
                                e.CellElement.Image = null;
                                break;
                        }
                    }
                }
                else if (e.Column.FieldName == "Name" || e.Column.FieldName == "Type")
                {
                    e.CellElement.Image = null;
                }
            }
            catch (Exception x)
            {
                ExceptionHelper.Log(x);
            }
        }

        /// <summary>
        /// The base handlers run first; then closing is cancelled while the controller is Working,
        /// and otherwise the controller is told to Close. With no controller the close goes ahead.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            if (this.mController != null)
            {
                if (this.mController.Working)
                {
                    e.Cancel = true;
                }
                else
                {
                    this.mController.Close();
                }
            }
        }

        /// <summary>
        /// The Okay path never closes the dialog; it runs the same ApplyChange as the extra button,
        /// leaving Cancel/Close as the way out.
        /// </summary>
        protected override void HandleOkayPressed(CancelEventArgs e)
        {            
           e.Cancel = true; // just to ensure that nothing bad happens.
           mController.ApplyChange();
        }

        public SolmetorDialogResult ShowMessageBox(string msg, string caption, SolmetorMessageBoxButtons btn, SolmetorMessageBoxIcons icon)
        {
            return SolmetorMessageBox.Show(this, msg, caption, btn, icon);
        }

        /// <summary>
        /// Unlike the clean-up setter, the status label always receives msg; only ServerError and
        /// ServerWarning also put msg on the server box's error provider, and any other image
        /// clears it.
        /// </summary>
        public void SetServerFeedback(string msg, ConfigureCognexDirectoryModeController.StatusImage img)
        {
            switch (img)
            {
                case ConfigureCognexDirectoryModeController.StatusImage.ServerError:
                    mFenvavelServerErrorProvider.Icon = this.mErrorIcon;
                    mFenvavelServerErrorProvider.SetError(this.mTxtServerIPorName, msg);
                    break;
                case ConfigureCognexDirectoryModeController.StatusImage.ServerWarning:
                    mFenvavelServerErrorProvider.Icon = this.mWarningIcon;
                    mFenvavelServerErrorProvider.SetError(this.mTxtServerIPorName, msg);
                    break;
                default:
                    this.mFenvavelServerErrorProvider.SetError(this.mTxtServerIPorName, String.Empty);
                    break;
            }

            mLblServerStatus.Text = msg;
        }

        public IWin32Window View
        {
            get { return this; }
        }

        /// <summary>
        /// The warning replaces the check box's own text; SetClassicEmulatorSwitchWarning does the
        /// same for the Classic box.
        /// </summary>
        public void SetFenvavelEmulatorSwitchWarning(string msg)
        {            
            mChkSwitchEmulatorToFenvavelMode.Text = msg;
        }

        public void SetClassicEmulatorSwitchWarning(string msg)
        {
            mChkBoxSwitchEmulatorToClassic.Text = msg;
        }

        /// <summary>
        /// Asks the dialog layout to autosize the buttons.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
                        {
                            ButtonsShouldAutosize = true
                        };
        }

        /// <summary>
        /// Only unchecking acts: the saved user name and password options are cleared at once and
        /// the remember flag is saved as false. Checking the box again stores nothing here.
        /// </summary>
        private void mChkRememberCredentialsFENVAVEL_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.mChkRememberCredentialsFENVAVEL.Checked)
            {
                ExplorerOptions.Options.DefaultFenvavelServerUserName = string.Empty;
                ExplorerOptions.Options.DefaultFenvavelServerPassword = Fax.Call(string.Empty);
                ExplorerOptions.Options.CnsRememberCredentialsCheckbox = false;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the three tab pages in the order FENVAVEL, Classic, server clean-up, which the
        /// Mode property depends on, together with the open-management button and the okay/cancel
        /// panel, and applies localized layout from the resources. Okay is hidden and disabled,
        /// which leaves Cancel/Close and the extra button as the panel's working buttons. The
        /// remember, FENVAVEL emulator and Classic emulator boxes start checked, and the remember
        /// box's CheckedChanged is the only event wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureCognexDirectoryModeDialog));
            this.mPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.mTabPageModeChange = new Cognex.InSight.Controls.UI.TabControl();
            this.mFenvavelTab = new Telerik.WinControls.UI.RadPageViewPage();
            this.mPanelFenvavel = new System.Windows.Forms.TableLayoutPanel();
            this.mLblServerStatusLbl = new Cognex.Controls.Label();
            this.mTableFenvavelGridLabel = new System.Windows.Forms.TableLayoutPanel();
            this.mLblFenvavelGridLabel = new Cognex.Controls.Label();
            this.mLblServerName = new Cognex.Controls.Label();
            this.mPanelFenvavelServerStatus = new System.Windows.Forms.Panel();
            this.mLblServerStatus = new Cognex.Controls.Label();
            this.mTxtServerIPorName = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblUserCredentials = new Cognex.Controls.Label();
            this.mFenvavelSensorGrid = new Cognex.InSight.Controls.UI.GridView();
            this.mTableFenvavelCredentials = new System.Windows.Forms.TableLayoutPanel();
            this.mGrpBoxFenvavelCredentials = new Cognex.Controls.GroupBox();
            this.mPanelFenvavelServerCredentials = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new Cognex.Controls.Label();
            this.label6 = new Cognex.Controls.Label();
            this.mTxtFenvavelServerUserName = new Cognex.InSight.Controls.UI.TextBox();
            this.mTxtFenvavelServerPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.mChkRememberCredentialsFENVAVEL = new Cognex.InSight.Controls.UI.CheckBox();
            this.mGrpBoxFenvavelInSightCredentials = new Cognex.Controls.GroupBox();
            this.mPanelFenvavelDeviceCredentials = new System.Windows.Forms.TableLayoutPanel();
            this.mLblFenvavelInSightCredentialsHelpText = new Cognex.Controls.Label();
            this.mLblFenvavelDevicePassword = new Cognex.Controls.Label();
            this.mLblFenvavelDeviceUserName = new Cognex.Controls.Label();
            this.mTxtFenvavelDeviceUserName = new Cognex.InSight.Controls.UI.TextBox();
            this.mTxtFenvavelDevicePassword = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblManageEmulator = new Cognex.Controls.Label();
            this.mChkSwitchEmulatorToFenvavelMode = new Cognex.InSight.Controls.UI.CheckBox();
            this.mClassicTab = new Telerik.WinControls.UI.RadPageViewPage();
            this.mTableClassicModeRoot = new System.Windows.Forms.TableLayoutPanel();
            this.mLblManageDevice = new Cognex.Controls.Label();
            this.mChkRemoveDeviceFromServer = new Cognex.InSight.Controls.UI.CheckBox();
            this.mClassicSensorGrid = new Cognex.InSight.Controls.UI.GridView();
            this.mLblManagePassword = new Cognex.Controls.Label();
            this.mChkBoxSwitchEmulatorToClassic = new Cognex.InSight.Controls.UI.CheckBox();
            this.label1 = new Cognex.Controls.Label();
            this.label2 = new Cognex.Controls.Label();
            this.mGrpBoxClassicInSightCredentials = new Cognex.Controls.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mTxtClassicPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.mTxtClassicUserName = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblClassicPassword = new Cognex.Controls.Label();
            this.mLblClassicUserCredentialInstruction = new Cognex.Controls.Label();
            this.mLblClassicUserName = new Cognex.Controls.Label();
            this.mTableClassicGridHeader = new System.Windows.Forms.TableLayoutPanel();
            this.mLblSelectClassic = new Cognex.Controls.Label();
            this.mTablePanelAdminPasswordReset = new System.Windows.Forms.TableLayoutPanel();
            this.mChkResetAdminPassword = new Cognex.InSight.Controls.UI.CheckBox();
            this.mBtnCancelAdminPasswordReset = new Cognex.InSight.Controls.UI.Button();
            this.mTabPageServerCleanUp = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.mLblManageFenvavelServerStatus = new Cognex.Controls.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new Cognex.Controls.Label();
            this.mLblCleanServerName = new Cognex.Controls.Label();
            this.mTxtFenvavelCleanerServerId = new Cognex.InSight.Controls.UI.TextBox();
            this.label8 = new Cognex.Controls.Label();
            this.mServerInSightGrid = new Cognex.InSight.Controls.UI.GridView();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new Cognex.Controls.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new Cognex.Controls.Label();
            this.label10 = new Cognex.Controls.Label();
            this.label11 = new Cognex.Controls.Label();
            this.mTxtFenvavelCleanerUserName = new Cognex.InSight.Controls.UI.TextBox();
            this.mTxtFenvavelCleanerPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.btnTestConnection_cleanup = new System.Windows.Forms.Button();
            this.mBtnOpenMgntUtil = new Cognex.InSight.Controls.UI.Button();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.mFenvavelServerErrorProvider = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.mFenvavelCleanupErrorProvider = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.mPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTabPageModeChange)).BeginInit();
            this.mTabPageModeChange.SuspendLayout();
            this.mFenvavelTab.SuspendLayout();
            this.mPanelFenvavel.SuspendLayout();
            this.mTableFenvavelGridLabel.SuspendLayout();
            this.mPanelFenvavelServerStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtServerIPorName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFenvavelSensorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFenvavelSensorGrid.MasterTemplate)).BeginInit();
            this.mTableFenvavelCredentials.SuspendLayout();
            this.mGrpBoxFenvavelCredentials.SuspendLayout();
            this.mPanelFenvavelServerCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelServerUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelServerPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkRememberCredentialsFENVAVEL)).BeginInit();
            this.mGrpBoxFenvavelInSightCredentials.SuspendLayout();
            this.mPanelFenvavelDeviceCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelDeviceUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelDevicePassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkSwitchEmulatorToFenvavelMode)).BeginInit();
            this.mClassicTab.SuspendLayout();
            this.mTableClassicModeRoot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mChkRemoveDeviceFromServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClassicSensorGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClassicSensorGrid.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxSwitchEmulatorToClassic)).BeginInit();
            this.mGrpBoxClassicInSightCredentials.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtClassicPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtClassicUserName)).BeginInit();
            this.mTableClassicGridHeader.SuspendLayout();
            this.mTablePanelAdminPasswordReset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mChkResetAdminPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnCancelAdminPasswordReset)).BeginInit();
            this.mTabPageServerCleanUp.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelCleanerServerId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerInSightGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerInSightGrid.MasterTemplate)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelCleanerUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelCleanerPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnOpenMgntUtil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFenvavelServerErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFenvavelCleanupErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();

            resources.ApplyResources(this.mPanelMain, "mPanelMain");
            this.mPanelMain.Controls.Add(this.mTabPageModeChange, 0, 0);
            this.mPanelMain.Controls.Add(this.mBtnOpenMgntUtil, 0, 1);
            this.mPanelMain.Controls.Add(this.pnlOkayCancel, 1, 1);
            this.mPanelMain.Name = "mPanelMain";

            resources.ApplyResources(this.mTabPageModeChange, "mTabPageModeChange");
            this.mPanelMain.SetColumnSpan(this.mTabPageModeChange, 2);
            this.mTabPageModeChange.Controls.Add(this.mFenvavelTab);
            this.mTabPageModeChange.Controls.Add(this.mClassicTab);
            this.mTabPageModeChange.Controls.Add(this.mTabPageServerCleanUp);
            this.mTabPageModeChange.Name = "mTabPageModeChange";
            this.mTabPageModeChange.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.FitToAvailableSize;
            this.mTabPageModeChange.SelectedPage = this.mFenvavelTab;
            this.mTabPageModeChange.StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.mTabPageModeChange.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.mTabPageModeChange.GetChildAt(0))).StripAlignment = Telerik.WinControls.UI.StripViewAlignment.Top;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.mTabPageModeChange.GetChildAt(0))).ItemSizeMode = Telerik.WinControls.UI.PageViewItemSizeMode.EqualHeight;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.mTabPageModeChange.GetChildAt(0))).ItemContentOrientation = Telerik.WinControls.UI.PageViewContentOrientation.Auto;
            ((Telerik.WinControls.UI.RadPageViewStripElement)(this.mTabPageModeChange.GetChildAt(0))).Padding = ((System.Windows.Forms.Padding)(resources.GetObject("resource.Padding")));

            this.mFenvavelTab.Controls.Add(this.mPanelFenvavel);
            resources.ApplyResources(this.mFenvavelTab, "mFenvavelTab");
            this.mFenvavelTab.Name = "mFenvavelTab";

            resources.ApplyResources(this.mPanelFenvavel, "mPanelFenvavel");
            this.mPanelFenvavel.Controls.Add(this.mLblServerStatusLbl, 0, 1);
            this.mPanelFenvavel.Controls.Add(this.mTableFenvavelGridLabel, 0, 5);
            this.mPanelFenvavel.Controls.Add(this.mLblServerName, 0, 0);
            this.mPanelFenvavel.Controls.Add(this.mPanelFenvavelServerStatus, 1, 1);
            this.mPanelFenvavel.Controls.Add(this.mTxtServerIPorName, 1, 0);
            this.mPanelFenvavel.Controls.Add(this.mLblUserCredentials, 0, 2);
            this.mPanelFenvavel.Controls.Add(this.mFenvavelSensorGrid, 0, 6);
            this.mPanelFenvavel.Controls.Add(this.mTableFenvavelCredentials, 1, 2);
            this.mPanelFenvavel.Controls.Add(this.mLblManageEmulator, 0, 3);
            this.mPanelFenvavel.Controls.Add(this.mChkSwitchEmulatorToFenvavelMode, 1, 3);
            this.mPanelFenvavel.Name = "mPanelFenvavel";

            resources.ApplyResources(this.mLblServerStatusLbl, "mLblServerStatusLbl");
            this.mLblServerStatusLbl.BackColor = System.Drawing.Color.Transparent;
            this.mLblServerStatusLbl.Name = "mLblServerStatusLbl";

            resources.ApplyResources(this.mTableFenvavelGridLabel, "mTableFenvavelGridLabel");
            this.mPanelFenvavel.SetColumnSpan(this.mTableFenvavelGridLabel, 4);
            this.mTableFenvavelGridLabel.Controls.Add(this.mLblFenvavelGridLabel, 0, 0);
            this.mTableFenvavelGridLabel.Name = "mTableFenvavelGridLabel";

            resources.ApplyResources(this.mLblFenvavelGridLabel, "mLblFenvavelGridLabel");
            this.mLblFenvavelGridLabel.BackColor = System.Drawing.Color.Transparent;
            this.mLblFenvavelGridLabel.Name = "mLblFenvavelGridLabel";

            resources.ApplyResources(this.mLblServerName, "mLblServerName");
            this.mLblServerName.BackColor = System.Drawing.Color.Transparent;
            this.mLblServerName.Name = "mLblServerName";

            this.mPanelFenvavelServerStatus.BackColor = System.Drawing.Color.White;
            this.mPanelFenvavelServerStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mPanelFenvavel.SetColumnSpan(this.mPanelFenvavelServerStatus, 2);
            this.mPanelFenvavelServerStatus.Controls.Add(this.mLblServerStatus);
            resources.ApplyResources(this.mPanelFenvavelServerStatus, "mPanelFenvavelServerStatus");
            this.mPanelFenvavelServerStatus.Name = "mPanelFenvavelServerStatus";

            resources.ApplyResources(this.mLblServerStatus, "mLblServerStatus");
            this.mLblServerStatus.BackColor = System.Drawing.Color.Transparent;
            this.mLblServerStatus.Name = "mLblServerStatus";

            this.mPanelFenvavel.SetColumnSpan(this.mTxtServerIPorName, 2);
            resources.ApplyResources(this.mTxtServerIPorName, "mTxtServerIPorName");
            this.mTxtServerIPorName.MaxLength = 128;
            this.mTxtServerIPorName.Name = "mTxtServerIPorName";
            this.mTxtServerIPorName.RootElement.MinSize = new System.Drawing.Size(145, 0);
            this.mTxtServerIPorName.WordWrap = false;

            resources.ApplyResources(this.mLblUserCredentials, "mLblUserCredentials");
            this.mLblUserCredentials.BackColor = System.Drawing.Color.Transparent;
            this.mLblUserCredentials.Name = "mLblUserCredentials";

            resources.ApplyResources(this.mFenvavelSensorGrid, "mFenvavelSensorGrid");
            this.mPanelFenvavel.SetColumnSpan(this.mFenvavelSensorGrid, 4);
            this.mFenvavelSensorGrid.MasterTemplate.AllowCellContextMenu = false;
            this.mFenvavelSensorGrid.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.mFenvavelSensorGrid.Name = "mFenvavelSensorGrid";
            this.mFenvavelSensorGrid.RootElement.AccessibleDescription = resources.GetString("mFenvavelSensorGrid.RootElement.AccessibleDescription");
            this.mFenvavelSensorGrid.RootElement.AccessibleName = resources.GetString("mFenvavelSensorGrid.RootElement.AccessibleName");
            this.mFenvavelSensorGrid.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mFenvavelSensorGrid.RootElement.Alignment")));
            this.mFenvavelSensorGrid.RootElement.AngleTransform = ((float)(resources.GetObject("mFenvavelSensorGrid.RootElement.AngleTransform")));
            this.mFenvavelSensorGrid.RootElement.FlipText = ((bool)(resources.GetObject("mFenvavelSensorGrid.RootElement.FlipText")));
            this.mFenvavelSensorGrid.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mFenvavelSensorGrid.RootElement.Margin")));
            this.mFenvavelSensorGrid.RootElement.Text = resources.GetString("mFenvavelSensorGrid.RootElement.Text");
            this.mFenvavelSensorGrid.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mFenvavelSensorGrid.RootElement.TextOrientation")));
            this.mFenvavelSensorGrid.ShowNoDataText = false;

            resources.ApplyResources(this.mTableFenvavelCredentials, "mTableFenvavelCredentials");
            this.mPanelFenvavel.SetColumnSpan(this.mTableFenvavelCredentials, 3);
            this.mTableFenvavelCredentials.Controls.Add(this.mGrpBoxFenvavelCredentials, 0, 0);
            this.mTableFenvavelCredentials.Controls.Add(this.mGrpBoxFenvavelInSightCredentials, 1, 0);
            this.mTableFenvavelCredentials.Name = "mTableFenvavelCredentials";

            this.mGrpBoxFenvavelCredentials.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.mGrpBoxFenvavelCredentials, "mGrpBoxFenvavelCredentials");
            this.mGrpBoxFenvavelCredentials.Controls.Add(this.mPanelFenvavelServerCredentials);
            this.mGrpBoxFenvavelCredentials.Name = "mGrpBoxFenvavelCredentials";
            this.mGrpBoxFenvavelCredentials.TabStop = false;

            resources.ApplyResources(this.mPanelFenvavelServerCredentials, "mPanelFenvavelServerCredentials");
            this.mPanelFenvavelServerCredentials.Controls.Add(this.label5, 1, 1);
            this.mPanelFenvavelServerCredentials.Controls.Add(this.label6, 1, 0);
            this.mPanelFenvavelServerCredentials.Controls.Add(this.mTxtFenvavelServerUserName, 2, 0);
            this.mPanelFenvavelServerCredentials.Controls.Add(this.mTxtFenvavelServerPassword, 2, 1);
            this.mPanelFenvavelServerCredentials.Controls.Add(this.btnTestConnection, 1, 4);
            this.mPanelFenvavelServerCredentials.Controls.Add(this.mChkRememberCredentialsFENVAVEL, 1, 3);
            this.mPanelFenvavelServerCredentials.Name = "mPanelFenvavelServerCredentials";

            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";

            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";

            this.mTxtFenvavelServerUserName.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            resources.ApplyResources(this.mTxtFenvavelServerUserName, "mTxtFenvavelServerUserName");
            this.mTxtFenvavelServerUserName.MaxLength = 64;
            this.mTxtFenvavelServerUserName.Name = "mTxtFenvavelServerUserName";
            this.mTxtFenvavelServerUserName.RootElement.MaxSize = new System.Drawing.Size(150, 0);

            resources.ApplyResources(this.mTxtFenvavelServerPassword, "mTxtFenvavelServerPassword");
            this.mTxtFenvavelServerPassword.MaxLength = 64;
            this.mTxtFenvavelServerPassword.Name = "mTxtFenvavelServerPassword";
            this.mTxtFenvavelServerPassword.PasswordChar = '*';
            this.mTxtFenvavelServerPassword.RootElement.MaxSize = new System.Drawing.Size(150, 0);

            this.mPanelFenvavelServerCredentials.SetColumnSpan(this.btnTestConnection, 2);
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.UseVisualStyleBackColor = true;

            this.mChkRememberCredentialsFENVAVEL.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.mChkRememberCredentialsFENVAVEL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPanelFenvavelServerCredentials.SetColumnSpan(this.mChkRememberCredentialsFENVAVEL, 2);
            resources.ApplyResources(this.mChkRememberCredentialsFENVAVEL, "mChkRememberCredentialsFENVAVEL");
            this.mChkRememberCredentialsFENVAVEL.Name = "mChkRememberCredentialsFENVAVEL";
            this.mChkRememberCredentialsFENVAVEL.TextWrap = true;
            this.mChkRememberCredentialsFENVAVEL.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.mChkRememberCredentialsFENVAVEL.CheckedChanged += new System.EventHandler(this.mChkRememberCredentialsFENVAVEL_CheckedChanged);

            this.mGrpBoxFenvavelInSightCredentials.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.mGrpBoxFenvavelInSightCredentials, "mGrpBoxFenvavelInSightCredentials");
            this.mGrpBoxFenvavelInSightCredentials.Controls.Add(this.mPanelFenvavelDeviceCredentials);
            this.mGrpBoxFenvavelInSightCredentials.Name = "mGrpBoxFenvavelInSightCredentials";
            this.mGrpBoxFenvavelInSightCredentials.TabStop = false;

            resources.ApplyResources(this.mPanelFenvavelDeviceCredentials, "mPanelFenvavelDeviceCredentials");
            this.mPanelFenvavelDeviceCredentials.Controls.Add(this.mLblFenvavelInSightCredentialsHelpText, 1, 2);
            this.mPanelFenvavelDeviceCredentials.Controls.Add(this.mLblFenvavelDevicePassword, 1, 1);
            this.mPanelFenvavelDeviceCredentials.Controls.Add(this.mLblFenvavelDeviceUserName, 1, 0);
            this.mPanelFenvavelDeviceCredentials.Controls.Add(this.mTxtFenvavelDeviceUserName, 2, 0);
            this.mPanelFenvavelDeviceCredentials.Controls.Add(this.mTxtFenvavelDevicePassword, 2, 1);
            this.mPanelFenvavelDeviceCredentials.Name = "mPanelFenvavelDeviceCredentials";

            this.mLblFenvavelInSightCredentialsHelpText.BackColor = System.Drawing.Color.Transparent;
            this.mPanelFenvavelDeviceCredentials.SetColumnSpan(this.mLblFenvavelInSightCredentialsHelpText, 2);
            resources.ApplyResources(this.mLblFenvavelInSightCredentialsHelpText, "mLblFenvavelInSightCredentialsHelpText");
            this.mLblFenvavelInSightCredentialsHelpText.Name = "mLblFenvavelInSightCredentialsHelpText";

            resources.ApplyResources(this.mLblFenvavelDevicePassword, "mLblFenvavelDevicePassword");
            this.mLblFenvavelDevicePassword.BackColor = System.Drawing.Color.Transparent;
            this.mLblFenvavelDevicePassword.Name = "mLblFenvavelDevicePassword";

            resources.ApplyResources(this.mLblFenvavelDeviceUserName, "mLblFenvavelDeviceUserName");
            this.mLblFenvavelDeviceUserName.BackColor = System.Drawing.Color.Transparent;
            this.mLblFenvavelDeviceUserName.Name = "mLblFenvavelDeviceUserName";

            resources.ApplyResources(this.mTxtFenvavelDeviceUserName, "mTxtFenvavelDeviceUserName");
            this.mTxtFenvavelDeviceUserName.MaxLength = 64;
            this.mTxtFenvavelDeviceUserName.Name = "mTxtFenvavelDeviceUserName";
            this.mTxtFenvavelDeviceUserName.RootElement.AccessibleDescription = resources.GetString("mTxtFenvavelDeviceUserName.RootElement.AccessibleDescription");
            this.mTxtFenvavelDeviceUserName.RootElement.AccessibleName = resources.GetString("mTxtFenvavelDeviceUserName.RootElement.AccessibleName");
            this.mTxtFenvavelDeviceUserName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtFenvavelDeviceUserName.RootElement.Alignment")));
            this.mTxtFenvavelDeviceUserName.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtFenvavelDeviceUserName.RootElement.AngleTransform")));
            this.mTxtFenvavelDeviceUserName.RootElement.FlipText = ((bool)(resources.GetObject("mTxtFenvavelDeviceUserName.RootElement.FlipText")));
            this.mTxtFenvavelDeviceUserName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtFenvavelDeviceUserName.RootElement.Margin")));
            this.mTxtFenvavelDeviceUserName.RootElement.MaxSize = new System.Drawing.Size(150, 0);
            this.mTxtFenvavelDeviceUserName.RootElement.Text = resources.GetString("mTxtFenvavelDeviceUserName.RootElement.Text");
            this.mTxtFenvavelDeviceUserName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtFenvavelDeviceUserName.RootElement.TextOrientation")));

            resources.ApplyResources(this.mTxtFenvavelDevicePassword, "mTxtFenvavelDevicePassword");
            this.mTxtFenvavelDevicePassword.MaxLength = 64;
            this.mTxtFenvavelDevicePassword.Name = "mTxtFenvavelDevicePassword";
            this.mTxtFenvavelDevicePassword.PasswordChar = '*';
            this.mTxtFenvavelDevicePassword.RootElement.AccessibleDescription = resources.GetString("mTxtFenvavelDevicePassword.RootElement.AccessibleDescription");
            this.mTxtFenvavelDevicePassword.RootElement.AccessibleName = resources.GetString("mTxtFenvavelDevicePassword.RootElement.AccessibleName");
            this.mTxtFenvavelDevicePassword.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtFenvavelDevicePassword.RootElement.Alignment")));
            this.mTxtFenvavelDevicePassword.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtFenvavelDevicePassword.RootElement.AngleTransform")));
            this.mTxtFenvavelDevicePassword.RootElement.FlipText = ((bool)(resources.GetObject("mTxtFenvavelDevicePassword.RootElement.FlipText")));
            this.mTxtFenvavelDevicePassword.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtFenvavelDevicePassword.RootElement.Margin")));
            this.mTxtFenvavelDevicePassword.RootElement.MaxSize = new System.Drawing.Size(150, 0);
            this.mTxtFenvavelDevicePassword.RootElement.Text = resources.GetString("mTxtFenvavelDevicePassword.RootElement.Text");
            this.mTxtFenvavelDevicePassword.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtFenvavelDevicePassword.RootElement.TextOrientation")));

            resources.ApplyResources(this.mLblManageEmulator, "mLblManageEmulator");
            this.mLblManageEmulator.BackColor = System.Drawing.Color.Transparent;
            this.mLblManageEmulator.Name = "mLblManageEmulator";

            resources.ApplyResources(this.mChkSwitchEmulatorToFenvavelMode, "mChkSwitchEmulatorToFenvavelMode");
            this.mChkSwitchEmulatorToFenvavelMode.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.mChkSwitchEmulatorToFenvavelMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPanelFenvavel.SetColumnSpan(this.mChkSwitchEmulatorToFenvavelMode, 3);
            this.mChkSwitchEmulatorToFenvavelMode.Name = "mChkSwitchEmulatorToFenvavelMode";
            this.mChkSwitchEmulatorToFenvavelMode.RootElement.AccessibleDescription = resources.GetString("mChkSwitchEmulatorToFenvavelMode.RootElement.AccessibleDescription");
            this.mChkSwitchEmulatorToFenvavelMode.RootElement.AccessibleName = resources.GetString("mChkSwitchEmulatorToFenvavelMode.RootElement.AccessibleName");
            this.mChkSwitchEmulatorToFenvavelMode.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkSwitchEmulatorToFenvavelMode.RootElement.Alignment")));
            this.mChkSwitchEmulatorToFenvavelMode.RootElement.AngleTransform = ((float)(resources.GetObject("mChkSwitchEmulatorToFenvavelMode.RootElement.AngleTransform")));
            this.mChkSwitchEmulatorToFenvavelMode.RootElement.FlipText = ((bool)(resources.GetObject("mChkSwitchEmulatorToFenvavelMode.RootElement.FlipText")));
            this.mChkSwitchEmulatorToFenvavelMode.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mChkSwitchEmulatorToFenvavelMode.RootElement.Margin")));
            this.mChkSwitchEmulatorToFenvavelMode.RootElement.Text = resources.GetString("mChkSwitchEmulatorToFenvavelMode.RootElement.Text");
            this.mChkSwitchEmulatorToFenvavelMode.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mChkSwitchEmulatorToFenvavelMode.RootElement.TextOrientation")));
            this.mChkSwitchEmulatorToFenvavelMode.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;

            this.mClassicTab.Controls.Add(this.mTableClassicModeRoot);
            resources.ApplyResources(this.mClassicTab, "mClassicTab");
            this.mClassicTab.Name = "mClassicTab";

            resources.ApplyResources(this.mTableClassicModeRoot, "mTableClassicModeRoot");
            this.mTableClassicModeRoot.Controls.Add(this.mLblManageDevice, 0, 2);
            this.mTableClassicModeRoot.Controls.Add(this.mChkRemoveDeviceFromServer, 1, 2);
            this.mTableClassicModeRoot.Controls.Add(this.mClassicSensorGrid, 0, 5);
            this.mTableClassicModeRoot.Controls.Add(this.mLblManagePassword, 0, 3);
            this.mTableClassicModeRoot.Controls.Add(this.mChkBoxSwitchEmulatorToClassic, 1, 1);
            this.mTableClassicModeRoot.Controls.Add(this.label1, 0, 0);
            this.mTableClassicModeRoot.Controls.Add(this.label2, 0, 1);
            this.mTableClassicModeRoot.Controls.Add(this.mGrpBoxClassicInSightCredentials, 1, 0);
            this.mTableClassicModeRoot.Controls.Add(this.mTableClassicGridHeader, 0, 4);
            this.mTableClassicModeRoot.Controls.Add(this.mTablePanelAdminPasswordReset, 1, 3);
            this.mTableClassicModeRoot.Name = "mTableClassicModeRoot";

            resources.ApplyResources(this.mLblManageDevice, "mLblManageDevice");
            this.mLblManageDevice.BackColor = System.Drawing.Color.Transparent;
            this.mLblManageDevice.Name = "mLblManageDevice";

            resources.ApplyResources(this.mChkRemoveDeviceFromServer, "mChkRemoveDeviceFromServer");
            this.mChkRemoveDeviceFromServer.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.mChkRemoveDeviceFromServer.Name = "mChkRemoveDeviceFromServer";

            resources.ApplyResources(this.mClassicSensorGrid, "mClassicSensorGrid");
            this.mTableClassicModeRoot.SetColumnSpan(this.mClassicSensorGrid, 2);
            this.mClassicSensorGrid.MasterTemplate.AllowCellContextMenu = false;
            this.mClassicSensorGrid.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.mClassicSensorGrid.Name = "mClassicSensorGrid";
            this.mClassicSensorGrid.ShowNoDataText = false;

            resources.ApplyResources(this.mLblManagePassword, "mLblManagePassword");
            this.mLblManagePassword.BackColor = System.Drawing.Color.Transparent;
            this.mLblManagePassword.Name = "mLblManagePassword";

            resources.ApplyResources(this.mChkBoxSwitchEmulatorToClassic, "mChkBoxSwitchEmulatorToClassic");
            this.mChkBoxSwitchEmulatorToClassic.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.mChkBoxSwitchEmulatorToClassic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mChkBoxSwitchEmulatorToClassic.Name = "mChkBoxSwitchEmulatorToClassic";
            this.mChkBoxSwitchEmulatorToClassic.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;

            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";

            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";

            this.mGrpBoxClassicInSightCredentials.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.mGrpBoxClassicInSightCredentials, "mGrpBoxClassicInSightCredentials");
            this.mGrpBoxClassicInSightCredentials.Controls.Add(this.tableLayoutPanel1);
            this.mGrpBoxClassicInSightCredentials.Name = "mGrpBoxClassicInSightCredentials";
            this.mGrpBoxClassicInSightCredentials.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mTxtClassicPassword, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.mTxtClassicUserName, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.mLblClassicPassword, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mLblClassicUserCredentialInstruction, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mLblClassicUserName, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";

            resources.ApplyResources(this.mTxtClassicPassword, "mTxtClassicPassword");
            this.mTxtClassicPassword.MaxLength = 64;
            this.mTxtClassicPassword.Name = "mTxtClassicPassword";
            this.mTxtClassicPassword.PasswordChar = '*';
            this.mTxtClassicPassword.RootElement.MaxSize = new System.Drawing.Size(150, 0);

            resources.ApplyResources(this.mTxtClassicUserName, "mTxtClassicUserName");
            this.mTxtClassicUserName.MaxLength = 64;
            this.mTxtClassicUserName.Name = "mTxtClassicUserName";
            this.mTxtClassicUserName.RootElement.MaxSize = new System.Drawing.Size(150, 0);

            resources.ApplyResources(this.mLblClassicPassword, "mLblClassicPassword");
            this.mLblClassicPassword.BackColor = System.Drawing.Color.Transparent;
            this.mLblClassicPassword.Name = "mLblClassicPassword";

            resources.ApplyResources(this.mLblClassicUserCredentialInstruction, "mLblClassicUserCredentialInstruction");
            this.mLblClassicUserCredentialInstruction.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.mLblClassicUserCredentialInstruction, 2);
            this.mLblClassicUserCredentialInstruction.Name = "mLblClassicUserCredentialInstruction";

            this.mLblClassicUserName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mLblClassicUserName, "mLblClassicUserName");
            this.mLblClassicUserName.Name = "mLblClassicUserName";

            resources.ApplyResources(this.mTableClassicGridHeader, "mTableClassicGridHeader");
            this.mTableClassicModeRoot.SetColumnSpan(this.mTableClassicGridHeader, 2);
            this.mTableClassicGridHeader.Controls.Add(this.mLblSelectClassic, 0, 0);
            this.mTableClassicGridHeader.Name = "mTableClassicGridHeader";

            resources.ApplyResources(this.mLblSelectClassic, "mLblSelectClassic");
            this.mLblSelectClassic.BackColor = System.Drawing.Color.Transparent;
            this.mLblSelectClassic.Name = "mLblSelectClassic";

            resources.ApplyResources(this.mTablePanelAdminPasswordReset, "mTablePanelAdminPasswordReset");
            this.mTablePanelAdminPasswordReset.Controls.Add(this.mChkResetAdminPassword, 0, 0);
            this.mTablePanelAdminPasswordReset.Controls.Add(this.mBtnCancelAdminPasswordReset, 1, 0);
            this.mTablePanelAdminPasswordReset.Name = "mTablePanelAdminPasswordReset";

            resources.ApplyResources(this.mChkResetAdminPassword, "mChkResetAdminPassword");
            this.mChkResetAdminPassword.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.mChkResetAdminPassword.Name = "mChkResetAdminPassword";
            this.mChkResetAdminPassword.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.Auto;
            this.mChkResetAdminPassword.RootElement.MaxSize = new System.Drawing.Size(530, 0);
            this.mChkResetAdminPassword.TextWrap = true;

            resources.ApplyResources(this.mBtnCancelAdminPasswordReset, "mBtnCancelAdminPasswordReset");
            this.mBtnCancelAdminPasswordReset.Name = "mBtnCancelAdminPasswordReset";
            this.mBtnCancelAdminPasswordReset.RootElement.MinSize = new System.Drawing.Size(74, 24);

            this.mTabPageServerCleanUp.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.mTabPageServerCleanUp, "mTabPageServerCleanUp");
            this.mTabPageServerCleanUp.Name = "mTabPageServerCleanUp";

            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.mLblManageFenvavelServerStatus, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.mLblCleanServerName, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.mTxtFenvavelCleanerServerId, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label8, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.mServerInSightGrid, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 1, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";

            this.mLblManageFenvavelServerStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mLblManageFenvavelServerStatus, "mLblManageFenvavelServerStatus");
            this.mLblManageFenvavelServerStatus.Name = "mLblManageFenvavelServerStatus";

            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel3, 4);
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";

            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";

            resources.ApplyResources(this.mLblCleanServerName, "mLblCleanServerName");
            this.mLblCleanServerName.BackColor = System.Drawing.Color.Transparent;
            this.mLblCleanServerName.Name = "mLblCleanServerName";

            resources.ApplyResources(this.mTxtFenvavelCleanerServerId, "mTxtFenvavelCleanerServerId");
            this.mTxtFenvavelCleanerServerId.MaxLength = 128;
            this.mTxtFenvavelCleanerServerId.Name = "mTxtFenvavelCleanerServerId";
            this.mTxtFenvavelCleanerServerId.RootElement.MinSize = new System.Drawing.Size(145, 0);
            this.mTxtFenvavelCleanerServerId.WordWrap = false;

            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";

            resources.ApplyResources(this.mServerInSightGrid, "mServerInSightGrid");
            this.tableLayoutPanel2.SetColumnSpan(this.mServerInSightGrid, 4);
            this.mServerInSightGrid.MasterTemplate.AllowCellContextMenu = false;
            this.mServerInSightGrid.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.mServerInSightGrid.Name = "mServerInSightGrid";
            this.mServerInSightGrid.ShowNoDataText = false;

            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel4, 3);
            this.tableLayoutPanel4.Controls.Add(this.groupBox1, 1, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";

            this.groupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.label9, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label10, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label11, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.mTxtFenvavelCleanerUserName, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.mTxtFenvavelCleanerPassword, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.btnTestConnection_cleanup, 1, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";

            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel5.SetColumnSpan(this.label9, 2);
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";

            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Name = "label10";

            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";

            resources.ApplyResources(this.mTxtFenvavelCleanerUserName, "mTxtFenvavelCleanerUserName");
            this.mTxtFenvavelCleanerUserName.MaxLength = 64;
            this.mTxtFenvavelCleanerUserName.Name = "mTxtFenvavelCleanerUserName";
            this.mTxtFenvavelCleanerUserName.RootElement.MaxSize = new System.Drawing.Size(150, 0);

            resources.ApplyResources(this.mTxtFenvavelCleanerPassword, "mTxtFenvavelCleanerPassword");
            this.mTxtFenvavelCleanerPassword.MaxLength = 64;
            this.mTxtFenvavelCleanerPassword.Name = "mTxtFenvavelCleanerPassword";
            this.mTxtFenvavelCleanerPassword.PasswordChar = '*';
            this.mTxtFenvavelCleanerPassword.RootElement.MaxSize = new System.Drawing.Size(150, 0);

            this.tableLayoutPanel5.SetColumnSpan(this.btnTestConnection_cleanup, 2);
            resources.ApplyResources(this.btnTestConnection_cleanup, "btnTestConnection_cleanup");
            this.btnTestConnection_cleanup.Name = "btnTestConnection_cleanup";
            this.btnTestConnection_cleanup.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.mBtnOpenMgntUtil, "mBtnOpenMgntUtil");
            this.mBtnOpenMgntUtil.Name = "mBtnOpenMgntUtil";
            this.mBtnOpenMgntUtil.RootElement.MinSize = new System.Drawing.Size(74, 24);

            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.ApplyEnabled = false;
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayEnabled = false;
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayVisible = false;
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = false;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = false;
            this.pnlOkayCancel.ShowCancelAsClose = true;

            this.mFenvavelServerErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.mFenvavelServerErrorProvider, "mFenvavelServerErrorProvider");

            this.mFenvavelCleanupErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.mFenvavelCleanupErrorProvider, "mFenvavelCleanupErrorProvider");

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPanelMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureCognexDirectoryModeDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.mPanelMain.ResumeLayout(false);
            this.mPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTabPageModeChange)).EndInit();
            this.mTabPageModeChange.ResumeLayout(false);
            this.mFenvavelTab.ResumeLayout(false);
            this.mFenvavelTab.PerformLayout();
            this.mPanelFenvavel.ResumeLayout(false);
            this.mPanelFenvavel.PerformLayout();
            this.mTableFenvavelGridLabel.ResumeLayout(false);
            this.mTableFenvavelGridLabel.PerformLayout();
            this.mPanelFenvavelServerStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mTxtServerIPorName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFenvavelSensorGrid.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFenvavelSensorGrid)).EndInit();
            this.mTableFenvavelCredentials.ResumeLayout(false);
            this.mTableFenvavelCredentials.PerformLayout();
            this.mGrpBoxFenvavelCredentials.ResumeLayout(false);
            this.mGrpBoxFenvavelCredentials.PerformLayout();
            this.mPanelFenvavelServerCredentials.ResumeLayout(false);
            this.mPanelFenvavelServerCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelServerUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelServerPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkRememberCredentialsFENVAVEL)).EndInit();
            this.mGrpBoxFenvavelInSightCredentials.ResumeLayout(false);
            this.mGrpBoxFenvavelInSightCredentials.PerformLayout();
            this.mPanelFenvavelDeviceCredentials.ResumeLayout(false);
            this.mPanelFenvavelDeviceCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelDeviceUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelDevicePassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkSwitchEmulatorToFenvavelMode)).EndInit();
            this.mClassicTab.ResumeLayout(false);
            this.mTableClassicModeRoot.ResumeLayout(false);
            this.mTableClassicModeRoot.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mChkRemoveDeviceFromServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClassicSensorGrid.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mClassicSensorGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mChkBoxSwitchEmulatorToClassic)).EndInit();
            this.mGrpBoxClassicInSightCredentials.ResumeLayout(false);
            this.mGrpBoxClassicInSightCredentials.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtClassicPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtClassicUserName)).EndInit();
            this.mTableClassicGridHeader.ResumeLayout(false);
            this.mTableClassicGridHeader.PerformLayout();
            this.mTablePanelAdminPasswordReset.ResumeLayout(false);
            this.mTablePanelAdminPasswordReset.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mChkResetAdminPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnCancelAdminPasswordReset)).EndInit();
            this.mTabPageServerCleanUp.ResumeLayout(false);
            this.mTabPageServerCleanUp.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelCleanerServerId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerInSightGrid.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerInSightGrid)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelCleanerUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtFenvavelCleanerPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnOpenMgntUtil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFenvavelServerErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mFenvavelCleanupErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
