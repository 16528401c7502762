/*
 * Runs the main explorer window's closing sequence, its clipboard-viewer chain and its switching
 * between MDI children. A close request passes through an exit-permission check, then an optional
 * exit password, then an optional confirmation. Once the close is allowed, every MDI child is
 * closed, and OnFormClosed saves the tree, toolbar layout and window view to the options file.
 * WndProc passes clipboard changes to the file view and to each ViewForm. Activating an MDI child
 * goes through CurrentMdiChild, which detaches the outgoing child's handlers, tool windows,
 * shortcuts and context pane and attaches the new child's, and the edit-command enablers read that
 * child together with the focus of the file view and network tree. Further helpers reconnect or
 * close sensor views after logon changes, gate system menus by permission, and build route
 * add/delete batches for remote subnets.
 */
#define TRACE

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Explorer.Framework;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Authorization;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Explorer;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Launcher.Sdk;
using Telerik.WinControls.RadDock;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI;


namespace Cognex.Explorer
{
    /// <summary>
    /// Implements the main form for the ISE.
    /// </summary>
    public partial class ExplorerForm : Dialog, ISolmetorExplorer
    {
        #region Form Window Messages

        /// <summary>
        /// This can be reached more than once. mOnFormClosingHandled is set only after a close that
        /// nobody cancelled, so a later call returns at once without prompting again and without
        /// calling the base.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (mOnFormClosingHandled)
            {
                return;
            }
            // Without mForceClose, the checks below run in order (permission, then password, then
            // confirmation), and each runs only if nothing before it cancelled. With mForceClose,
            // any cancel already set is cleared and no prompt is shown.
            if (!mForceClose)
            {
                if (e.Cancel == false)
                {

                    // Set only when the exit password matched. A matching password skips the
                    // confirmation prompt further down.
                    bool PasswordChecked = false;

                    // A missing exit permission cancels the close. AllowFenvavelNoUserExit lifts that
                    // restriction.
                    if (!ISEConnectedUser.HasModifyPermission("ISE.EXIT") && !mController.AllowFenvavelNoUserExit)
                    {
                        e.Cancel = true;
                        SolmetorMessageBox.Show(Cognex.Explorer.Resources.Explorer.NoPermissionToExit, Cognex.Explorer.Resources.Explorer.NoPermissionToExit_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // The dialog is shown modally through OpenExplorerBasedDialog, so Dialog_Load
                    // and Dialog_Closed are hooked on it like any dialog opened that way. Any
                    // result other than OK cancels the close.
                    if (!e.Cancel && mOptions.RequirePasswordToExit)
                    {
                        using (PasswordToExitDialog dialog = new PasswordToExitDialog())
                        {
                            OpenExplorerBasedDialog(dialog, false);
                            if (dialog.DialogResult != DialogResult.OK)
                            {
                                e.Cancel = true;
                            }
                            else
                            {
                                // The entered text must equal mOptions.AdminPassword exactly. A
                                // mismatch cancels the close and shows an error box owned by this
                                // form.
                                if (!dialog.Password.Equals(mOptions.AdminPassword))
                                {
                                    e.Cancel = true;
                                    SolmetorMessageBox.Show(this, Cognex.InSight.Explorer.Resources.Resource.IncorrectPasswordToExit, Cognex.InSight.Explorer.Resources.Resource.GeneralStringError, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Stop);
                                }
                                else
                                {
                                    PasswordChecked = true;
                                }
                            }
                        }
                    }

                    if (!e.Cancel && !PasswordChecked && mOptions.ConfirmProgramExit)
                    {
                        string msg;
                        // When the emulator sensor is present, the emulator-running text is placed
                        // before the standard question. Any answer other than Yes cancels the
                        // close.
                        ISolmetorDevice emulator = FindSensor(EmulatorSensorID);
                        if (emulator != null)
                        {
                            msg = Cognex.InSight.Explorer.Resources.Resource.ConfirmProgramExitEmulatorRunningMessage +
                                Cognex.InSight.Explorer.Resources.Resource.ConfirmProgramExitMessage;
                        }
                        else
                        {
                            msg = Cognex.InSight.Explorer.Resources.Resource.ConfirmProgramExitMessage;
                        }
                        SolmetorDialogResult confirmation = SolmetorMessageBox.Show(this,
                            msg, Cognex.InSight.Explorer.Resources.Resource.ConfirmProgramExitCaption,
                            SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question);
                        if (confirmation != SolmetorDialogResult.Yes)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            else
            {
                e.Cancel = false;
            }
            // The base call runs after this form's own decision, so FormClosing subscribers see
            // that Cancel value and can still change it. The code below reads e.Cancel after they
            // have run.
            base.OnFormClosing(e);

            // mIsClosing is set before the children close, so OnMdiChildActivate, which fires as
            // children go away, does not open the network view while the form is shutting down.
            if (!e.Cancel)
            {
                mIsClosing = true;
                foreach (Form form in MdiChildren)
                {
                    // This will force all the mid children to close because we wont let the form actually close until every child is already closed
                    form.Close();
                }

                // Hiding the form and pumping messages lets the window vanish and lets pending
                // messages from the child closes run before closing goes on.
                this.Hide();
                System.Windows.Forms.Application.DoEvents();
            }
            // Records the outcome. A cancelled close leaves this false, so the next attempt runs
            // all the checks and prompts again.
            mOnFormClosingHandled = !e.Cancel;
        }

        /// <summary>
        /// Saves the network tree state, the toolbar layout and the startup view into mOptions and
        /// then writes them to file. Any failure is shown as a warning with its stack trace instead
        /// of being thrown, so base.OnFormClosed still runs.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                ctrlNetworkTree.Write(mOptions);
                SaveToolBarLayout();

                FormWindowState windowState = WindowState;
                // A minimized window is stored as Normal so the saved view never starts minimized.
                // Position and size come from NormalLocation and NormalSize.
                if (windowState == FormWindowState.Minimized)
                    windowState = FormWindowState.Normal;

                ViewOptions view = new ViewOptions(GetType().ToString(), windowState, NormalLocation, NormalSize);
                mOptions.StartupView = view;

                // Save the configuration to file
                mOptions.Write();
            }
            catch (Exception ex)
            {
                SolmetorMessageBox.Show(this, ex.Message + "\r\n" + ex.StackTrace, Resource.err_6044, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
            }

            base.OnFormClosed(e);
        }


      
        private void UpdateTitle()
        {
            // The title is the resource prefix followed directly by the connected user's name. No
            // separator is added here.
            Text = Cognex.Explorer.Resources.Explorer.ExplorerFormIseStringWithUserName + ISEConnectedUser.Username;
        }

        /// <summary>
        /// Passes a clipboard change to the file view and to every MDI child that is a ViewForm.
        /// Children of other types are skipped.
        /// </summary>
        private void OnClipboardChanged()
        {
            ctrlFileView.OnClipboardChanged();
            for(int i = 0; i < MdiChildren.Length; ++i)
            {
                Form form = MdiChildren[i];
                if (form is ViewForm)
                {
                    ViewForm f = form as ViewForm;
                    f.OnClipboardChanged();
                }
            }
        }

        /// <summary>
        /// Hooks the clipboard viewer event as well as allowing the base class
        /// to process it now that we've handled it.
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // The two clipboard-chain messages are handled here and never reach base.WndProc.
            switch (m.Msg)
            {
                // WM_DRAWCLIPBOARD: the local views are updated first, then the message is passed
                // on so later viewers in the chain are also notified.
                case NativeMethods.WM_DRAWCLIPBOARD:
                    OnClipboardChanged();

                    // send the broadcast event onto the next viewer in the chain
                    SendMessage(new HandleRef(this, mNextClipboardViewer), m.Msg, m.WParam, m.LParam);
                    break;

                // WM_CHANGECBCHAIN: wParam is the window leaving the chain and lParam is the
                // window after it. If the leaving window is our next viewer, we link to its
                // successor; otherwise the message is passed down the chain.
                case NativeMethods.WM_CHANGECBCHAIN:
                    if (m.WParam == mNextClipboardViewer)
                    {
                        mNextClipboardViewer = m.LParam;
                    }
                    else
                    {
                        SendMessage(new HandleRef(this, mNextClipboardViewer), m.Msg, m.WParam, m.LParam);
                    }
                    break;
                default:
                    // This reduces to "not WM_SETFOCUS, or mFormWasShown". Focus messages that
                    // arrive before the form has been shown are dropped, and every other message
                    // goes to the base handler.
                    if ((m.Msg != NativeMethods.WM_SETFOCUS) || ((m.Msg == NativeMethods.WM_SETFOCUS) && mFormWasShown))
                    {
                        base.WndProc(ref m);
                    }
                    break;
            }
        }

        #endregion

        #region Dialogs

        /// <summary>
        /// Overload without an owner: a modal dialog is then shown with a null owner.
        /// </summary>
        public void OpenExplorerBasedDialog(Form dialog, bool modeless = false)
        {
            OpenExplorerBasedDialog(null, dialog, modeless);
        }

        /// <summary>
        /// Closed and Load are hooked before the dialog is shown. A modeless dialog is owned by
        /// this form and the call returns at once, and the owner argument is used only for the
        /// modal ShowDialog, which blocks until the dialog closes.
        /// </summary>
        public void OpenExplorerBasedDialog(IWin32Window owner, Form dialog, bool modeless = false)
        {
            dialog.Closed += Dialog_Closed;
            dialog.Load += Dialog_Load;
            if (modeless)
            {
                dialog.Owner = this;
                dialog.Show();
            }
            else
            {
                dialog.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Only removes itself, so a dialog that is shown again does not pile up handlers.
        /// </summary>
        private void Dialog_Load(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            form.Load -= Dialog_Load;
        }

        /// <summary>
        /// Unsubscribes, then acts only on an OptionsDialog closed with OK. If Restart is set the
        /// application restarts; otherwise the tree is refreshed. Other dialogs and cancelled
        /// options are ignored.
        /// </summary>
        private void Dialog_Closed(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            form.Closed -= Dialog_Closed;
            OptionsDialog optionsDialog = form as OptionsDialog;
            if (optionsDialog != null && optionsDialog.DialogResult == DialogResult.OK)
            {
                if (optionsDialog.Restart)
                {
                    RestartApplication();
                }
                else
                {
                    RefreshTree();
                }
            }
        }

        #endregion

        /// <summary>
        /// If the thrown object is not an Exception, only its type name is traced and shown.
        /// Otherwise the message and stack go to Trace and IseExceptions.LogUnhandledException
        /// takes over. A box with message and stack appears only if that logging call itself
        /// throws.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex == null)
            {
                Trace.WriteLine("Unhandled Exception - " + e.ExceptionObject.GetType());
                SolmetorMessageBox.Show(e.ExceptionObject.GetType().ToString(), Cognex.Explorer.Resources.Explorer.ExplorerFormExceptionString, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
            }
            else
            {
                Trace.WriteLine("Unhandled Exception - " + ex.Message);
                Trace.WriteLine(ex.StackTrace);
                try
                {
                    IseExceptions.LogUnhandledException(ex);
                }
                catch (Exception)
                {
                    SolmetorMessageBox.Show(ex.Message + "\n" + ex.StackTrace, Cognex.Explorer.Resources.Explorer.ExplorerFormExceptionString, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
            }
        }

        #region MDI children

        /// <summary>
        /// The setter moves the active child's UI into the main form. UpdateHelpHintText runs even
        /// when the value is unchanged; only after it does an unchanged value return early, so the
        /// rest runs only on a real switch.
        /// </summary>
        private Form CurrentMdiChild
        {
            get
            {
                return mCurrentMdiChild;
            }
            set
            {
                UpdateHelpHintText(value);
                if (value == mCurrentMdiChild)
                {
                    return;
                }

                // Layout of the form and the toolbar is suspended so the teardown and merges below
                // cause one relayout at the end.
                SuspendLayout();
                tbExplorer.SuspendLayout();

                // For the outgoing child, the layout is saved while mCurrentMdiChild still refers
                // to it, so GetCurrentChildLayoutId returns that child's id. Its shortcuts are
                // unmerged, its ViewForm edit events are detached so they stop driving this form's
                // edit actions, and its tool windows are removed.
                if (mCurrentMdiChild != null)
                {
                    SaveChildLayout(GetCurrentChildLayoutId());
                    UnmergeShortcuts(mCurrentMdiChild as BaseMenuShortcutForm);

                    ViewForm oldView = mCurrentMdiChild as ViewForm;
                    if (oldView != null)
                    {
                        oldView.CutEnabledChanged -= ViewForm_CutEnabledChanged;
                        oldView.CopyEnabledChanged -= ViewForm_CopyEnabledChanged;
                        oldView.PasteEnabledChanged -= ViewForm_PasteEnabledChanged;
                        oldView.DeleteEnabledChanged -= ViewForm_DeleteEnabledChanged;
                        oldView.FileListChanged -= ViewForm_FileListChanged;
                    }

                    IToolWindowProvider oldProvider = mCurrentMdiChild as IToolWindowProvider;
                    if (oldProvider != null)
                    {
                        mToolWindowManager.RemoveToolWindows(oldProvider);
                    }
                }

                // All tool windows are hidden and the context panel is emptied before anything is
                // attached. With no new child, the context pane stays hidden.
                mToolWindowManager.HideAll();

                pnlContext.SuspendLayout();
                pnlContext.Controls.Clear();
                if (value == null)
                {
                    ContextPaneVisible(false);
                }

                // Failures while merging toolbars or menus are swallowed so that the switch still
                // completes.
                try
                {
                    MergeToolBars(value);
                    MergeMenus(value);
                }
                catch (Exception)
                {
                }

                // Assigned only after the toolbar and menu merges, and before the shortcut merge
                // and event wiring, which use the new value.
                mCurrentMdiChild = value;

                if (mCurrentMdiChild != null)
                {
                    MergeShortcuts(mCurrentMdiChild as BaseMenuShortcutForm);

                    ViewForm newView = mCurrentMdiChild as ViewForm;
                    if (newView != null)
                    {
                        // FocusChange(false) removes Del and F5 from the main menu and lets the
                        // view show them itself.
                        FocusChange(false);
                        newView.CutEnabledChanged += ViewForm_CutEnabledChanged;
                        newView.CopyEnabledChanged += ViewForm_CopyEnabledChanged;
                        newView.PasteEnabledChanged += ViewForm_PasteEnabledChanged;
                        newView.DeleteEnabledChanged += ViewForm_DeleteEnabledChanged;
                        newView.FileListChanged += ViewForm_FileListChanged;

                        // A view with a context pane has it docked into pnlContext, and the split
                        // panel gets an absolute height taken from mOptions.ContextPanelHeight. A
                        // view without one hides the pane.
                        Control contextPane = newView.ContextPane;
                        if (contextPane != null)
                        {
                            contextPane.Dock = DockStyle.Fill;
                            pnlContext.Controls.Add(contextPane);
                            ContextPaneVisible(true);
                            splitPanel2.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
                            splitPanel2.SizeInfo.AbsoluteSize = new Size(0, mOptions.ContextPanelHeight);
                        }
                        else
                        {
                            ContextPaneVisible(false);
                        }

                        // Focus is handed over later rather than inside this setter; see
                        // DeferFocusCurrentMdiChild.
                        DeferFocusCurrentMdiChild();
                    }

                    IToolWindowProvider newProvider = mCurrentMdiChild as IToolWindowProvider;
                    if (newProvider != null)
                    {
                        mToolWindowManager.AddToolWindows(newProvider);
                    }
                }

                // Layout resumes after all changes. PerformLayout failures are swallowed, and the
                // command bar is then redrawn.
                pnlContext.ResumeLayout(false);
                pnlContext.PerformLayout();
                tbExplorer.ResumeLayout(false);
                tbExplorer.InvalidateArrange(false);
                ResumeLayout(false);
                try
                {
                    PerformLayout();
                }
                catch (Exception)
                {
                }
                mainCommandBar.Refresh();
            }
        }

        /// <summary>
        /// This is async void: Task.Yield returns to the caller at once, and the rest runs later
        /// through the UI thread's synchronization context, after the current message is done.
        /// mCurrentMdiChild is read only at that point, so if another child became current in
        /// between, that child is focused. Disposed views are skipped and any exception is
        /// swallowed.
        /// </summary>
        private async void DeferFocusCurrentMdiChild()
        {
            await Task.Yield();
            try
            {
                ViewForm view = mCurrentMdiChild as ViewForm;
                if (view != null && !view.IsDisposed)
                {
                    view.GiveInputFocus();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps CurrentMdiChild in step with the active child. When no child is left and the form
        /// is not closing, the network view is opened. The non-public Form property
        /// FormerlyActiveMdiChild is then set to null by reflection, and failures of that call are
        /// ignored.
        /// </summary>
        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);
            CurrentMdiChild = ActiveMdiChild;
            if (!mIsClosing && ActiveMdiChild == null)
            {
                DoViewInSightNetwork();
            }
            try
            {
                typeof(Form).InvokeMember("FormerlyActiveMdiChild", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty, null, this, new object[] { null });
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Edit commands

        internal void RefreshFileList()
        {
            ctrlFileView.RefreshFileList();
        }

        /// <summary>
        /// The CurrentMdiChild setter subscribes this only on the current ViewForm, so only that
        /// view triggers a file-list refresh.
        /// </summary>
        private void ViewForm_FileListChanged(object sender, EventArgs args)
        {
            ctrlFileView.RefreshFileList();
        }

        /// <summary>
        /// Goes through Close, so the exit checks in OnFormClosing apply.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// True when focus is anywhere inside the file view or the network tree. The edit enablers
        /// use this to choose between those controls and the current view.
        /// </summary>
        private bool IsDeviceControlFocused()
        {
            return ctrlFileView.ContainsFocus || ctrlNetworkTree.ContainsFocus;
        }

        /// <summary>
        /// The main menu's Del and F5 shortcuts are always cleared first. With useISE, the current
        /// view hides the keys and the main menu takes them; otherwise the view shows them and the
        /// main menu has none. Either way, each key is bound in only one place.
        /// </summary>
        private void FocusChange(bool useISE)
        {
            menuShortcutManager1.SetShortcut(mnuDelete, Shortcut.None);
            menuShortcutManager1.SetShortcut(mnuRefresh, Shortcut.None);
            if (useISE)
            {
                if (CurrentMdiChild != null)
                {
                    ViewForm view = CurrentMdiChild as ViewForm;
                    if (view != null)
                    {
                        view.ShowShortcut(Shortcut.Del, false);
                        view.ShowShortcut(Shortcut.F5, false);
                    }
                }
                menuShortcutManager1.SetShortcut(mnuDelete, Shortcut.Del);
                menuShortcutManager1.SetShortcut(mnuRefresh, Shortcut.F5);
            }
            else
            {
                if (CurrentMdiChild != null)
                {
                    ViewForm view = CurrentMdiChild as ViewForm;
                    if (view != null)
                    {
                        view.ShowShortcut(Shortcut.Del, true);
                        view.ShowShortcut(Shortcut.F5, true);
                    }
                }
            }
        }

        /// <summary>
        /// Example: with focus in the network tree, IsDeviceControlFocused is true but
        /// ctrlFileView.ContainsFocus is false, so Cut is off. With focus elsewhere, the current
        /// view's CutEnabled decides, and a child that is not a ViewForm turns Cut off.
        /// </summary>
        private void OnCutEnabledChanged()
        {
            if (IsDeviceControlFocused())
            {
                SolmetorAction.SetEnabled(EditCut, ctrlFileView.ContainsFocus && ctrlFileView.CutEnabled);
            }
            else
            {
                ViewForm view = CurrentMdiChild as ViewForm;
                SolmetorAction.SetEnabled(EditCut, view != null && view.CutEnabled);
            }
        }

        private void ViewForm_CutEnabledChanged(object sender, EventArgs args)
        {
            OnCutEnabledChanged();
        }

        /// <summary>
        /// Same rule as Cut: inside the device controls, Copy needs the file view itself to have
        /// focus.
        /// </summary>
        private void OnCopyEnabledChanged()
        {
            if (IsDeviceControlFocused())
            {
                SolmetorAction.SetEnabled(EditCopy, ctrlFileView.ContainsFocus && ctrlFileView.CopyEnabled);
            }
            else
            {
                ViewForm view = CurrentMdiChild as ViewForm;
                SolmetorAction.SetEnabled(EditCopy, view != null && view.CopyEnabled);
            }
        }

        private void ViewForm_CopyEnabledChanged(object sender, EventArgs args)
        {
            OnCopyEnabledChanged();
        }

        /// <summary>
        /// Unlike Cut and Copy, Paste follows ctrlFileView.PasteEnabled whenever either device
        /// control has focus, including the network tree.
        /// </summary>
        private void OnPasteEnabledChanged()
        {
            if (IsDeviceControlFocused())
            {
                SolmetorAction.SetEnabled(EditPaste, ctrlFileView.PasteEnabled);
            }
            else
            {
                ViewForm view = CurrentMdiChild as ViewForm;
                SolmetorAction.SetEnabled(EditPaste, view != null && view.PasteEnabled);
            }
        }

        private void ViewForm_PasteEnabledChanged(object sender, EventArgs args)
        {
            OnPasteEnabledChanged();
        }

        /// <summary>
        /// The two controls are checked separately. In the file view, Delete is off while IsEditing
        /// is true; in the network tree, it is always off.
        /// </summary>
        private void OnDeleteEnabledChanged()
        {
            if (ctrlFileView.ContainsFocus)
            {
                SolmetorAction.SetEnabled(EditDelete, !ctrlFileView.IsEditing && ctrlFileView.DeleteEnabled);
            }
            else if (ctrlNetworkTree.ContainsFocus)
            {
                SolmetorAction.SetEnabled(EditDelete, false);
            }
            else
            {
                ViewForm view = CurrentMdiChild as ViewForm;
                SolmetorAction.SetEnabled(EditDelete, view != null && view.DeleteEnabled);
            }
        }

        private void ViewForm_DeleteEnabledChanged(object sender, EventArgs args)
        {
            OnDeleteEnabledChanged();
        }

        /// <summary>
        /// Re-evaluates all four edit actions against the current focus and the current view.
        /// </summary>
        private void UpdateEditMenu()
        {
            OnCutEnabledChanged();
            OnCopyEnabledChanged();
            OnPasteEnabledChanged();
            OnDeleteEnabledChanged();
        }

        #endregion


        #region Form Public Implementation

        #region FENVAVEL

        /// <summary>
        /// Walks the MDI children in order and calls GetFenvavelStatus(false) on each view that has
        /// a sensor, stopping at the first one configured.
        /// </summary>
        private Uri GetSensorFenvavelServer()
        {
            foreach (Form form in MdiChildren)
            {
                ViewForm view = form as ViewForm;
                if (view != null && view.Sensor != null)
                {
                    // Returns the server of the first open view whose sensor is configured for
                    // FENVAVEL, or null if there is none.
                    ISolmetorFenvavelDeviceStatus status = view.Sensor.GetFenvavelStatus(false);
                    if (status != null && status.ConfiguredForFenvavel)
                    {
                        return status.FenvavelServer;
                    }
                }
            }
            return null;
        }

        //*******************************
        private void PerformChangePassword()
        {
            // The dialog starts with the current password. Connections are rebuilt only when the
            // user confirms and ChangePassword reports success; a cancel or a failed change leaves
            // them as they are.
            using (AdminPasswordDialog dialog = new AdminPasswordDialog())
            {
                dialog.OptionsAdminPassword = mController.UserManager.Password;

                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Change the password
                    if (mController.UserManager.ChangePassword(dialog.OptionsAdminPassword))
                    {
                        // Reset the and refresh the password info
                        ReconnectAllConnections();
                    }
                }
            }
        }

        //*******************************
        void SolmetorAuthenticationResultDisplay_PasswordResetRequired()
        {
            // Raised when authentication demands a new password; opens the forced dialog owned by
            // this form.
            ForceChangePassword();
        }


        //*******************************
        private void ForceChangePassword()
        {
            // On OK, the password is changed and all views reconnect. Declining closes every
            // connection. ForcedPasswordResetComplete is signalled on both paths, after the dialog
            // has closed.
            using (ForceChangePasswordDialog dialog = new ForceChangePasswordDialog())
            {
                dialog.Password = mController.UserManager.Password;
                DialogResult result = dialog.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    // Change the password
                    mController.UserManager.ChangePassword(dialog.Password);

                    // Reset the and refresh the password info
                    ReconnectAllConnections();
                }
                else
                {
                    CloseAllConnections();
                    if (mController.UserManager.IsExplorerFenvavelMode)
                    {
                        // Return back to the admin user
                        mController.PerformISELogOn(null);
                    }
                }
                SolmetorAuthenticationResultDisplay.ForcedPasswordResetComplete();
            }
        }

        #endregion

        /// <summary>
        /// The title and permissions are always refreshed, and system menus are enabled only for a
        /// successful logon. The file list is refreshed only on success.
        /// </summary>
        internal void LogOnUpdate(bool successful)
        {
            UpdateTitle();
            UpdateSystemMenus(successful);
            UpdatePermissions();
            if (successful)
            {
                // Refresh the file list with the new username
                ctrlFileView.RefreshFileList();
            }
        }

        internal void ReconnectAllConnections()
        {
            ///
            // When the ISE logs on they may have changed their password, we need to reconnect all of the 
            // open connections using the new credentials
            /// 

            UpdateTitle();
            // The child array is read once, and for each ViewForm the user manager supplies the
            // current username and password. BeginConnect's last argument is true except in either
            // FENVAVEL mode.
            Form[] forms = MdiChildren;
            foreach (Form form in forms)
            {
                ViewForm view = form as ViewForm;
                if (view != null)
                {
                    // In either FENVAVEL mode, connection errors are not reported during reconnect.
                    // MdiChildren is read once into an array before the loop.
                    bool ignoreErrors = mController.UserManager.IsAnyFenvavelMode;
                    view.BeginConnect(mController.UserManager.Username, mController.UserManager.Password, !ignoreErrors);
                }
            }
        }

        #endregion
      
        #region Disconnect All
        /// <summary>
        /// Closes every MDI child except those showing the same sensor as exceptView; a child stays
        /// only when both sensor IDs are non-empty and equal. Example: exceptView on sensor A, and
        /// children on A, on B, and one with no sensor: A stays, while B and the sensorless child
        /// close. With exceptView null, every child closes.
        /// </summary>
        internal void CloseAllConnections(ViewForm exceptView = null)
        {
            ///
            // When the ISE logs out we need to close all open connections because the user is changing and all
            // open connections are using the current user ISE credentials
            ///

            UpdateTitle();

            string exceptSensorId = "";
            if (exceptView != null && exceptView.Sensor != null)
            {
                exceptSensorId = exceptView.Sensor.SensorID ?? "";
            }
            // Works on a snapshot, so closing children does not disturb the loop.
            Form[] forms = MdiChildren ?? new Form[] { };
            bool found = false;
            for (int i = 0; i < forms.Length; ++i)
            {
                var form = forms[i];
                var view = form as ViewForm;
                string viewSensorId = "";
                if (view != null)
                {
                    // Set on every ViewForm, including one that is kept, so no closing
                    // confirmation interrupts this pass.
                    view.SkipClosingConfirmation = true;
                    if (view.Sensor != null)
                    {
                        viewSensorId = view.Sensor.SensorID;
                    }
                }
                // Recomputed for each child; "found" here means "should close".
                found = ((string.IsNullOrEmpty(viewSensorId) || string.IsNullOrEmpty(exceptSensorId)) || (!viewSensorId.Equals(exceptSensorId)));
                if (found)
                {
                    form.Close();
                }
            }
        }
        #endregion



        /// <summary>
        /// True as soon as any MDI child is a ViewForm with a sensor.
        /// </summary>
        private bool HasOpenSensor()
        {
            foreach (Form form in MdiChildren)
            {
                ViewForm view = form as ViewForm;
                if (view != null && view.Sensor != null)
                {
                    return true;
                }
            }
            return false;
        }

        private bool HasOpenFENVAVELSensor()
        { 
            foreach (Form form in MdiChildren)
            {
                ViewForm view = form as ViewForm;
                if (view != null && view.Sensor != null)
                {
                    try
                    {
                        // Only the first view with a sensor is checked. A network error is treated
                        // as not configured for FENVAVEL.
                        ISolmetorFenvavelDeviceStatus status = view.Sensor.GetFenvavelStatus(false);
                        return status != null && status.ConfiguredForFenvavel;
                    }
                    catch (SolmetorNetworkException)
                    {

                        return false;
                    }

                }
            }
            return false;
        }

        #region UpdateSystemMenus section

        //If we dont have a sensor associated we have to disable some of the menus.Because will cause problems if we locked it
        // FENVAVEL related issues.  associate with a sensor.
        private void UpdateSystemMenus(bool enabled)
        {
            // Three permission keys gate groups of actions: ISE.BKUP the backup actions, ISE.MNT
            // the configure actions, ISE.OPS the reports. Each is combined with enabled, so
            // enabled false turns every listed action off. Example: enabled true with only ISE.OPS
            // allows the report actions, sensor properties and the mode-dependent options.
            bool isFenvavelConfigActionEnabled = mController.UserManager.ISEConnectedUser.HasModifyPermission("ISE.MNT");
            bool isFenvavelBackupActionEnabled = mController.UserManager.ISEConnectedUser.HasModifyPermission("ISE.BKUP");
            bool isFenvavelOperationsActionEnabled = mController.UserManager.ISEConnectedUser.HasModifyPermission("ISE.OPS");
           
            /// Backup Section
            SolmetorAction.SetEnabled(Backup, enabled & isFenvavelBackupActionEnabled);
            SolmetorAction.SetEnabled(BackupSensor, enabled & isFenvavelBackupActionEnabled);

            /// Configure Section
            SolmetorAction.SetEnabled(CCM, enabled & isFenvavelConfigActionEnabled);
            SolmetorAction.SetEnabled(CloneTo, enabled & isFenvavelConfigActionEnabled);

            SolmetorAction.SetEnabled(AddToFenvavel, enabled & isFenvavelConfigActionEnabled);
            SolmetorAction.SetEnabled(AddToCognexNetworkServer, enabled & isFenvavelConfigActionEnabled);
            SolmetorAction.SetEnabled(Restore, enabled & isFenvavelConfigActionEnabled);
            SolmetorAction.SetEnabled(RestoreSensor, enabled & isFenvavelConfigActionEnabled);
            SolmetorAction.SetEnabled(RestoreFrom, enabled & isFenvavelConfigActionEnabled);
            // Depends only on enabled, not on any permission key.
            SolmetorAction.SetEnabled(ShowSensorProperties, enabled);
            SolmetorAction.SetEnabled(UpdateFirmware, enabled & isFenvavelConfigActionEnabled);
            SolmetorAction.SetEnabled(RemoteSubnets, enabled & isFenvavelConfigActionEnabled);
            SolmetorAction.SetEnabled(CreateReport, enabled & isFenvavelOperationsActionEnabled);
            SolmetorAction.SetEnabled(CreateReportSensor, enabled & isFenvavelOperationsActionEnabled);

            /// Options
            SolmetorAction.SetEnabled(LockExplorer, enabled && mController.UserManager.IsExplorerFenvavelMode);

            // Telvaren Explorer - when fenvavel so the password can be reset
            SolmetorAction.SetEnabled(OpenAdminUI, enabled && mController.UserManager.IsAnyFenvavelMode);

            // Telvaren Explorer - only for fenvavel - non-fenvavel uses local user id
            SolmetorAction.SetEnabled(ChangePassword, enabled && mController.UserManager.IsAnyFenvavelMode && !SolmetorUserAccessFactory.LocalUserMode);
        }



        /// <summary>
        /// Builds one batch: delete entries for current routes that no desired entry matches,
        /// followed by add entries for every desired entry with CustomGatewayEnabled, including
        /// ones already in current. Example: current {A,B} and desired {B,C}, both enabled, give
        /// delete A, add B, add C. A null current yields only adds.
        /// </summary>
        private void UpdateIPForwardEntryTable(IEnumerable<SolmetorRemoteSubnetEntry> current, IEnumerable<SolmetorRemoteSubnetEntry> desired)
        {
            List<InSightAdmin.IPForwardEntry> arrayOfNewEntries = new List<InSightAdmin.IPForwardEntry>();

            // desired must not be null, because the List constructor throws ArgumentNullException
            // on null.
            List<SolmetorRemoteSubnetEntry> lstDesired = new List<SolmetorRemoteSubnetEntry>(desired);
  
            if (current != null)
            {
                List<SolmetorRemoteSubnetEntry> lstCurrent = new List<SolmetorRemoteSubnetEntry>(current);
                
                // Create 'delete' entries for the current entries no longer valid.
                //
                for (int cur = 0; cur < lstCurrent.Count; ++cur)
                {
                    if (!lstDesired.Exists(d => d.Matches(lstCurrent[cur])))
                    {
                        arrayOfNewEntries.Add(CreateIPForwardEntry(lstCurrent[cur], true));
                    }
                }
            }
            
            // Then add new entries.
            //
            for(int i=0; i<lstDesired.Count; ++i)
            {
                if (lstDesired[i].CustomGatewayEnabled)
                {
                    arrayOfNewEntries.Add(CreateIPForwardEntry(lstDesired[i], false));
                }
            }

            // Nothing is sent when the batch is empty. Failures are traced and reported, never
            // rethrown: a missing admin utility gets its own message and any other exception a
            // generic route error.
            if (arrayOfNewEntries.Count > 0)
            {
                try
                {
                    InSightAdminHelper.UpdateIPForwardEntryTable(arrayOfNewEntries.ToArray());
                }
                catch (InSightAdminHelper.AdminUtilityNotFoundException ex) 
                { 
                    System.Diagnostics.Trace.WriteLine(ex);

                    SolmetorMessageBox.Show(Cognex.Explorer.Resources.Explorer.InsightAdminUtilityCouldntBeFound, Cognex.Explorer.Resources.Explorer.ErrorMessageCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);

                    // Likely just the user denying the elevation request.
                    SolmetorMessageBox.Show(Cognex.Explorer.Resources.Explorer.UnableToAddRoute, Cognex.Explorer.Resources.Explorer.ErrorMessageCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Warning); 
                }
            }
        }
        #endregion

       
   
    }
}
