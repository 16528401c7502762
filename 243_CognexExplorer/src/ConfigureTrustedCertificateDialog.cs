/*
 * A dialog that collects a server host and password, shows a grid of devices with a status icon
 * per row, and passes every action to a ConfigureTrustedCertificateController. The constructor
 * loads the status images and creates a controller with this dialog as its view. Initialize,
 * called through the view interface, builds the controls, binds the device list, fills the fields
 * from the login and attaches the button handlers. OnLoad then configures the grid's columns,
 * formatting and sort handlers. The controller drives the view through Working, SetServerFeedback
 * and the paired Start/EndDeviceListUpdate calls, which are marshalled onto the UI thread; closing
 * is refused while work is in progress.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.Resources;
using Cognex.Explorer.ServiceModel;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Controls.GridHelpers;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using ExplorerResources = Cognex.Explorer.Resources.Explorer;


#endregion



namespace Cognex.Explorer
{
    internal partial class ConfigureTrustedCertificateDialog : Dialog, IHaveLayoutConstraints, IConfigureTrustedCertificateModeView
    {
        /// <summary>
        /// User name sent when the login carries none; the dialog has no user name field, so this
        /// or the login's own name is the only one CreateNetworkCredentials can use.
        /// </summary>
        private const string DefaultCognexNetworkServerUserName = "adminserver";


        // Window Attributes
        private static readonly string SortColumn = "Sort";
        private static readonly string NameColumn = "Name";
        private static readonly string TypeColumn = "Type";
        private static readonly string ImageColumn = "Image";
        public static string SelectedColumn = "Selected";
        public static string StatusColumn = "Status";
        public static string StatusIconColumn = "StatusIcon";
        public static string HostServerColumn = "HostServer";
        /// <summary>
        /// Any generated column not named here is hidden by ConfigureGridView.
        /// </summary>
        private static readonly HashSet<string> mVisibleColumns = new HashSet<string>(new[] { NameColumn, TypeColumn, ImageColumn, SelectedColumn, StatusColumn, StatusIconColumn, HostServerColumn });
        /// <summary>
        /// Target positions, applied left to right: Selected goes to index 0, Image to 1, and so on
        /// to Status at 6; every name must exist as a column because each one is looked up and
        /// moved.
        /// </summary>
        private static readonly List<string> mColumnOrder = new List<string>(new[] { SelectedColumn, ImageColumn, NameColumn, TypeColumn, HostServerColumn, StatusIconColumn, StatusColumn });
        /// <summary>
        /// Columns whose cell image UpdateImage clears on every formatting pass, so a reused cell
        /// element never keeps a status icon outside the StatusIcon column.
        /// </summary>
        private static readonly HashSet<string> mNoImageColumns = new HashSet<string>(new[] { NameColumn, TypeColumn, HostServerColumn, StatusColumn });
        /// <summary>
        /// Colour for the top and bottom cell borders drawn in OnViewCellFormatting.
        /// </summary>
        private readonly Color mMagicGridBorderColor = Color.FromArgb(0xA6, 0xA6, 0xA6);


        // Image Facilities
        private readonly Bitmap mModeSwitchWorkingImg;
        private readonly Bitmap mNoStatusImg;
        private readonly Icon mOkIcon;
        private readonly Bitmap mRestartingImg;
        private readonly Bitmap mServerErrorImg;
        private readonly Bitmap mServerGoodImg;
        private readonly Bitmap mSwitchErrorImg;
        private readonly Bitmap mSwitchSuccesfulImg;
        private readonly Bitmap mVerifyWorkingImg;
        /// <summary>
        /// Icons shown by mServerErrorProvider beside the test connection button; they wrap native
        /// handles that Dispose destroys explicitly.
        /// </summary>
        private readonly Icon mWarningIcon;
        private readonly Bitmap mWarningImg;
        private readonly Icon mWorkingIcon;
        private ConfigureTrustedCertificateController mController;
        /// <summary>
        /// The error provider's own icon, captured in Initialize so SetServerFeedback can switch
        /// back to it after showing the others.
        /// </summary>
        private Icon mErrorIcon;
        /// <summary>
        /// Backing value for the Working property; it records the flag last set, not the current
        /// state of the buttons.
        /// </summary>
        private bool mWorking;
        private string mUserName;
        private IContainer components;
        private Cognex.InSight.Controls.UI.ErrorProvider mServerErrorProvider;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;
        private System.Windows.Forms.TableLayoutPanel mPanelServer;
        private Cognex.InSight.Controls.UI.TextBox mTxtServerIPorName;
        private Cognex.Controls.Label mLblServerName;
        private Cognex.InSight.Controls.UI.FilterableGridView mDeviceGrid;
        private Cognex.Controls.Label mLabelPassword;
        private Cognex.InSight.Controls.UI.TextBox mTxtServerPassword;
        private Telerik.WinControls.UI.MasterGridViewTemplate mServerInSightGrid;
        private Cognex.InSight.Controls.UI.TextBox mTxtCleanerServerId;
        private Cognex.Controls.Label mLabelSaveCredentials;
        private System.Windows.Forms.CheckBox mCheckBoxSaveCredentials;
        private Cognex.Controls.Button mBtnTestConnection;
        private System.Windows.Forms.TableLayoutPanel mPanelMain;
        private System.Windows.Forms.TableLayoutPanel mTableFenvavelCredentials;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.Controls.Button mBtnHelp;
        private Cognex.Controls.Button mBtnDisconnect;
        private Cognex.Controls.Button mBtnConnect;

        /// <summary>
        /// Initializes a new instance of the ConfigureTrustedCertificateDialog class.
        /// </summary>
        /// <param name="rootModel">
        ///     The explorer root model.
        /// </param>
        /// 
        public ConfigureTrustedCertificateDialog(IExplorerRootModel rootModel, ICognexNetworkServerLogin login, ISolmetorExplorer explorer)
        {
            // Copying each resource image gives the dialog its own bitmaps, which Dispose can
            // release without touching the shared resources.
            this.mServerGoodImg = new Bitmap(IconResources.ServerOk);
            this.mServerErrorImg = new Bitmap(IconResources.ServerError);
            this.mWarningImg = new Bitmap(IconResources.Caution);
            this.mVerifyWorkingImg = new Bitmap(IconResources.Evaluating);
            this.mModeSwitchWorkingImg = new Bitmap(IconResources.Working);
            this.mRestartingImg = new Bitmap(IconResources.Restarting);
            this.mSwitchSuccesfulImg = new Bitmap(IconResources.ModeSwitchSuccess);
            this.mSwitchErrorImg = new Bitmap(IconResources.ModeSwitchFail);
            this.mNoStatusImg = new Bitmap(IconResources.image_NOResultLED);
            // GetHicon creates a native icon handle that Icon.FromHandle does not take ownership
            // of, so Dispose must call DestroyIcon for each of these three.
            this.mWarningIcon = Icon.FromHandle(IconResources.ServerWarning.GetHicon());
            this.mOkIcon = Icon.FromHandle(IconResources.ServerOk.GetHicon());
            this.mWorkingIcon = Icon.FromHandle(IconResources.Working.GetHicon());

            // If the controller cannot be built, the failure is logged and mController stays null;
            // OnLoad and Dispose check for that before using it.
            try
            {
                this.mController = new ConfigureTrustedCertificateController(this, rootModel, login, explorer);
            }
            catch (Exception e)
            {
                ExceptionHelper.LogAndDebug(e, null);
            }
        }


        #region IConfigureTrustedCertificateModeView Members

        /// <summary>
        ///   Initializes the view environment.
        /// </summary>
        void IConfigureTrustedCertificateModeView.Initialize(ConfigureTrustedCertificateController controller, ICognexNetworkServerLogin cognexNetworkServerLogin, BindingList<ConfigureTrustedCertificateViewItem> devices)
        {
            // This must run first: it calls InitializeComponent, so the text boxes, check box and
            // buttons set below do not exist until it returns.
            this.Initialize(devices);
            this.mTxtServerIPorName.Text = cognexNetworkServerLogin.HostAddress;

            // A null or empty user name from the login falls back to the default.
            this.mUserName = string.IsNullOrEmpty(cognexNetworkServerLogin.UserName) ? DefaultCognexNetworkServerUserName : cognexNetworkServerLogin.UserName;

            this.mTxtServerPassword.Text = cognexNetworkServerLogin.Password;
            this.mCheckBoxSaveCredentials.Checked = cognexNetworkServerLogin.SavePassword;
            // Connect and Disconnect start disabled until the controller sets
            // IsConnectionChangeEnabled.
            UpdateIsConnectionChangeAllowed(false);

            // This overwrites any controller stored by the constructor.
            this.mController = controller;
            // Read before SetServerFeedback changes the provider's icon, otherwise the default
            // error icon would be lost.
            this.mErrorIcon = this.mServerErrorProvider.Icon;
            // Handlers are attached here rather than in InitializeComponent, so Initialize is
            // meant to run once per dialog; a second call would rebuild the controls and attach
            // each handler again.
            this.mBtnConnect.Click += this.OnBtnConnectClick;
            this.mBtnDisconnect.Click += this.OnBtnDisconnectClick;
            this.mBtnTestConnection.Click += this.OnBtnSetConnectionClick;
            this.HelpRequested += this.OnHelpRequested;
        }

        /// <summary>
        ///   The Server IP Address or Computer Name.
        /// </summary>
        string IConfigureTrustedCertificateModeView.ServerNameOrIp
        {
            get { return this.mTxtServerIPorName.Text; }
            set { this.mTxtServerIPorName.Text = value; }
        }

        NetworkCredential IConfigureTrustedCertificateModeView.ServerCredentials
        {
            // A new credential is built on every read from the current password text and the
            // stored user name.
            get { return this.CreateNetworkCredentials(); }
        }

        /// <summary>
        ///   Gets or sets a value indicating whether the view is in working mode. This suspends presenter cancel operation and disable UI.
        /// </summary>
        bool IConfigureTrustedCertificateModeView.Working
        {
            get { return this.mWorking; }
            // Setting this enables or disables all three action buttons and Cancel together;
            // clearing it re-enables Connect and Disconnect even if IsConnectionChangeEnabled had
            // turned them off.
            set
            {
                this.mWorking = value;
                this.mBtnConnect.Enabled = !value;
                this.mBtnDisconnect.Enabled = !value;
                this.mBtnTestConnection.Enabled = !value;
                this.pnlOkayCancel.CancelEnabled = !value;
            }
        }

        /// <summary>
        ///   Gets or sets a value indicating if the view should allow the user to exit.
        /// </summary>
        bool IConfigureTrustedCertificateModeView.EnableExit
        {
            // Shares Cancel's enabled state with Working, and OnFormClosing refuses to close while
            // Cancel is disabled.
            get { return this.pnlOkayCancel.CancelEnabled; }
            set { this.pnlOkayCancel.CancelEnabled = value; }
        }

        bool IConfigureTrustedCertificateModeView.IsConnectionChangeEnabled
        {
            set { this.UpdateIsConnectionChangeAllowed(value); }
        }

        void IConfigureTrustedCertificateModeView.StartDeviceListUpdate()
        {
            // The controller may call from another thread, so grid calls are run through the
            // synchronous Invoke, which waits until the UI thread has run them.
            Action action = this.mDeviceGrid.BeginUpdate;
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Closes a batch opened by StartDeviceListUpdate; updateAll refreshes the whole grid,
        /// otherwise only the named columns are refreshed, e.g. EndDeviceListUpdate(false,
        /// "Status", "StatusIcon") redraws just those two, and a null list refreshes no column.
        /// </summary>
        void IConfigureTrustedCertificateModeView.EndDeviceListUpdate(bool updateAll, params string[] columnsChanged)
        {
            Action action = () =>
            {
                if (updateAll)
                {
                    this.mDeviceGrid.EndUpdate();
                    return;
                }

                // False skips the full refresh that the parameterless EndUpdate performs, leaving
                // the column refresh below to do the work.
                this.mDeviceGrid.EndUpdate(false);


                if (columnsChanged != null)
                {
                    var columns = columnsChanged.Select(c => this.mDeviceGrid.Columns[c]);
                    // ToArray runs the lazy Select here, so every column lookup happens on the UI
                    // thread inside the action; each name must be an existing column.
                    this.mDeviceGrid.MasterTemplate.Refresh(columns.ToArray());
                }
            };

            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }

        SolmetorDialogResult IConfigureTrustedCertificateModeView.ShowMessageBox(string msg, string caption, SolmetorMessageBoxButtons btn, SolmetorMessageBoxIcons icon)
        {
            // The dialog is passed as owner, so the message box is modal to it.
            return SolmetorMessageBox.Show(this, msg, caption, btn, icon);
        }

        /// <summary>
        ///   Provide user feedback depending on status of service connection.
        /// </summary>
        void IConfigureTrustedCertificateModeView.SetServerFeedback(string msg, ConfigureTrustedCertificateStatus img)
        {
            // Every status sets the provider's icon first and then attaches the message to the
            // test connection button; any other status only sets an empty message and leaves the
            // icon unchanged.
            switch (img)
            {
                case ConfigureTrustedCertificateStatus.ServerWarning:
                    this.mServerErrorProvider.Icon = this.mWarningIcon;
                    this.mServerErrorProvider.SetError(this.mBtnTestConnection, msg);
                    break;
                case ConfigureTrustedCertificateStatus.ServerError:
                    this.mServerErrorProvider.Icon = this.mErrorIcon;
                    this.mServerErrorProvider.SetError(this.mBtnTestConnection, msg);
                    break;
                case ConfigureTrustedCertificateStatus.ServerReady:
                    this.mServerErrorProvider.Icon = this.mOkIcon;
                    this.mServerErrorProvider.SetError(this.mBtnTestConnection, msg);
                    break;
                case ConfigureTrustedCertificateStatus.Evaluating:
                    this.mServerErrorProvider.Icon = this.mWorkingIcon;
                    this.mServerErrorProvider.SetError(this.mBtnTestConnection, msg);
                    break;
                default:
                    this.mServerErrorProvider.SetError(this.mBtnTestConnection, string.Empty);
                    break;
            }
        }


        #endregion

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Lets the dialog's buttons size themselves to their text.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }

        #endregion

        /// <summary>
        /// Copies the dialog's fields into the login; the password is stored only when Save
        /// credentials is checked, so with the box unchecked the login's password becomes an empty
        /// string while host and user name are still copied.
        /// </summary>
        internal void SetLoginParameters(CognexNetworkServerLogin login)
        {
            var savePasswordState = this.mCheckBoxSaveCredentials.Checked;
            var credentials = CreateNetworkCredentials();

            login.HostAddress = this.mTxtServerIPorName.Text;
            login.UserName = credentials.UserName;
            login.SavePassword = savePasswordState;
            login.Password = savePasswordState ? credentials.Password : string.Empty;
        }

        private NetworkCredential CreateNetworkCredentials()
        {
            var credentials = new NetworkCredential
            {
                UserName = this.mUserName,
                Password = this.mTxtServerPassword.Text
            };
            return credentials;
        }

        /// <summary>
        /// The data source is set only after InitializeComponent has created the grid; the columns
        /// it generates are what ConfigureGridView later rearranges.
        /// </summary>
        private void Initialize(BindingList<ConfigureTrustedCertificateViewItem> devices)
        {
            this.InitializeComponent();

            this.mDeviceGrid.DataSource = devices;
        }

        private void UpdateIsConnectionChangeAllowed(bool isAllowed)
        {
            this.mBtnConnect.Enabled = isAllowed;
            this.mBtnDisconnect.Enabled = isAllowed;
        }

        protected override void Dispose(bool disposing)
        {
            // The CellFormatting handler is detached before the images it draws are disposed.
            if (disposing)
            {
                this.mDeviceGrid.CellFormatting -= this.OnCellFormatting;

                this.mServerGoodImg.Dispose();
                this.mServerErrorImg.Dispose();
                this.mWarningImg.Dispose();
                // Each native handle is destroyed before its Icon is disposed, because the Icon
                // was created from a handle it does not own.
                Win32.SafeNativeMethods.DestroyIcon(this.mWarningIcon.Handle);
                this.mWarningIcon.Dispose();
                Win32.SafeNativeMethods.DestroyIcon(this.mOkIcon.Handle);
                this.mOkIcon.Dispose();
                Win32.SafeNativeMethods.DestroyIcon(this.mWorkingIcon.Handle);
                this.mWorkingIcon.Dispose();

                this.mVerifyWorkingImg.Dispose();
                this.mModeSwitchWorkingImg.Dispose();
                this.mRestartingImg.Dispose();

                this.mSwitchSuccesfulImg.Dispose();
                this.mSwitchErrorImg.Dispose();
                this.mNoStatusImg.Dispose();

                if (this.components != null)
                {
                    this.components.Dispose();
                }

                if (this.mController != null)
                {
                    this.mController.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // let's not close if we are in the middle of communicating with a sensor,
            // ugly things could happen
            if (!this.pnlOkayCancel.CancelEnabled || this.mController.Working)
            {
                // Cancelling the close keeps the dialog open without raising the base closing
                // logic or telling the controller to close.
                e.Cancel = true;
                return;
            }

            base.OnFormClosing(e);
            // give an opportunity to the controller to save last
            // state and release all resources
            this.mController.Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.mController != null)
            {
                // The controller is told the view has loaded before the grid is configured and its
                // handlers attached.
                this.mController.ViewLoaded();
            }

            ConfigureGridView(this.mDeviceGrid);
            this.mDeviceGrid.CellFormatting += this.OnCellFormatting;
            this.mDeviceGrid.ViewCellFormatting += this.OnViewCellFormatting;
            // Attached after ConfigureGridView, so the sort set up there is not rewritten by
            // OnSortChanging.
            this.mDeviceGrid.SortChanging += this.OnSortChanging;
            this.mDeviceGrid.ApplyGridViewAttributes(ExplorerResources.ResourceManager);
            this.pnlOkayCancel.ShowCancelAsClose = true;
        }

        /// <summary>
        /// True only when the first descriptor is the Sort column ascending: [Sort asc, Name desc]
        /// gives true, while [Name asc], [Sort desc] and an empty list give false.
        /// </summary>
        private bool IsSortFirst(List<SortDescriptor> descriptors)
        {
            if (descriptors.Count == 0)
            {
                return false;
            }
            if (descriptors[0].PropertyName != SortColumn)
            {
                return false;
            }
            if (descriptors[0].Direction != ListSortDirection.Ascending)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the grid's behaviour, hides unlisted columns, fixes widths and read-only flags,
        /// replaces the Selected column with a check box header column, and finally reorders the
        /// columns to mColumnOrder.
        /// </summary>
        private void ConfigureGridView(FilterableGridView g)
        {
            g.ShowRowHeaderColumn = false;
            g.AllowAddNewRow = false;
            g.AllowColumnChooser = false;
            g.AllowColumnReorder = false;
            g.AllowDeleteRow = false;
            // Editing stays allowed for the check box column only; every other shown column is
            // made read-only below.
            g.AllowEditRow = true;
            g.AllowRowReorder = false;
            g.AllowRowResize = false;
            g.ShowItemToolTips = true;
            g.ShowCellHeaderToolTips = false;
            g.CellToolTipMode = Cognex.InSight.Controls.UI.GridView.GridViewCellToolTipMode.Always;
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
            foreach (GridViewDataColumn column in g.Columns)
            {
                column.IsVisible = mVisibleColumns.Contains(column.Name);
            }
            g.Columns[SortColumn].ReadOnly = true;
            // The hidden Sort column becomes the primary sort key before any other sort is added.
            g.SortDescriptors.Add(SortColumn, ListSortDirection.Ascending);

            var column1 = g.Columns[ImageColumn];
            column1.HeaderText = string.Empty;
            column1.MaxWidth = 24;
            column1.AllowSort = false;
            column1.ReadOnly = true;

            var column0 = g.Columns[NameColumn];
            // Applied before OnSortChanging is attached in OnLoad, so this sort goes in without
            // being rewritten.
            column0.Sort(RadSortOrder.Ascending, true);
            column0.ReadOnly = true;
            column0.Width = 100;

            var colStatus = g.Columns[StatusColumn];
            colStatus.ReadOnly = true;
            colStatus.Width = 500;

            var colType = g.Columns[TypeColumn];
            colType.ReadOnly = true;
            colType.Width = 75;

            var colStatusIcon = g.Columns[StatusIconColumn];
            colStatusIcon.HeaderText = string.Empty;
            colStatusIcon.MaxWidth = 32;
            colStatusIcon.ReadOnly = true;
            colStatusIcon.Width = 32;

            var colHostServer = g.Columns[HostServerColumn];
            colHostServer.ReadOnly = true;
            colHostServer.Width = 90;

            // No row starts selected or current; OnCellFormatting also keeps rows from looking
            // selected later.
            g.ClearSelection();
            g.CurrentRow = null;

            // The generated Selected column is removed and replaced by a check box header column
            // bound to the same field, so the header can check or clear every row.
            g.Columns.Remove(SelectedColumn);

            var selectedColumn = new CheckBoxHeaderColumn
            {
                Name = SelectedColumn,
                HeaderText = ExplorerResources.All,
                FieldName = SelectedColumn,
                Width = 24,
                AllowResize = false,
                AllowSort = false
            };
            // The new column is inserted at index 0, which is also its place in mColumnOrder.
            g.Columns.Insert(0, selectedColumn);

            // Columns are moved to positions 0, 1, 2 and so on in turn, so a later move never
            // shifts one already placed; columns not in the list, such as Sort, end up after them.
            for (int i = 0; i < mColumnOrder.Count; ++i)
            {
                string colName = mColumnOrder[i];
                GridViewDataColumn c = g.Columns[colName];
                g.Columns.Move(c.Index, i);
            }
        }


        /// <summary>
        /// Picks the cell image for the StatusIcon column from the row's status and clears the
        /// image in the text-only columns; the Selected and Image columns are left untouched.
        /// </summary>
        private void UpdateImage(ConfigureTrustedCertificateViewItem item, CellFormattingEventArgs e)
        {
            if (e.Column.FieldName == StatusIconColumn)
            {
                // Local values are reset first because cell elements are reused for other rows,
                // and a leftover image or text would otherwise show on the wrong row.
                e.CellElement.ResetValue(LightVisualElement.TextImageRelationProperty, ValueResetFlags.Local);
                e.CellElement.ResetValue(LightVisualElement.ImageAlignmentProperty, ValueResetFlags.Local);
                e.CellElement.ResetValue(LightVisualElement.ImageProperty, ValueResetFlags.Local);
                e.CellElement.ResetValue(RadItem.TextProperty, ValueResetFlags.Local);
                e.CellElement.Text = string.Empty;

                // Without a bound item the cell is left blank.
                if (item != null)
                {
                    e.CellElement.TextImageRelation = TextImageRelation.ImageBeforeText;
                    e.CellElement.ImageAlignment = ContentAlignment.MiddleCenter;

                    switch (item.StatusIcon)
                    {
                        // All three warning statuses share one image; None and any status not
                        // listed fall to the no-status image.
                        case ConfigureTrustedCertificateStatus.EvalWarning:
                        case ConfigureTrustedCertificateStatus.SwitchWarning:
                        case ConfigureTrustedCertificateStatus.ServerWarning:
                            e.CellElement.Image = this.mWarningImg;
                            break;
                        case ConfigureTrustedCertificateStatus.EvalError:
                            e.CellElement.Image = this.mServerErrorImg;
                            break;
                        case ConfigureTrustedCertificateStatus.SwitchError:
                            e.CellElement.Image = this.mSwitchErrorImg;
                            break;
                        case ConfigureTrustedCertificateStatus.SwitchSuccess:
                            e.CellElement.Image = this.mSwitchSuccesfulImg;
                            break;
                        case ConfigureTrustedCertificateStatus.Evaluating:
                            e.CellElement.Image = this.mVerifyWorkingImg;
                            break;
                        case ConfigureTrustedCertificateStatus.Working:
                            e.CellElement.Image = this.mModeSwitchWorkingImg;
                            break;
                        case ConfigureTrustedCertificateStatus.Restarting:
                            e.CellElement.Image = this.mRestartingImg;
                            break;
                        case ConfigureTrustedCertificateStatus.ServerReady:
                            e.CellElement.Image = this.mServerGoodImg;
                            break;
                        case ConfigureTrustedCertificateStatus.None:
                        default:
                            e.CellElement.Image = this.mNoStatusImg;
                            break;
                    }
                }
            }
            else if (mNoImageColumns.Contains(e.Column.FieldName))
            {
                e.CellElement.Image = null;
            }
        }

        /// <summary>
        /// Keeps the hidden Sort column as the first sort key: e.g. clicking Name proposes [Name
        /// asc], which is cancelled and replaced by [Sort asc, Name asc].
        /// </summary>
        private void OnSortChanging(object sender, GridViewCollectionChangingEventArgs e)
        {
            RadGridView grid = e.GridViewTemplate.MasterTemplate.Owner as RadGridView;

            var descs = e.NewItems.Cast<SortDescriptor>().ToList();
            if (!this.IsSortFirst(descs))
            {
                // Any Sort descriptor elsewhere in the list is removed so the column never appears
                // twice.
                descs.RemoveAll(s => s.PropertyName == SortColumn);
                descs.Insert(0, new SortDescriptor(SortColumn, ListSortDirection.Ascending));
                e.Cancel = true;


                // Detached while the descriptors are replaced so that this handler does not run
                // again on its own change.
                grid.SortChanging -= this.OnSortChanging;
                grid.SortDescriptors.Clear();
                grid.SortDescriptors.AddRange(descs);
                grid.SortChanging += this.OnSortChanging;
            }
        }

        /// <summary>
        /// Runs for every cell, headers included: only top and bottom borders in the set grey are
        /// drawn, and the fill is turned off.
        /// </summary>
        private void OnViewCellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.BorderTopColor = this.mMagicGridBorderColor;
            e.CellElement.BorderTopShadowColor = Color.Transparent;
            e.CellElement.BorderBottomColor = this.mMagicGridBorderColor;
            e.CellElement.BorderBottomShadowColor = Color.Transparent;
            e.CellElement.DrawFill = false;
            e.CellElement.BorderColor = Color.Empty;
            return;
        }

        private void OnCellFormatting(object sender, CellFormattingEventArgs e)
        {
            try
            {
                // Clearing the current and selected flags on every formatting pass keeps rows from
                // ever being drawn as selected.
                e.CellElement.IsCurrent = false;
                e.Row.IsSelected = false;
                e.Row.IsCurrent = false;
                e.CellElement.IsSelected = false;
                var item = e.Row.DataBoundItem as ConfigureTrustedCertificateViewItem;
                UpdateImage(item, e);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so one failing cell does not stop the grid
                // from drawing.
                ExceptionHelper.Log(ex);
            }

            return;
        }


        #region Event Handlers

        private void OnBtnConnectClick(object sender, EventArgs args)
        {
            // The buttons only forward to the controller, which does the work and reports back
            // through the view interface.
            this.mController.ConnectSensors();
        }

        private void OnBtnDisconnectClick(object sender, EventArgs args)
        {
            this.mController.DisconnectSensors();
        }

        private void OnBtnSetConnectionClick(object sender, EventArgs args)
        {
            this.mController.TestServerConnection();
        }


        private void OnHelpRequested(object sender, HelpEventArgs helpEventArgs)
        {
            // Opens the help topic whose name comes from the dialog's resources.
            SolmetorHelpProvider.ShowHelp(helpEventArgs, ExplorerResources.AddToCNSDialogHelpTopic);
        }

        #endregion

        private void mBtnHelp_Click(object sender, EventArgs e)
        {
            // Calls the base Control method that raises HelpRequested at the cursor position,
            // which reaches the private OnHelpRequested handler attached in Initialize.
            this.OnHelpRequested(new HelpEventArgs(Cursor.Position));
        }


        #region Designer generated code

        /// <summary>
        ///     Required method for InitializeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureTrustedCertificateDialog));
            this.mPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.mBtnDisconnect = new Cognex.Controls.Button();
            this.mBtnConnect = new Cognex.Controls.Button();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.mPanelServer = new System.Windows.Forms.TableLayoutPanel();
            this.mLabelPassword = new Cognex.Controls.Label();
            this.mLblServerName = new Cognex.Controls.Label();
            this.mDeviceGrid = new Cognex.InSight.Controls.UI.FilterableGridView();
            this.mTableFenvavelCredentials = new System.Windows.Forms.TableLayoutPanel();
            this.mTxtServerPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.mLabelSaveCredentials = new Cognex.Controls.Label();
            this.mCheckBoxSaveCredentials = new System.Windows.Forms.CheckBox();
            this.mBtnTestConnection = new Cognex.Controls.Button();
            this.mTxtServerIPorName = new Cognex.InSight.Controls.UI.TextBox();
            this.mBtnHelp = new Cognex.Controls.Button();
            this.mServerErrorProvider = new Cognex.InSight.Controls.UI.ErrorProvider(this.components);
            this.mServerInSightGrid = new Telerik.WinControls.UI.MasterGridViewTemplate();
            this.mTxtCleanerServerId = new Cognex.InSight.Controls.UI.TextBox();
            this.mPanelMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.mPanelServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDeviceGrid.MasterTemplate)).BeginInit();
            this.mTableFenvavelCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtServerPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtServerIPorName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerInSightGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtCleanerServerId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // mPanelMain
            // 
            resources.ApplyResources(this.mPanelMain, "mPanelMain");
            this.mPanelMain.Controls.Add(this.tableLayoutPanel1, 1, 1);
            this.mPanelMain.Controls.Add(this.mPanelServer, 0, 0);
            this.mPanelMain.Name = "mPanelMain";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mBtnDisconnect, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mBtnConnect, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // mBtnDisconnect
            // 
            resources.ApplyResources(this.mBtnDisconnect, "mBtnDisconnect");
            this.mBtnDisconnect.Name = "mBtnDisconnect";
            this.mBtnDisconnect.TextWrap = false;
            // 
            // mBtnConnect
            // 
            resources.ApplyResources(this.mBtnConnect, "mBtnConnect");
            this.mBtnConnect.Name = "mBtnConnect";
            this.mBtnConnect.TextWrap = false;
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.ApplyEnabled = false;
            this.pnlOkayCancel.Location = new System.Drawing.Point(3, 3);
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayEnabled = false;
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayVisible = false;
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = false;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = false;
            this.pnlOkayCancel.ShowCancelAsClose = true;
            // 
            // mPanelServer
            // 
            resources.ApplyResources(this.mPanelServer, "mPanelServer");
            this.mPanelMain.SetColumnSpan(this.mPanelServer, 2);
            this.mPanelServer.Controls.Add(this.mLabelPassword, 0, 2);
            this.mPanelServer.Controls.Add(this.mLblServerName, 0, 0);
            this.mPanelServer.Controls.Add(this.mDeviceGrid, 0, 5);
            this.mPanelServer.Controls.Add(this.mTableFenvavelCredentials, 1, 2);
            this.mPanelServer.Controls.Add(this.mLabelSaveCredentials, 0, 3);
            this.mPanelServer.Controls.Add(this.mCheckBoxSaveCredentials, 1, 3);
            this.mPanelServer.Controls.Add(this.mBtnTestConnection, 1, 4);
            this.mPanelServer.Controls.Add(this.mTxtServerIPorName, 1, 0);
            this.mPanelServer.Controls.Add(this.mBtnHelp, 2, 0);
            this.mPanelServer.Name = "mPanelServer";
            // 
            // mLabelPassword
            // 
            resources.ApplyResources(this.mLabelPassword, "mLabelPassword");
            this.mLabelPassword.BackColor = System.Drawing.Color.Transparent;
            this.mLabelPassword.Name = "mLabelPassword";
            // 
            // mLblServerName
            // 
            resources.ApplyResources(this.mLblServerName, "mLblServerName");
            this.mLblServerName.BackColor = System.Drawing.Color.Transparent;
            this.mLblServerName.Name = "mLblServerName";
            // 
            // mDeviceGrid
            // 
            resources.ApplyResources(this.mDeviceGrid, "mDeviceGrid");
            this.mPanelServer.SetColumnSpan(this.mDeviceGrid, 4);
            this.mDeviceGrid.MasterTemplate.AllowCellContextMenu = false;
            this.mDeviceGrid.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.mDeviceGrid.MasterTemplate.EnableCustomFiltering = true;
            this.mDeviceGrid.MasterTemplate.EnableFiltering = true;
            this.mDeviceGrid.Name = "mDeviceGrid";
            this.mDeviceGrid.ShowNoDataText = false;
            // 
            // mTableFenvavelCredentials
            // 
            resources.ApplyResources(this.mTableFenvavelCredentials, "mTableFenvavelCredentials");
            this.mPanelServer.SetColumnSpan(this.mTableFenvavelCredentials, 3);
            this.mTableFenvavelCredentials.Controls.Add(this.mTxtServerPassword, 2, 0);
            this.mTableFenvavelCredentials.Name = "mTableFenvavelCredentials";
            // 
            // mTxtServerPassword
            // 
            resources.ApplyResources(this.mTxtServerPassword, "mTxtServerPassword");
            this.mTxtServerPassword.MaxLength = 64;
            this.mTxtServerPassword.Name = "mTxtServerPassword";
            this.mTxtServerPassword.PasswordChar = '*';
            this.mTxtServerPassword.RootElement.AccessibleDescription = resources.GetString("mTxtServerPassword.RootElement.AccessibleDescription");
            this.mTxtServerPassword.RootElement.AccessibleName = resources.GetString("mTxtServerPassword.RootElement.AccessibleName");
            this.mTxtServerPassword.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtServerPassword.RootElement.Alignment")));
            this.mTxtServerPassword.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtServerPassword.RootElement.AngleTransform")));
            this.mTxtServerPassword.RootElement.FlipText = ((bool)(resources.GetObject("mTxtServerPassword.RootElement.FlipText")));
            this.mTxtServerPassword.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtServerPassword.RootElement.Margin")));
            this.mTxtServerPassword.RootElement.MaxSize = new System.Drawing.Size(150, 0);
            this.mTxtServerPassword.RootElement.Text = resources.GetString("mTxtServerPassword.RootElement.Text");
            this.mTxtServerPassword.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtServerPassword.RootElement.TextOrientation")));
            // 
            // mLabelSaveCredentials
            // 
            resources.ApplyResources(this.mLabelSaveCredentials, "mLabelSaveCredentials");
            this.mLabelSaveCredentials.BackColor = System.Drawing.Color.Transparent;
            this.mLabelSaveCredentials.Name = "mLabelSaveCredentials";
            // 
            // mCheckBoxSaveCredentials
            // 
            resources.ApplyResources(this.mCheckBoxSaveCredentials, "mCheckBoxSaveCredentials");
            this.mCheckBoxSaveCredentials.Name = "mCheckBoxSaveCredentials";
            this.mCheckBoxSaveCredentials.UseVisualStyleBackColor = true;
            // 
            // mBtnTestConnection
            // 
            resources.ApplyResources(this.mBtnTestConnection, "mBtnTestConnection");
            this.mBtnTestConnection.Name = "mBtnTestConnection";
            this.mBtnTestConnection.TextWrap = false;
            // 
            // mTxtServerIPorName
            // 
            resources.ApplyResources(this.mTxtServerIPorName, "mTxtServerIPorName");
            this.mTxtServerIPorName.MaxLength = 128;
            this.mTxtServerIPorName.Name = "mTxtServerIPorName";
            this.mTxtServerIPorName.RootElement.AccessibleDescription = resources.GetString("mTxtServerIPorName.RootElement.AccessibleDescription");
            this.mTxtServerIPorName.RootElement.AccessibleName = resources.GetString("mTxtServerIPorName.RootElement.AccessibleName");
            this.mTxtServerIPorName.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtServerIPorName.RootElement.Alignment")));
            this.mTxtServerIPorName.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtServerIPorName.RootElement.AngleTransform")));
            this.mTxtServerIPorName.RootElement.FlipText = ((bool)(resources.GetObject("mTxtServerIPorName.RootElement.FlipText")));
            this.mTxtServerIPorName.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtServerIPorName.RootElement.Margin")));
            this.mTxtServerIPorName.RootElement.MinSize = new System.Drawing.Size(145, 0);
            this.mTxtServerIPorName.RootElement.Text = resources.GetString("mTxtServerIPorName.RootElement.Text");
            this.mTxtServerIPorName.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtServerIPorName.RootElement.TextOrientation")));
            this.mTxtServerIPorName.WordWrap = false;
            // 
            // mBtnHelp
            // 
            resources.ApplyResources(this.mBtnHelp, "mBtnHelp");
            this.mBtnHelp.Name = "mBtnHelp";
            this.mBtnHelp.TextWrap = false;
            this.mBtnHelp.Click += new System.EventHandler(this.mBtnHelp_Click);
            // 
            // mServerErrorProvider
            // 
            this.mServerErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.mServerErrorProvider, "mServerErrorProvider");
            // 
            // mServerInSightGrid
            // 
            this.mServerInSightGrid.AllowCellContextMenu = false;
            this.mServerInSightGrid.AllowColumnHeaderContextMenu = false;
            // 
            // mTxtCleanerServerId
            // 
            resources.ApplyResources(this.mTxtCleanerServerId, "mTxtCleanerServerId");
            this.mTxtCleanerServerId.MaxLength = 128;
            this.mTxtCleanerServerId.Name = "mTxtCleanerServerId";
            this.mTxtCleanerServerId.RootElement.AccessibleDescription = resources.GetString("mTxtCleanerServerId.RootElement.AccessibleDescription");
            this.mTxtCleanerServerId.RootElement.AccessibleName = resources.GetString("mTxtCleanerServerId.RootElement.AccessibleName");
            this.mTxtCleanerServerId.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtCleanerServerId.RootElement.Alignment")));
            this.mTxtCleanerServerId.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtCleanerServerId.RootElement.AngleTransform")));
            this.mTxtCleanerServerId.RootElement.FlipText = ((bool)(resources.GetObject("mTxtCleanerServerId.RootElement.FlipText")));
            this.mTxtCleanerServerId.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtCleanerServerId.RootElement.Margin")));
            this.mTxtCleanerServerId.RootElement.MinSize = new System.Drawing.Size(145, 0);
            this.mTxtCleanerServerId.RootElement.Text = resources.GetString("mTxtCleanerServerId.RootElement.Text");
            this.mTxtCleanerServerId.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtCleanerServerId.RootElement.TextOrientation")));
            this.mTxtCleanerServerId.WordWrap = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPanelMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureTrustedCertificateDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.mPanelMain.ResumeLayout(false);
            this.mPanelMain.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.mPanelServer.ResumeLayout(false);
            this.mPanelServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDeviceGrid.MasterTemplate)).EndInit();
            this.mTableFenvavelCredentials.ResumeLayout(false);
            this.mTableFenvavelCredentials.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtServerPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtServerIPorName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mServerInSightGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtCleanerServerId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
