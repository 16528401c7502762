/*
 * Provides a settings panel for writing images and files over FTP: two connections, each with
 * host, user name, password and connection type, plus two grids of write-function snippets for
 * images and for files. When an EasyBuilderSystem is assigned, the control subscribes to its job,
 * InSight and results events. A job change reloads the text boxes and maps each stored
 * connection-type enum to a row of a combo box whose rows depend on which types the device
 * supports. User edits go straight back into WriteFtpSettings and mark the control dirty. The
 * mUpdatingControls flag is raised around every programmatic update so the change handlers do not
 * write loaded values back. Two nested managers give each grid its snippet type and base name.
 */
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.UserAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Besides the UI, it implements the permission-update and layout-constraint interfaces the
    /// host uses to gate editing and size buttons.
    /// </summary>
    public class SetUpWriteImageFtpControl : UserControl, IFenvavelPermissionBasedUsingEasyBuilder, IHaveLayoutConstraints
    {
        /// <summary>
        /// Cached copies of each grid's Dirty flag, refreshed only when that grid raises
        /// DirtyChanged.
        /// </summary>
        bool mImageGridDirty;
        bool mFileGridDirty;
        /// <summary>
        /// Dirty state of this control's own FTP fields, separate from the two grids.
        /// </summary>
        bool mDirty;
        /// <summary>
        /// Guards Dispose so the cleanup runs once even if Dispose and the finalizer both reach it.
        /// </summary>
        bool mDisposed;

        EasyBuilderSystem mEasyBuilderSystem;

        /// <summary>
        /// While true, UpdateControls keeps every FTP setting input disabled regardless of the
        /// enabled argument.
        /// </summary>
        bool mOnline = false;

        /// <summary>
        /// Last network error text shown in the label; UpdateFtpState rewrites the label only when
        /// the reported text differs from this.
        /// </summary>
        string mLastNetworkError = string.Empty;

        /// <summary>
        /// While true, the text and combo handlers return at once, so values filled in by code are
        /// not copied back into WriteFtpSettings or counted as user edits.
        /// </summary>
        bool mUpdatingControls;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.Button mBtnEditFTPSettings;
        private Cognex.InSight.Controls.UI.Label mLblLastNetworkError;
        private Cognex.InSight.Controls.UI.Label mLblConnectionType1;
        private Cognex.InSight.Controls.UI.TextBox mTxtUserName1;
        private Cognex.InSight.Controls.UI.DropDownList mCboConnectionType1;
        private Cognex.InSight.Controls.UI.TextBox mTxtHostName1;
        private Cognex.InSight.Controls.UI.Label mLblUserName1;
        private Cognex.InSight.Controls.UI.Label mLblHost1;
        private Cognex.InSight.Controls.UI.Label mLblPassword1;
        private Cognex.InSight.Controls.UI.TextBox mTxtPassword1;
        private Cognex.InSight.Controls.UI.Label mLblConnectionType2;
        private Cognex.InSight.Controls.UI.TextBox mTxtUserName2;
        private Cognex.InSight.Controls.UI.DropDownList mCboConnectionType2;
        private Cognex.InSight.Controls.UI.TextBox mTxtHostName2;
        private Cognex.InSight.Controls.UI.Label mLblUserName2;
        private Cognex.InSight.Controls.UI.Label mLblHostName2;
        private Cognex.InSight.Controls.UI.Label mLblPassword2;
        private Cognex.InSight.Controls.UI.TextBox mTxtPassword2;
        private Cognex.InSight.Controls.UI.TabControl mTabControl;
        private Telerik.WinControls.UI.RadPageViewPage mTabImagePanel;
        private Telerik.WinControls.UI.RadPageViewPage mTabSettingsPanel;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel2;
        private Cognex.InSight.Controls.UI.GroupBox mGroupBox1;
        private Cognex.InSight.Controls.UI.GroupBox mGroupBox2;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel4;
        private Telerik.WinControls.UI.RadScrollablePanel mScrollablePanel2;
        private Telerik.WinControls.UI.RadScrollablePanel mScrollablePanel3;
        private WriteFunctionGridControl ctlWriteImageGrid;
        private Telerik.WinControls.UI.RadPageViewPage mTabFilePanel;
        private WriteFunctionGridControl ctlWriteFileGrid;

        public SetUpWriteImageFtpControl()
        {
            // Raised before InitializeComponent so that events fired while the combo rows are
            // added are ignored.
            mUpdatingControls = true;
            InitializeComponent();

            // Each grid gets its own manager, which decides the snippet type the grid lists and
            // inserts.
            ctlWriteImageGrid.SetManager(new WriteImageFtpManager(this));
            ctlWriteImageGrid.DirtyChanged += ctlWriteImageGrid_DirtyChanged;

            ctlWriteFileGrid.SetManager(new WriteFtpManager(this));
            ctlWriteFileGrid.DirtyChanged += ctlWriteFileGrid_DirtyChanged;

            // Rows are added in enum order so that, with all three present, a FtpConnectionTypes
            // value cast to int is its row index.
            mCboConnectionType1.Items.Add(Resources.EZBuilderView.StandardFTP);
            mCboConnectionType1.Items.Add(Resources.EZBuilderView.SecureFTP);
            mCboConnectionType1.Items.Add(Resources.EZBuilderView.MelvirixGOT);
            mCboConnectionType1.SelectedIndexChanged += cbConnectionType1_SelectedIndexChanged;

            mCboConnectionType2.Items.Add(Resources.EZBuilderView.StandardFTP);
            mCboConnectionType2.Items.Add(Resources.EZBuilderView.SecureFTP);
            mCboConnectionType2.Items.Add(Resources.EZBuilderView.MelvirixGOT);
            mCboConnectionType2.SelectedIndexChanged += cbConnectionType2_SelectedIndexChanged;

            UpdateLastNetworkError();

            // Cleared here rather than in a finally block; UpdateControls below raises and clears
            // the flag itself.
            mUpdatingControls = false;

            // Starts with every input disabled; SetOnlineFlag or a visibility change calls
            // UpdateControls(true) to enable them.
            UpdateControls(false);

            mBtnEditFTPSettings.AutoSize = true;
        }

        /// <summary>
        /// Reads true if this control or either grid is dirty, but the setter changes only this
        /// control's own flag. For example, with the image grid dirty, setting Dirty = false still
        /// leaves Dirty reading true.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return mDirty || mImageGridDirty || mFileGridDirty;
            }
            set
            {
                if (mDirty != value)
                {
                    mDirty = value;
                    // DirtyChanged is raised only on the change to dirty; going back to clean
                    // raises nothing.
                    if (mDirty)
                        OnDirtyChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The old system's handlers are removed before the new one is stored, so reassigning the
        /// same instance does not add a second subscription. The grids always receive the same
        /// system as this control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged -= HandleJobChanged;
                    mEasyBuilderSystem.EasyBuilderJobChanged -= HandleJobChanged;
                    mEasyBuilderSystem.ResultsChanged -= HandleResultsChanged;
                    // Passing null as the new system detaches the permission updates that were
                    // registered for the old one.
                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, null);
                }
                mEasyBuilderSystem = value;
                ctlWriteImageGrid.EZSystem = mEasyBuilderSystem;
                ctlWriteFileGrid.EZSystem = mEasyBuilderSystem;
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightChanged += HandleJobChanged;
                    mEasyBuilderSystem.EasyBuilderJobChanged += HandleJobChanged;
                    mEasyBuilderSystem.ResultsChanged += HandleResultsChanged;
                    // Registers permission refreshes for the new system; InSight changes then
                    // reach UpdatePermissionsOnInsightChange.
                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, value);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing)
                {
                    // Assigning null runs the setter's unsubscribe path, so the system's events no
                    // longer hold a reference to this control.
                    EZSystem = null;
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                mDisposed = true;
                // Once cleanup has run the finalizer is no longer needed.
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The finalizer passes false, so the event unhooking and component disposal are skipped on
        /// that path.
        /// </summary>
        ~SetUpWriteImageFtpControl()
        {
            Dispose(false);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The parameterless overload passes true, so becoming visible enables the grids and,
            // unless online, the FTP fields.
            UpdateControls();
        }

        public event EventHandler DirtyChanged;

        private void OnDirtyChanged(EventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list.
            var eventHandler = DirtyChanged;

            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// Does nothing but clear Dirty when no system or no InSight is attached. Otherwise it
        /// fills every field from WriteFtpSettings while the update flag suppresses the change
        /// handlers. The flag is cleared in finally even if a step throws, and HandleJobChanged
        /// logs such exceptions.
        /// </summary>
        public void LoadFtpSettings()
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
            {
                mUpdatingControls = true;
                try
                {

                // The optional connection types are removed before any index is selected, because
                // the row indexes chosen below depend on which rows are still present. Removal is
                // by display text and is skipped when the item is already gone; the full lists are
                // restored first, so reloading for another job starts from every row.
                if (mEasyBuilderSystem.WriteFtpSettings != null)
                {
                    ResetConnectionTypeList(mCboConnectionType1);
                    ResetConnectionTypeList(mCboConnectionType2);
                }
                if (mEasyBuilderSystem.WriteFtpSettings != null && !mEasyBuilderSystem.WriteFtpSettings.SupportsSecureFtp)
                {
                    SafeRemoveItemFromConnectionTypeLists(Resources.EZBuilderView.SecureFTP);
                }
                if (mEasyBuilderSystem.WriteFtpSettings != null && !mEasyBuilderSystem.WriteFtpSettings.SupportsMelvirixGOT)
                {
                    SafeRemoveItemFromConnectionTypeLists(Resources.EZBuilderView.MelvirixGOT);
                }

                if (mEasyBuilderSystem.WriteFtpSettings != null)
                {
                    mTxtHostName1.Text = mEasyBuilderSystem.WriteFtpSettings.HostName1;
                    mTxtUserName1.Text = mEasyBuilderSystem.WriteFtpSettings.UserName1;
                    mTxtPassword1.Text = mEasyBuilderSystem.WriteFtpSettings.Password1;
                    mTxtHostName2.Text = mEasyBuilderSystem.WriteFtpSettings.HostName2;
                    mTxtUserName2.Text = mEasyBuilderSystem.WriteFtpSettings.UserName2;
                    mTxtPassword2.Text = mEasyBuilderSystem.WriteFtpSettings.Password2;

                    // The branch chosen depends on which optional rows were removed above, so the
                    // enum-to-row mapping differs per branch.
                    if (mEasyBuilderSystem.WriteFtpSettings.SupportsSecureFtp)
                    {
                        if (mEasyBuilderSystem.WriteFtpSettings.SupportsMelvirixGOT)
                        {
                            // FtpConnectionTypes enum values happen to match the corresponding rows in the combo boxes.

                            mCboConnectionType1.SelectedIndex = (int)(mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index);
                            mCboConnectionType2.SelectedIndex = (int)(mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index);
                        }
                        else
                        {
                            // Without Melvirix GOT support the list holds Standard FTP and
                            // Secure FTP only, so a stored Melvirix GOT type is shown on row 1,
                            // the last remaining row, and the other values keep their enum value
                            // as the row index.
                            if (mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index == FtpConnectionTypes.MelvirixGOT)
                            {
                                mCboConnectionType1.SelectedIndex = 1;
                            }
                            else
                            {
                                mCboConnectionType1.SelectedIndex = (int)(mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index);
                            }
                            if (mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index == FtpConnectionTypes.MelvirixGOT)
                            {
                                mCboConnectionType2.SelectedIndex = 1;
                            }
                            else
                            {
                                mCboConnectionType2.SelectedIndex = (int)(mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index);
                            }
                        }

                    }
                    else if (mEasyBuilderSystem.WriteFtpSettings.SupportsMelvirixGOT)
                    {
                        // Here Secure FTP has been removed, so the list is Standard FTP at row 0
                        // and Melvirix GOT at row 1; every value other than Melvirix GOT is
                        // shown as row 0.
                        if (mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index == FtpConnectionTypes.MelvirixGOT)
                        {
                            mCboConnectionType1.SelectedIndex = 1;
                        }
                        else
                        {
                            mCboConnectionType1.SelectedIndex = 0;
                        }

                        if (mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index == FtpConnectionTypes.MelvirixGOT)
                        {
                            mCboConnectionType2.SelectedIndex = 1;
                        }
                        else
                        {
                            mCboConnectionType2.SelectedIndex = 0;
                        }

                    }
                    else
                    {
                        // Neither optional type is supported, so only Standard FTP remains and row
                        // 0 is the sole choice.
                        mCboConnectionType1.SelectedIndex = 0;
                        mCboConnectionType2.SelectedIndex = 0;
                    }
                }
                }
                finally
                {
                    mUpdatingControls = false;
                }
            }
            // Runs on both paths, including when no system was attached. It clears only this
            // control's flag; the grid flags keep their values.
            Dirty = false;
        }

        /// <summary>
        /// Reloads both grids under the update flag. A failure in either load is logged and not
        /// rethrown, and if the image grid throws, the file grid is not loaded.
        /// </summary>
        public void LoadWriteFtpGrids()
        {
            try
            {
                mUpdatingControls = true;
                ctlWriteImageGrid.LoadGrid();
                ctlWriteFileGrid.LoadGrid();

            }
            catch (Exception e)
            {
                SolmetorTrace.LogCritical(e, "LoadWriteFtpGrids");
            }
            finally
            {
                mUpdatingControls = false;
            }
            Dirty = false;
        }

        /// <summary>
        /// Clearing first means reloading for another job starts from all three rows, even if a
        /// previous load removed some.
        /// </summary>
        private void ResetConnectionTypeList(DropDownList list)
        {
            list.Items.Clear();
            list.Items.Add(Resources.EZBuilderView.StandardFTP);
            list.Items.Add(Resources.EZBuilderView.SecureFTP);
            list.Items.Add(Resources.EZBuilderView.MelvirixGOT);
        }

        private void SafeRemoveItemFromConnectionTypeLists(string itemText)
        {
            SafeRemoveItemFromList(mCboConnectionType1, itemText);
            SafeRemoveItemFromList(mCboConnectionType2, itemText);
        }

        /// <summary>
        /// Matches the row's display text with an exact string comparison and removes only the
        /// first match; when no row matches, the list is left unchanged.
        /// </summary>
        private void SafeRemoveItemFromList(DropDownList list, string itemText)
        {
            var itemToRemove = list.Items.FirstOrDefault(item => item.Text.Equals(itemText));

            if (itemToRemove != null)
            {
                list.Items.Remove(itemToRemove);
            }
        }

        /// <summary>
        /// Stores the flag before UpdateControls so the new state decides whether the FTP fields
        /// are enabled, then forwards it to both grids.
        /// </summary>
        public void SetOnlineFlag(bool online)
        {
            mOnline = online;
            UpdateControls();

            ctlWriteImageGrid.SetOnlineFlag(online);
            ctlWriteFileGrid.SetOnlineFlag(online);
        }

        private void UpdateControls()
        {
            UpdateControls(true);
        }

        /// <summary>
        /// Grids receive enabled as given, while the FTP fields also need the control to be
        /// offline. For example, enabled true and online true leaves the grids enabled but host,
        /// user, password, type and the edit button disabled. Exceptions are logged and the update
        /// flag is always cleared.
        /// </summary>
        private void UpdateControls(bool enabled)
        {
            mUpdatingControls = true;
            try
            {
                ctlWriteImageGrid.UpdateControls(enabled);
                ctlWriteFileGrid.UpdateControls(enabled);

                var ftpSettingEnabled = enabled && !mOnline;

                mTxtHostName1.Enabled = ftpSettingEnabled;
                mTxtHostName2.Enabled = ftpSettingEnabled;

                mTxtUserName1.Enabled = ftpSettingEnabled;
                mTxtUserName2.Enabled = ftpSettingEnabled;

                mTxtPassword1.Enabled = ftpSettingEnabled;
                mTxtPassword2.Enabled = ftpSettingEnabled;

                mCboConnectionType1.Enabled = ftpSettingEnabled;
                mCboConnectionType2.Enabled = ftpSettingEnabled;

                mBtnEditFTPSettings.Enabled = ftpSettingEnabled;
            }
            catch (Exception e)
            {
                SolmetorTrace.LogCritical(e, "UpdateControls");
            }
            finally
            {
                mUpdatingControls = false;
            }
        }

        /// <summary>
        /// Skipped while live acquisition runs or when no settings exist. Otherwise it copies a
        /// changed NetworkError into mLastNetworkError and refreshes the label; errors are logged.
        /// </summary>
        private void UpdateFtpState()
        {
            try
            {
                if (mEasyBuilderSystem != null && mEasyBuilderSystem.WriteFtpSettings != null && !mEasyBuilderSystem.InSightLiveAcquisition && mEasyBuilderSystem.WriteFtpSettings.NetworkError != mLastNetworkError)
                {
                    mLastNetworkError = mEasyBuilderSystem.WriteFtpSettings.NetworkError;
                    UpdateLastNetworkError();
                }
            }
            catch (Exception e)
            {
                SolmetorTrace.LogCritical(e, "UpdateFtpState");
            }
        }

        private void UpdateLastNetworkError()
        {
            // The label text comes from a resource format string with the error text as its
            // argument.
            mLblLastNetworkError.Text = string.Format(Resources.EZBuilderView.LastNetworkError, mLastNetworkError);
        }

        /// <summary>
        /// Caches the grid's flag and forwards DirtyChanged only when the grid became dirty, which
        /// matches the Dirty setter's rule.
        /// </summary>
        void ctlWriteImageGrid_DirtyChanged(object sender, EventArgs e)
        {
            mImageGridDirty = ctlWriteImageGrid.Dirty;

            if (mImageGridDirty)
                OnDirtyChanged(e);
        }

        void ctlWriteFileGrid_DirtyChanged(object sender, EventArgs e)
        {
            mFileGridDirty = ctlWriteFileGrid.Dirty;

            if (mFileGridDirty)
                OnDirtyChanged(e);
        }

        /// <summary>
        /// Runs only for user choices, since loading raises the update flag. With Secure FTP
        /// supported the row index is cast directly to the enum; for example, row 2 stores the enum
        /// value 2. Both grids are updated for connection 1 after the new type is stored, then the
        /// control is marked dirty. Any exception is logged.
        /// </summary>
        void cbConnectionType1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
                return;

            try
            {
                // With no settings object there is nothing to store the connection type in.
                if (mEasyBuilderSystem.WriteFtpSettings == null) return;
                var supportsSecure = mEasyBuilderSystem.WriteFtpSettings.SupportsSecureFtp;
                if (supportsSecure)
                {
                    mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index = (FtpConnectionTypes)mCboConnectionType1.SelectedIndex;
                }
                else
                {
                    // The list has lost the Secure FTP row, so row 1 means Melvirix GOT and row
                    // 0 means Standard FTP; casting the row index directly would store the wrong
                    // enum value.
                    mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index = mCboConnectionType1.SelectedIndex == 1 ? FtpConnectionTypes.MelvirixGOT : FtpConnectionTypes.StandardFTP;
                }
                // The argument 1 names the connection whose type just changed; the handler for the
                // second combo box passes 2.
                ctlWriteImageGrid.UpdateWriteFunctions(1);
                ctlWriteFileGrid.UpdateWriteFunctions(1);

                Dirty = true;
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "cbConnectionType1_SelectedIndexChanged");
            }
        }

        /// <summary>
        /// Same steps as the first connection's handler, applied to ConnectionType2Index, with 2
        /// passed to the grids.
        /// </summary>
        void cbConnectionType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
                return;

            try
            {
                if (mEasyBuilderSystem.WriteFtpSettings == null) return;
                var supportsSecure = mEasyBuilderSystem.WriteFtpSettings.SupportsSecureFtp;
                if (supportsSecure)
                {
                    mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index = (FtpConnectionTypes)mCboConnectionType2.SelectedIndex;
                }
                else
                {
                    mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index = mCboConnectionType2.SelectedIndex == 1 ? FtpConnectionTypes.MelvirixGOT : FtpConnectionTypes.StandardFTP;
                }
                ctlWriteImageGrid.UpdateWriteFunctions(2);
                ctlWriteFileGrid.UpdateWriteFunctions(2);

                Dirty = true;
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "cbConnectionType2_SelectedIndexChanged");
            }
        }

        /// <summary>
        /// Copies the text into HostName1 on every change and marks the control dirty. A failure,
        /// for example with no settings object, is logged and the edit is not recorded. The five
        /// text handlers below follow the same pattern for their own field.
        /// </summary>
        private void txtHostName1_TextChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
                return;

            try
            {
                mEasyBuilderSystem.WriteFtpSettings.HostName1 = mTxtHostName1.Text;

                Dirty = true;
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "txtHostName1_TextChanged");
            }

        }

        private void txtHostName2_TextChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
                return;

            try
            {
                mEasyBuilderSystem.WriteFtpSettings.HostName2 = mTxtHostName2.Text;

                Dirty = true;
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "txtHostName2_TextChanged");
            }
        }

        private void txtUserName1_TextChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
                return;

            try
            {
                mEasyBuilderSystem.WriteFtpSettings.UserName1 = mTxtUserName1.Text;

                Dirty = true;
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "txtUserName1_TextChanged");
            }
        }

        private void txtUserName2_TextChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
                return;

            try
            {
                mEasyBuilderSystem.WriteFtpSettings.UserName2 = mTxtUserName2.Text;

                Dirty = true;
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "txtUserName2_TextChanged");
            }
        }

        private void txtPassword1_TextChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
                return;

            try
            {
                mEasyBuilderSystem.WriteFtpSettings.Password1 = mTxtPassword1.Text;


                Dirty = true;
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "txtPassword1_TextChanged");
            }
        }

        private void txtPassword2_TextChanged(object sender, EventArgs e)
        {
            if (mUpdatingControls)
                return;

            try
            {
                mEasyBuilderSystem.WriteFtpSettings.Password2 = mTxtPassword2.Text;

                Dirty = true;
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "txtPassword2_TextChanged");
            }
        }

        /// <summary>
        /// Runs the edit command only when the whole chain up to EditFtpSettings exists and the
        /// command is not suppressed. Dirty is then set whatever the command changed; if the chain
        /// is incomplete, nothing happens.
        /// </summary>
        private void btnEditFTPSettings_Click(object sender, EventArgs e)
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null && mEasyBuilderSystem.Display.Edit != null && !mEasyBuilderSystem.Display.Edit.EditFtpSettings.Suppressed)
            {
                mEasyBuilderSystem.Display.Edit.EditFtpSettings.Execute();
                Dirty = true;
            }
        }

        /// <summary>
        /// Each results update is a chance to show a newer network error.
        /// </summary>
        void HandleResultsChanged(object sender, EventArgs e)
        {
            UpdateFtpState();
        }

        /// <summary>
        /// Both InSight and job changes route here, so a new device or a new job reloads all FTP
        /// fields; failures are logged instead of escaping the event.
        /// </summary>
        void HandleJobChanged(object sender, EventArgs e)
        {
            try
            {
                LoadFtpSettings();
            }
            catch (Exception ex)
            {
                SolmetorTrace.LogCritical(ex, "HandleJobChanged");
            }
        }

        /// <summary>
        /// Modify permission for the edit-job right enables the settings tab and allows editing in
        /// both grids; without it, the tab is disabled and the grids are read-only. Calls after
        /// disposal are ignored.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            if (!IsDisposed)
            {
                var modifyJobPermission = inSightUser.HasModifyPermission("IS.EDITJOB");
                this.mTabSettingsPanel.Enabled = modifyJobPermission;
                ctlWriteImageGrid.SetAllowEdit(modifyJobPermission);
                ctlWriteFileGrid.SetAllowEdit(modifyJobPermission);
            }
        }

        /// <summary>
        /// The sender is cast with as, so a sender of any other type reaches the update as null.
        /// </summary>
        void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
        {
            (this as IFenvavelPermissionBasedUsingEasyBuilder).UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Asks the host layout to let buttons size themselves, in line with the edit button's
            // AutoSize set in the constructor.
            const bool ButtonsShouldAutosize = true;
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = ButtonsShouldAutosize
            };
        }

        /// <summary>
        /// Designer layout: three tabs hold the image grid, the file grid and the settings page,
        /// and each connection has a four-row table of label and input. User names are limited to
        /// 60 characters, passwords to 20 and shown masked, and host names to 63. The text boxes'
        /// TextChanged handlers and the button's Click handler are wired here, not in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUpWriteImageFtpControl));
            this.mScrollablePanel2 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.mTableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.mCboConnectionType1 = new Cognex.InSight.Controls.UI.DropDownList();
            this.mTxtUserName1 = new Cognex.InSight.Controls.UI.TextBox();
            this.mTxtPassword1 = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblConnectionType1 = new Cognex.InSight.Controls.UI.Label();
            this.mLblHost1 = new Cognex.InSight.Controls.UI.Label();
            this.mTxtHostName1 = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblUserName1 = new Cognex.InSight.Controls.UI.Label();
            this.mLblPassword1 = new Cognex.InSight.Controls.UI.Label();
            this.mScrollablePanel3 = new Telerik.WinControls.UI.RadScrollablePanel();
            this.mTableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.mCboConnectionType2 = new Cognex.InSight.Controls.UI.DropDownList();
            this.mTxtUserName2 = new Cognex.InSight.Controls.UI.TextBox();
            this.mTxtPassword2 = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblConnectionType2 = new Cognex.InSight.Controls.UI.Label();
            this.mLblHostName2 = new Cognex.InSight.Controls.UI.Label();
            this.mTxtHostName2 = new Cognex.InSight.Controls.UI.TextBox();
            this.mLblUserName2 = new Cognex.InSight.Controls.UI.Label();
            this.mLblPassword2 = new Cognex.InSight.Controls.UI.Label();
            this.mTabControl = new Cognex.InSight.Controls.UI.TabControl();
            this.mTabImagePanel = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlWriteImageGrid = new WriteFunctionGridControl();
            this.mTabSettingsPanel = new Telerik.WinControls.UI.RadPageViewPage();
            this.mTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.mLblLastNetworkError = new Cognex.InSight.Controls.UI.Label();
            this.mGroupBox1 = new Cognex.InSight.Controls.UI.GroupBox();
            this.mGroupBox2 = new Cognex.InSight.Controls.UI.GroupBox();
            this.mBtnEditFTPSettings = new Cognex.InSight.Controls.UI.Button();
            this.mTabFilePanel = new Telerik.WinControls.UI.RadPageViewPage();
            this.ctlWriteFileGrid = new WriteFunctionGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel2)).BeginInit();
            this.mScrollablePanel2.PanelContainer.SuspendLayout();
            this.mScrollablePanel2.SuspendLayout();
            this.mTableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCboConnectionType1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtUserName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtPassword1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblConnectionType1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblHost1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHostName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblUserName1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblPassword1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel3)).BeginInit();
            this.mScrollablePanel3.PanelContainer.SuspendLayout();
            this.mScrollablePanel3.SuspendLayout();
            this.mTableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCboConnectionType2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtUserName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtPassword2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblConnectionType2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblHostName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHostName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblUserName2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblPassword2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTabControl)).BeginInit();
            this.mTabControl.SuspendLayout();
            this.mTabImagePanel.SuspendLayout();
            this.mTabSettingsPanel.SuspendLayout();
            this.mTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLblLastNetworkError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupBox1)).BeginInit();
            this.mGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupBox2)).BeginInit();
            this.mGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mBtnEditFTPSettings)).BeginInit();
            this.mTabFilePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mScrollablePanel2
            // 
            resources.ApplyResources(this.mScrollablePanel2, "mScrollablePanel2");
            this.mScrollablePanel2.Name = "mScrollablePanel2";
            // 
            // mScrollablePanel2.PanelContainer
            // 
            this.mScrollablePanel2.PanelContainer.Controls.Add(this.mTableLayoutPanel3);
            resources.ApplyResources(this.mScrollablePanel2.PanelContainer, "mScrollablePanel2.PanelContainer");
            this.mScrollablePanel2.RootElement.AccessibleDescription = resources.GetString("mScrollablePanel2.RootElement.AccessibleDescription");
            this.mScrollablePanel2.RootElement.AccessibleName = resources.GetString("mScrollablePanel2.RootElement.AccessibleName");
            this.mScrollablePanel2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mScrollablePanel2.RootElement.Alignment")));
            this.mScrollablePanel2.RootElement.AngleTransform = ((float)(resources.GetObject("mScrollablePanel2.RootElement.AngleTransform")));
            this.mScrollablePanel2.RootElement.FlipText = ((bool)(resources.GetObject("mScrollablePanel2.RootElement.FlipText")));
            this.mScrollablePanel2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mScrollablePanel2.RootElement.Margin")));
            this.mScrollablePanel2.RootElement.Text = resources.GetString("mScrollablePanel2.RootElement.Text");
            this.mScrollablePanel2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mScrollablePanel2.RootElement.TextOrientation")));
            this.mScrollablePanel2.TabStop = false;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.mScrollablePanel2.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mTableLayoutPanel3
            // 
            resources.ApplyResources(this.mTableLayoutPanel3, "mTableLayoutPanel3");
            this.mTableLayoutPanel3.Controls.Add(this.mCboConnectionType1, 2, 3);
            this.mTableLayoutPanel3.Controls.Add(this.mTxtUserName1, 2, 1);
            this.mTableLayoutPanel3.Controls.Add(this.mTxtPassword1, 2, 2);
            this.mTableLayoutPanel3.Controls.Add(this.mLblConnectionType1, 0, 3);
            this.mTableLayoutPanel3.Controls.Add(this.mLblHost1, 0, 0);
            this.mTableLayoutPanel3.Controls.Add(this.mTxtHostName1, 2, 0);
            this.mTableLayoutPanel3.Controls.Add(this.mLblUserName1, 0, 1);
            this.mTableLayoutPanel3.Controls.Add(this.mLblPassword1, 0, 2);
            this.mTableLayoutPanel3.Name = "mTableLayoutPanel3";
            // 
            // mCboConnectionType1
            // 
            resources.ApplyResources(this.mCboConnectionType1, "mCboConnectionType1");
            this.mCboConnectionType1.AutoCompleteDisplayMember = "Text";
            this.mCboConnectionType1.DisplayMember = "Text";
            this.mCboConnectionType1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.mCboConnectionType1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mCboConnectionType1.Name = "mCboConnectionType1";
            this.mCboConnectionType1.RootElement.AccessibleDescription = resources.GetString("mCboConnectionType1.RootElement.AccessibleDescription");
            this.mCboConnectionType1.RootElement.AccessibleName = resources.GetString("mCboConnectionType1.RootElement.AccessibleName");
            this.mCboConnectionType1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mCboConnectionType1.RootElement.Alignment")));
            this.mCboConnectionType1.RootElement.AngleTransform = ((float)(resources.GetObject("mCboConnectionType1.RootElement.AngleTransform")));
            this.mCboConnectionType1.RootElement.FlipText = ((bool)(resources.GetObject("mCboConnectionType1.RootElement.FlipText")));
            this.mCboConnectionType1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mCboConnectionType1.RootElement.Margin")));
            this.mCboConnectionType1.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.mCboConnectionType1.RootElement.Text = resources.GetString("mCboConnectionType1.RootElement.Text");
            this.mCboConnectionType1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mCboConnectionType1.RootElement.TextOrientation")));
            this.mCboConnectionType1.SelectedTextValue = null;
            this.mCboConnectionType1.SuspendSelectionEvents = false;
            // 
            // mTxtUserName1
            // 
            resources.ApplyResources(this.mTxtUserName1, "mTxtUserName1");
            this.mTxtUserName1.MaxLength = 60;
            this.mTxtUserName1.Name = "mTxtUserName1";
            this.mTxtUserName1.RootElement.AccessibleDescription = resources.GetString("mTxtUserName1.RootElement.AccessibleDescription");
            this.mTxtUserName1.RootElement.AccessibleName = resources.GetString("mTxtUserName1.RootElement.AccessibleName");
            this.mTxtUserName1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtUserName1.RootElement.Alignment")));
            this.mTxtUserName1.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtUserName1.RootElement.AngleTransform")));
            this.mTxtUserName1.RootElement.FlipText = ((bool)(resources.GetObject("mTxtUserName1.RootElement.FlipText")));
            this.mTxtUserName1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtUserName1.RootElement.Margin")));
            this.mTxtUserName1.RootElement.Text = resources.GetString("mTxtUserName1.RootElement.Text");
            this.mTxtUserName1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtUserName1.RootElement.TextOrientation")));
            this.mTxtUserName1.TextChanged += new System.EventHandler(this.txtUserName1_TextChanged);
            // 
            // mTxtPassword1
            // 
            resources.ApplyResources(this.mTxtPassword1, "mTxtPassword1");
            this.mTxtPassword1.MaxLength = 20;
            this.mTxtPassword1.Name = "mTxtPassword1";
            this.mTxtPassword1.PasswordChar = '*';
            this.mTxtPassword1.RootElement.AccessibleDescription = resources.GetString("mTxtPassword1.RootElement.AccessibleDescription");
            this.mTxtPassword1.RootElement.AccessibleName = resources.GetString("mTxtPassword1.RootElement.AccessibleName");
            this.mTxtPassword1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtPassword1.RootElement.Alignment")));
            this.mTxtPassword1.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtPassword1.RootElement.AngleTransform")));
            this.mTxtPassword1.RootElement.FlipText = ((bool)(resources.GetObject("mTxtPassword1.RootElement.FlipText")));
            this.mTxtPassword1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtPassword1.RootElement.Margin")));
            this.mTxtPassword1.RootElement.Text = resources.GetString("mTxtPassword1.RootElement.Text");
            this.mTxtPassword1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtPassword1.RootElement.TextOrientation")));
            this.mTxtPassword1.TextChanged += new System.EventHandler(this.txtPassword1_TextChanged);
            // 
            // mLblConnectionType1
            // 
            resources.ApplyResources(this.mLblConnectionType1, "mLblConnectionType1");
            this.mLblConnectionType1.BackColor = System.Drawing.Color.Transparent;
            this.mLblConnectionType1.Name = "mLblConnectionType1";
            this.mLblConnectionType1.RootElement.AccessibleDescription = resources.GetString("mLblConnectionType1.RootElement.AccessibleDescription");
            this.mLblConnectionType1.RootElement.AccessibleName = resources.GetString("mLblConnectionType1.RootElement.AccessibleName");
            this.mLblConnectionType1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblConnectionType1.RootElement.Alignment")));
            this.mLblConnectionType1.RootElement.AngleTransform = ((float)(resources.GetObject("mLblConnectionType1.RootElement.AngleTransform")));
            this.mLblConnectionType1.RootElement.FlipText = ((bool)(resources.GetObject("mLblConnectionType1.RootElement.FlipText")));
            this.mLblConnectionType1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblConnectionType1.RootElement.Margin")));
            this.mLblConnectionType1.RootElement.Text = resources.GetString("mLblConnectionType1.RootElement.Text");
            this.mLblConnectionType1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblConnectionType1.RootElement.TextOrientation")));
            // 
            // mLblHost1
            // 
            resources.ApplyResources(this.mLblHost1, "mLblHost1");
            this.mLblHost1.BackColor = System.Drawing.Color.Transparent;
            this.mLblHost1.Name = "mLblHost1";
            this.mLblHost1.RootElement.AccessibleDescription = resources.GetString("mLblHost1.RootElement.AccessibleDescription");
            this.mLblHost1.RootElement.AccessibleName = resources.GetString("mLblHost1.RootElement.AccessibleName");
            this.mLblHost1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHost1.RootElement.Alignment")));
            this.mLblHost1.RootElement.AngleTransform = ((float)(resources.GetObject("mLblHost1.RootElement.AngleTransform")));
            this.mLblHost1.RootElement.FlipText = ((bool)(resources.GetObject("mLblHost1.RootElement.FlipText")));
            this.mLblHost1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblHost1.RootElement.Margin")));
            this.mLblHost1.RootElement.Text = resources.GetString("mLblHost1.RootElement.Text");
            this.mLblHost1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblHost1.RootElement.TextOrientation")));
            // 
            // mTxtHostName1
            // 
            resources.ApplyResources(this.mTxtHostName1, "mTxtHostName1");
            this.mTxtHostName1.MaxLength = 63;
            this.mTxtHostName1.Name = "mTxtHostName1";
            this.mTxtHostName1.RootElement.AccessibleDescription = resources.GetString("mTxtHostName1.RootElement.AccessibleDescription");
            this.mTxtHostName1.RootElement.AccessibleName = resources.GetString("mTxtHostName1.RootElement.AccessibleName");
            this.mTxtHostName1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtHostName1.RootElement.Alignment")));
            this.mTxtHostName1.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtHostName1.RootElement.AngleTransform")));
            this.mTxtHostName1.RootElement.FlipText = ((bool)(resources.GetObject("mTxtHostName1.RootElement.FlipText")));
            this.mTxtHostName1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtHostName1.RootElement.Margin")));
            this.mTxtHostName1.RootElement.Text = resources.GetString("mTxtHostName1.RootElement.Text");
            this.mTxtHostName1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtHostName1.RootElement.TextOrientation")));
            this.mTxtHostName1.TextChanged += new System.EventHandler(this.txtHostName1_TextChanged);
            // 
            // mLblUserName1
            // 
            resources.ApplyResources(this.mLblUserName1, "mLblUserName1");
            this.mLblUserName1.BackColor = System.Drawing.Color.Transparent;
            this.mLblUserName1.Name = "mLblUserName1";
            this.mLblUserName1.RootElement.AccessibleDescription = resources.GetString("mLblUserName1.RootElement.AccessibleDescription");
            this.mLblUserName1.RootElement.AccessibleName = resources.GetString("mLblUserName1.RootElement.AccessibleName");
            this.mLblUserName1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblUserName1.RootElement.Alignment")));
            this.mLblUserName1.RootElement.AngleTransform = ((float)(resources.GetObject("mLblUserName1.RootElement.AngleTransform")));
            this.mLblUserName1.RootElement.FlipText = ((bool)(resources.GetObject("mLblUserName1.RootElement.FlipText")));
            this.mLblUserName1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblUserName1.RootElement.Margin")));
            this.mLblUserName1.RootElement.Text = resources.GetString("mLblUserName1.RootElement.Text");
            this.mLblUserName1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblUserName1.RootElement.TextOrientation")));
            // 
            // mLblPassword1
            // 
            resources.ApplyResources(this.mLblPassword1, "mLblPassword1");
            this.mLblPassword1.BackColor = System.Drawing.Color.Transparent;
            this.mLblPassword1.Name = "mLblPassword1";
            this.mLblPassword1.RootElement.AccessibleDescription = resources.GetString("mLblPassword1.RootElement.AccessibleDescription");
            this.mLblPassword1.RootElement.AccessibleName = resources.GetString("mLblPassword1.RootElement.AccessibleName");
            this.mLblPassword1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblPassword1.RootElement.Alignment")));
            this.mLblPassword1.RootElement.AngleTransform = ((float)(resources.GetObject("mLblPassword1.RootElement.AngleTransform")));
            this.mLblPassword1.RootElement.FlipText = ((bool)(resources.GetObject("mLblPassword1.RootElement.FlipText")));
            this.mLblPassword1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblPassword1.RootElement.Margin")));
            this.mLblPassword1.RootElement.Text = resources.GetString("mLblPassword1.RootElement.Text");
            this.mLblPassword1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblPassword1.RootElement.TextOrientation")));
            // 
            // mScrollablePanel3
            // 
            resources.ApplyResources(this.mScrollablePanel3, "mScrollablePanel3");
            this.mScrollablePanel3.Name = "mScrollablePanel3";
            // 
            // mScrollablePanel3.PanelContainer
            // 
            this.mScrollablePanel3.PanelContainer.Controls.Add(this.mTableLayoutPanel4);
            resources.ApplyResources(this.mScrollablePanel3.PanelContainer, "mScrollablePanel3.PanelContainer");
            this.mScrollablePanel3.RootElement.AccessibleDescription = resources.GetString("mScrollablePanel3.RootElement.AccessibleDescription");
            this.mScrollablePanel3.RootElement.AccessibleName = resources.GetString("mScrollablePanel3.RootElement.AccessibleName");
            this.mScrollablePanel3.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mScrollablePanel3.RootElement.Alignment")));
            this.mScrollablePanel3.RootElement.AngleTransform = ((float)(resources.GetObject("mScrollablePanel3.RootElement.AngleTransform")));
            this.mScrollablePanel3.RootElement.FlipText = ((bool)(resources.GetObject("mScrollablePanel3.RootElement.FlipText")));
            this.mScrollablePanel3.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mScrollablePanel3.RootElement.Margin")));
            this.mScrollablePanel3.RootElement.Text = resources.GetString("mScrollablePanel3.RootElement.Text");
            this.mScrollablePanel3.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mScrollablePanel3.RootElement.TextOrientation")));
            this.mScrollablePanel3.TabStop = false;
            ((Telerik.WinControls.Primitives.BorderPrimitive)(this.mScrollablePanel3.GetChildAt(0).GetChildAt(1))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // mTableLayoutPanel4
            // 
            resources.ApplyResources(this.mTableLayoutPanel4, "mTableLayoutPanel4");
            this.mTableLayoutPanel4.Controls.Add(this.mCboConnectionType2, 2, 3);
            this.mTableLayoutPanel4.Controls.Add(this.mTxtUserName2, 2, 1);
            this.mTableLayoutPanel4.Controls.Add(this.mTxtPassword2, 2, 2);
            this.mTableLayoutPanel4.Controls.Add(this.mLblConnectionType2, 0, 3);
            this.mTableLayoutPanel4.Controls.Add(this.mLblHostName2, 0, 0);
            this.mTableLayoutPanel4.Controls.Add(this.mTxtHostName2, 2, 0);
            this.mTableLayoutPanel4.Controls.Add(this.mLblUserName2, 0, 1);
            this.mTableLayoutPanel4.Controls.Add(this.mLblPassword2, 0, 2);
            this.mTableLayoutPanel4.Name = "mTableLayoutPanel4";
            // 
            // mCboConnectionType2
            // 
            resources.ApplyResources(this.mCboConnectionType2, "mCboConnectionType2");
            this.mCboConnectionType2.AutoCompleteDisplayMember = "Text";
            this.mCboConnectionType2.DisplayMember = "Text";
            this.mCboConnectionType2.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.mCboConnectionType2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mCboConnectionType2.Name = "mCboConnectionType2";
            this.mCboConnectionType2.RootElement.AccessibleDescription = resources.GetString("mCboConnectionType2.RootElement.AccessibleDescription");
            this.mCboConnectionType2.RootElement.AccessibleName = resources.GetString("mCboConnectionType2.RootElement.AccessibleName");
            this.mCboConnectionType2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mCboConnectionType2.RootElement.Alignment")));
            this.mCboConnectionType2.RootElement.AngleTransform = ((float)(resources.GetObject("mCboConnectionType2.RootElement.AngleTransform")));
            this.mCboConnectionType2.RootElement.FlipText = ((bool)(resources.GetObject("mCboConnectionType2.RootElement.FlipText")));
            this.mCboConnectionType2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mCboConnectionType2.RootElement.Margin")));
            this.mCboConnectionType2.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.mCboConnectionType2.RootElement.Text = resources.GetString("mCboConnectionType2.RootElement.Text");
            this.mCboConnectionType2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mCboConnectionType2.RootElement.TextOrientation")));
            this.mCboConnectionType2.SelectedTextValue = null;
            this.mCboConnectionType2.SuspendSelectionEvents = false;
            // 
            // mTxtUserName2
            // 
            resources.ApplyResources(this.mTxtUserName2, "mTxtUserName2");
            this.mTxtUserName2.MaxLength = 60;
            this.mTxtUserName2.Name = "mTxtUserName2";
            this.mTxtUserName2.RootElement.AccessibleDescription = resources.GetString("mTxtUserName2.RootElement.AccessibleDescription");
            this.mTxtUserName2.RootElement.AccessibleName = resources.GetString("mTxtUserName2.RootElement.AccessibleName");
            this.mTxtUserName2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtUserName2.RootElement.Alignment")));
            this.mTxtUserName2.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtUserName2.RootElement.AngleTransform")));
            this.mTxtUserName2.RootElement.FlipText = ((bool)(resources.GetObject("mTxtUserName2.RootElement.FlipText")));
            this.mTxtUserName2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtUserName2.RootElement.Margin")));
            this.mTxtUserName2.RootElement.Text = resources.GetString("mTxtUserName2.RootElement.Text");
            this.mTxtUserName2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtUserName2.RootElement.TextOrientation")));
            this.mTxtUserName2.TextChanged += new System.EventHandler(this.txtUserName2_TextChanged);
            // 
            // mTxtPassword2
            // 
            resources.ApplyResources(this.mTxtPassword2, "mTxtPassword2");
            this.mTxtPassword2.MaxLength = 20;
            this.mTxtPassword2.Name = "mTxtPassword2";
            this.mTxtPassword2.PasswordChar = '*';
            this.mTxtPassword2.RootElement.AccessibleDescription = resources.GetString("mTxtPassword2.RootElement.AccessibleDescription");
            this.mTxtPassword2.RootElement.AccessibleName = resources.GetString("mTxtPassword2.RootElement.AccessibleName");
            this.mTxtPassword2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtPassword2.RootElement.Alignment")));
            this.mTxtPassword2.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtPassword2.RootElement.AngleTransform")));
            this.mTxtPassword2.RootElement.FlipText = ((bool)(resources.GetObject("mTxtPassword2.RootElement.FlipText")));
            this.mTxtPassword2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtPassword2.RootElement.Margin")));
            this.mTxtPassword2.RootElement.Text = resources.GetString("mTxtPassword2.RootElement.Text");
            this.mTxtPassword2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtPassword2.RootElement.TextOrientation")));
            this.mTxtPassword2.TextChanged += new System.EventHandler(this.txtPassword2_TextChanged);
            // 
            // mLblConnectionType2
            // 
            resources.ApplyResources(this.mLblConnectionType2, "mLblConnectionType2");
            this.mLblConnectionType2.BackColor = System.Drawing.Color.Transparent;
            this.mLblConnectionType2.Name = "mLblConnectionType2";
            this.mLblConnectionType2.RootElement.AccessibleDescription = resources.GetString("mLblConnectionType2.RootElement.AccessibleDescription");
            this.mLblConnectionType2.RootElement.AccessibleName = resources.GetString("mLblConnectionType2.RootElement.AccessibleName");
            this.mLblConnectionType2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblConnectionType2.RootElement.Alignment")));
            this.mLblConnectionType2.RootElement.AngleTransform = ((float)(resources.GetObject("mLblConnectionType2.RootElement.AngleTransform")));
            this.mLblConnectionType2.RootElement.FlipText = ((bool)(resources.GetObject("mLblConnectionType2.RootElement.FlipText")));
            this.mLblConnectionType2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblConnectionType2.RootElement.Margin")));
            this.mLblConnectionType2.RootElement.Text = resources.GetString("mLblConnectionType2.RootElement.Text");
            this.mLblConnectionType2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblConnectionType2.RootElement.TextOrientation")));
            // 
            // mLblHostName2
            // 
            resources.ApplyResources(this.mLblHostName2, "mLblHostName2");
            this.mLblHostName2.BackColor = System.Drawing.Color.Transparent;
            this.mLblHostName2.Name = "mLblHostName2";
            this.mLblHostName2.RootElement.AccessibleDescription = resources.GetString("mLblHostName2.RootElement.AccessibleDescription");
            this.mLblHostName2.RootElement.AccessibleName = resources.GetString("mLblHostName2.RootElement.AccessibleName");
            this.mLblHostName2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblHostName2.RootElement.Alignment")));
            this.mLblHostName2.RootElement.AngleTransform = ((float)(resources.GetObject("mLblHostName2.RootElement.AngleTransform")));
            this.mLblHostName2.RootElement.FlipText = ((bool)(resources.GetObject("mLblHostName2.RootElement.FlipText")));
            this.mLblHostName2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblHostName2.RootElement.Margin")));
            this.mLblHostName2.RootElement.Text = resources.GetString("mLblHostName2.RootElement.Text");
            this.mLblHostName2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblHostName2.RootElement.TextOrientation")));
            // 
            // mTxtHostName2
            // 
            resources.ApplyResources(this.mTxtHostName2, "mTxtHostName2");
            this.mTxtHostName2.MaxLength = 63;
            this.mTxtHostName2.Name = "mTxtHostName2";
            this.mTxtHostName2.RootElement.AccessibleDescription = resources.GetString("mTxtHostName2.RootElement.AccessibleDescription");
            this.mTxtHostName2.RootElement.AccessibleName = resources.GetString("mTxtHostName2.RootElement.AccessibleName");
            this.mTxtHostName2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTxtHostName2.RootElement.Alignment")));
            this.mTxtHostName2.RootElement.AngleTransform = ((float)(resources.GetObject("mTxtHostName2.RootElement.AngleTransform")));
            this.mTxtHostName2.RootElement.FlipText = ((bool)(resources.GetObject("mTxtHostName2.RootElement.FlipText")));
            this.mTxtHostName2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTxtHostName2.RootElement.Margin")));
            this.mTxtHostName2.RootElement.Text = resources.GetString("mTxtHostName2.RootElement.Text");
            this.mTxtHostName2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTxtHostName2.RootElement.TextOrientation")));
            this.mTxtHostName2.TextChanged += new System.EventHandler(this.txtHostName2_TextChanged);
            // 
            // mLblUserName2
            // 
            resources.ApplyResources(this.mLblUserName2, "mLblUserName2");
            this.mLblUserName2.BackColor = System.Drawing.Color.Transparent;
            this.mLblUserName2.Name = "mLblUserName2";
            this.mLblUserName2.RootElement.AccessibleDescription = resources.GetString("mLblUserName2.RootElement.AccessibleDescription");
            this.mLblUserName2.RootElement.AccessibleName = resources.GetString("mLblUserName2.RootElement.AccessibleName");
            this.mLblUserName2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblUserName2.RootElement.Alignment")));
            this.mLblUserName2.RootElement.AngleTransform = ((float)(resources.GetObject("mLblUserName2.RootElement.AngleTransform")));
            this.mLblUserName2.RootElement.FlipText = ((bool)(resources.GetObject("mLblUserName2.RootElement.FlipText")));
            this.mLblUserName2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblUserName2.RootElement.Margin")));
            this.mLblUserName2.RootElement.Text = resources.GetString("mLblUserName2.RootElement.Text");
            this.mLblUserName2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblUserName2.RootElement.TextOrientation")));
            // 
            // mLblPassword2
            // 
            resources.ApplyResources(this.mLblPassword2, "mLblPassword2");
            this.mLblPassword2.BackColor = System.Drawing.Color.Transparent;
            this.mLblPassword2.Name = "mLblPassword2";
            this.mLblPassword2.RootElement.AccessibleDescription = resources.GetString("mLblPassword2.RootElement.AccessibleDescription");
            this.mLblPassword2.RootElement.AccessibleName = resources.GetString("mLblPassword2.RootElement.AccessibleName");
            this.mLblPassword2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblPassword2.RootElement.Alignment")));
            this.mLblPassword2.RootElement.AngleTransform = ((float)(resources.GetObject("mLblPassword2.RootElement.AngleTransform")));
            this.mLblPassword2.RootElement.FlipText = ((bool)(resources.GetObject("mLblPassword2.RootElement.FlipText")));
            this.mLblPassword2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblPassword2.RootElement.Margin")));
            this.mLblPassword2.RootElement.Text = resources.GetString("mLblPassword2.RootElement.Text");
            this.mLblPassword2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblPassword2.RootElement.TextOrientation")));
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.mTabImagePanel);
            this.mTabControl.Controls.Add(this.mTabFilePanel);
            this.mTabControl.Controls.Add(this.mTabSettingsPanel);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.RootElement.AccessibleDescription = resources.GetString("mTabControl.RootElement.AccessibleDescription");
            this.mTabControl.RootElement.AccessibleName = resources.GetString("mTabControl.RootElement.AccessibleName");
            this.mTabControl.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mTabControl.RootElement.Alignment")));
            this.mTabControl.RootElement.AngleTransform = ((float)(resources.GetObject("mTabControl.RootElement.AngleTransform")));
            this.mTabControl.RootElement.FlipText = ((bool)(resources.GetObject("mTabControl.RootElement.FlipText")));
            this.mTabControl.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mTabControl.RootElement.Margin")));
            this.mTabControl.RootElement.Text = resources.GetString("mTabControl.RootElement.Text");
            this.mTabControl.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mTabControl.RootElement.TextOrientation")));
            this.mTabControl.SelectedPage = this.mTabImagePanel;
            this.mTabControl.StripButtons = Telerik.WinControls.UI.StripViewButtons.Auto;
            this.mTabControl.TabStop = false;
            // 
            // mTabImagePanel
            // 
            this.mTabImagePanel.Controls.Add(this.ctlWriteImageGrid);
            resources.ApplyResources(this.mTabImagePanel, "mTabImagePanel");
            this.mTabImagePanel.Name = "mTabImagePanel";
            // 
            // ctlWriteImageGrid
            // 
            this.ctlWriteImageGrid.Dirty = false;
            resources.ApplyResources(this.ctlWriteImageGrid, "ctlWriteImageGrid");
            this.ctlWriteImageGrid.Name = "ctlWriteImageGrid";
            // 
            // mTabSettingsPanel
            // 
            this.mTabSettingsPanel.Controls.Add(this.mTableLayoutPanel2);
            resources.ApplyResources(this.mTabSettingsPanel, "mTabSettingsPanel");
            this.mTabSettingsPanel.Name = "mTabSettingsPanel";
            // 
            // mTableLayoutPanel2
            // 
            resources.ApplyResources(this.mTableLayoutPanel2, "mTableLayoutPanel2");
            this.mTableLayoutPanel2.Controls.Add(this.mLblLastNetworkError, 0, 1);
            this.mTableLayoutPanel2.Controls.Add(this.mGroupBox1, 0, 0);
            this.mTableLayoutPanel2.Controls.Add(this.mGroupBox2, 1, 0);
            this.mTableLayoutPanel2.Controls.Add(this.mBtnEditFTPSettings, 2, 0);
            this.mTableLayoutPanel2.Name = "mTableLayoutPanel2";
            // 
            // mLblLastNetworkError
            // 
            this.mLblLastNetworkError.BackColor = System.Drawing.Color.Transparent;
            this.mTableLayoutPanel2.SetColumnSpan(this.mLblLastNetworkError, 4);
            resources.ApplyResources(this.mLblLastNetworkError, "mLblLastNetworkError");
            this.mLblLastNetworkError.Name = "mLblLastNetworkError";
            this.mLblLastNetworkError.RootElement.AccessibleDescription = resources.GetString("mLblLastNetworkError.RootElement.AccessibleDescription");
            this.mLblLastNetworkError.RootElement.AccessibleName = resources.GetString("mLblLastNetworkError.RootElement.AccessibleName");
            this.mLblLastNetworkError.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mLblLastNetworkError.RootElement.Alignment")));
            this.mLblLastNetworkError.RootElement.AngleTransform = ((float)(resources.GetObject("mLblLastNetworkError.RootElement.AngleTransform")));
            this.mLblLastNetworkError.RootElement.FlipText = ((bool)(resources.GetObject("mLblLastNetworkError.RootElement.FlipText")));
            this.mLblLastNetworkError.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mLblLastNetworkError.RootElement.Margin")));
            this.mLblLastNetworkError.RootElement.Text = resources.GetString("mLblLastNetworkError.RootElement.Text");
            this.mLblLastNetworkError.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mLblLastNetworkError.RootElement.TextOrientation")));
            // 
            // mGroupBox1
            // 
            this.mGroupBox1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.mGroupBox1.Controls.Add(this.mScrollablePanel2);
            resources.ApplyResources(this.mGroupBox1, "mGroupBox1");
            this.mGroupBox1.Name = "mGroupBox1";
            this.mGroupBox1.RootElement.AccessibleDescription = resources.GetString("mGroupBox1.RootElement.AccessibleDescription");
            this.mGroupBox1.RootElement.AccessibleName = resources.GetString("mGroupBox1.RootElement.AccessibleName");
            this.mGroupBox1.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mGroupBox1.RootElement.Alignment")));
            this.mGroupBox1.RootElement.AngleTransform = ((float)(resources.GetObject("mGroupBox1.RootElement.AngleTransform")));
            this.mGroupBox1.RootElement.FlipText = ((bool)(resources.GetObject("mGroupBox1.RootElement.FlipText")));
            this.mGroupBox1.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mGroupBox1.RootElement.Margin")));
            this.mGroupBox1.RootElement.Text = resources.GetString("mGroupBox1.RootElement.Text");
            this.mGroupBox1.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mGroupBox1.RootElement.TextOrientation")));
            this.mGroupBox1.TabStop = false;
            // 
            // mGroupBox2
            // 
            this.mGroupBox2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.mGroupBox2.Controls.Add(this.mScrollablePanel3);
            resources.ApplyResources(this.mGroupBox2, "mGroupBox2");
            this.mGroupBox2.Name = "mGroupBox2";
            this.mGroupBox2.RootElement.AccessibleDescription = resources.GetString("mGroupBox2.RootElement.AccessibleDescription");
            this.mGroupBox2.RootElement.AccessibleName = resources.GetString("mGroupBox2.RootElement.AccessibleName");
            this.mGroupBox2.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mGroupBox2.RootElement.Alignment")));
            this.mGroupBox2.RootElement.AngleTransform = ((float)(resources.GetObject("mGroupBox2.RootElement.AngleTransform")));
            this.mGroupBox2.RootElement.FlipText = ((bool)(resources.GetObject("mGroupBox2.RootElement.FlipText")));
            this.mGroupBox2.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mGroupBox2.RootElement.Margin")));
            this.mGroupBox2.RootElement.Text = resources.GetString("mGroupBox2.RootElement.Text");
            this.mGroupBox2.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mGroupBox2.RootElement.TextOrientation")));
            this.mGroupBox2.TabStop = false;
            // 
            // mBtnEditFTPSettings
            // 
            this.mBtnEditFTPSettings.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.mBtnEditFTPSettings, "mBtnEditFTPSettings");
            this.mBtnEditFTPSettings.Name = "mBtnEditFTPSettings";
            this.mBtnEditFTPSettings.RootElement.AccessibleDescription = resources.GetString("mBtnEditFTPSettings.RootElement.AccessibleDescription");
            this.mBtnEditFTPSettings.RootElement.AccessibleName = resources.GetString("mBtnEditFTPSettings.RootElement.AccessibleName");
            this.mBtnEditFTPSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("mBtnEditFTPSettings.RootElement.Alignment")));
            this.mBtnEditFTPSettings.RootElement.AngleTransform = ((float)(resources.GetObject("mBtnEditFTPSettings.RootElement.AngleTransform")));
            this.mBtnEditFTPSettings.RootElement.FlipText = ((bool)(resources.GetObject("mBtnEditFTPSettings.RootElement.FlipText")));
            this.mBtnEditFTPSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("mBtnEditFTPSettings.RootElement.Margin")));
            this.mBtnEditFTPSettings.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mBtnEditFTPSettings.RootElement.Text = resources.GetString("mBtnEditFTPSettings.RootElement.Text");
            this.mBtnEditFTPSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mBtnEditFTPSettings.RootElement.TextOrientation")));
            this.mBtnEditFTPSettings.Click += new System.EventHandler(this.btnEditFTPSettings_Click);
            // 
            // mTabFilePanel
            // 
            this.mTabFilePanel.Controls.Add(this.ctlWriteFileGrid);
            resources.ApplyResources(this.mTabFilePanel, "mTabFilePanel");
            this.mTabFilePanel.Name = "mTabFilePanel";
            // 
            // ctlWriteFileGrid
            // 
            this.ctlWriteFileGrid.Dirty = false;
            resources.ApplyResources(this.ctlWriteFileGrid, "ctlWriteFileGrid");
            this.ctlWriteFileGrid.Name = "ctlWriteFileGrid";
            // 
            // SetUpWriteImageFtpControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTabControl);
            this.Name = "SetUpWriteImageFtpControl";
            this.mScrollablePanel2.PanelContainer.ResumeLayout(false);
            this.mScrollablePanel2.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel2)).EndInit();
            this.mScrollablePanel2.ResumeLayout(false);
            this.mTableLayoutPanel3.ResumeLayout(false);
            this.mTableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCboConnectionType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtUserName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtPassword1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblConnectionType1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblHost1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHostName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblUserName1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblPassword1)).EndInit();
            this.mScrollablePanel3.PanelContainer.ResumeLayout(false);
            this.mScrollablePanel3.PanelContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mScrollablePanel3)).EndInit();
            this.mScrollablePanel3.ResumeLayout(false);
            this.mTableLayoutPanel4.ResumeLayout(false);
            this.mTableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCboConnectionType2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtUserName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtPassword2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblConnectionType2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblHostName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTxtHostName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblUserName2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLblPassword2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTabControl)).EndInit();
            this.mTabControl.ResumeLayout(false);
            this.mTabImagePanel.ResumeLayout(false);
            this.mTabSettingsPanel.ResumeLayout(false);
            this.mTableLayoutPanel2.ResumeLayout(false);
            this.mTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLblLastNetworkError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGroupBox1)).EndInit();
            this.mGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGroupBox2)).EndInit();
            this.mGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mBtnEditFTPSettings)).EndInit();
            this.mTabFilePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Manager for the file grid: it lists and inserts WriteFtpSnippet items under the base
        /// name WriteFtp and reports IsImage as false.
        /// </summary>
        class WriteFtpManager : IWriteFunctionSnippetManager
        {
            public WriteFtpManager(SetUpWriteImageFtpControl owner)
            {
                Owner = owner;
            }

            public SetUpWriteImageFtpControl Owner { get; }

            public string BaseName
            {
                get { return "WriteFtp"; }
            }

            void IWriteFunctionSnippetManager.InsertSnippet()
            {
                WriteFtpSnippet.InsertSnippet(Owner.EZSystem, BaseName);
            }

            /// <summary>
            /// Filters the system's named snippets by type, so the file grid never shows image
            /// snippets and the image grid never shows file snippets.
            /// </summary>
            IEnumerable<WriteFunctionSnippet> IWriteFunctionSnippetManager.GetWriteFunctionSnippets()
            {
                return Owner.EZSystem.NamedSnippetsButNotTools.OfType<WriteFtpSnippet>();
            }

            /// <summary>
            /// Disables the owner's parent container while a snippet is being added, and EndAdd
            /// re-enables it; when the owner has no parent, both calls do nothing.
            /// </summary>
            void IWriteFunctionSnippetManager.BeginAdd()
            {
                var parent = Owner.Parent;
                if (parent != null)
                {
                    parent.Enabled = false;
                }

            }

            void IWriteFunctionSnippetManager.EndAdd()
            {
                var parent = Owner.Parent;
                if (parent != null)
                {
                    parent.Enabled = true;
                }
            }

            bool IWriteFunctionSnippetManager.SupportsDevice
            {
                get { return true; }
            }

            bool IWriteFunctionSnippetManager.IsImage
            {
                get { return false; }
            }

        }

        /// <summary>
        /// Manager for the image grid: the same shape as the file manager, but it lists and inserts
        /// FtpImageSnippet items under the base name WriteImageFtp and reports IsImage as true.
        /// </summary>
        class WriteImageFtpManager : IWriteFunctionSnippetManager
        {
            public WriteImageFtpManager(SetUpWriteImageFtpControl owner)
            {
                Owner = owner;
            }

            public SetUpWriteImageFtpControl Owner { get; }

            public string BaseName
            {
                get { return "WriteImageFtp"; }
            }

            void IWriteFunctionSnippetManager.InsertSnippet()
            {
                FtpImageSnippet.InsertSnippet(Owner.EZSystem, BaseName);
            }

            IEnumerable<WriteFunctionSnippet> IWriteFunctionSnippetManager.GetWriteFunctionSnippets()
            {
                // Uses the owner's current EZSystem at call time, so after the system is replaced
                // the grid lists the new system's snippets.
                return Owner.EZSystem.NamedSnippetsButNotTools.OfType<FtpImageSnippet>();
            }

            void IWriteFunctionSnippetManager.BeginAdd()
            {
                var parent = Owner.Parent;
                if (parent != null)
                {
                    parent.Enabled = false;
                }

            }

            void IWriteFunctionSnippetManager.EndAdd()
            {
                var parent = Owner.Parent;
                if (parent != null)
                {
                    parent.Enabled = true;
                }
            }

            bool IWriteFunctionSnippetManager.SupportsDevice
            {
                get { return true; }
            }

            bool IWriteFunctionSnippetManager.IsImage
            {
                get { return true; }
            }

        }

    }
}
