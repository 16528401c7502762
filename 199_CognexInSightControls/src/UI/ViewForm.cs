/*
 * Base MDI child form for device views. It registers with the default view-model broadcaster,
 * tracks the window's bounds in Normal state and its window-state transitions, and offers virtual
 * hooks for connection, clipboard commands, help, settings and command bars that by default do
 * nothing or return false or null. BeginConnect records the reconnect flag, calls the overridable
 * InternalBeginConnect and reports a thrown exception through OnConnectCompleted, which subclasses
 * can also call. Message view models arrive through IViewModelReceiver.Receive and are shown in a
 * message box. On disposal it walks the control tree and disposes each Telerik control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Controls.ViewModel;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public class ViewForm : BaseMenuShortcutForm, Cognex.Explorer.IViewForm, IDisposable, Behavior.IDialogOptionsProvider, Behavior.IMdiChildForm, IViewModelReceiver
    {
        private Cognex.Explorer.ISolmetorDevice m_Sensor;
        private bool mSkipClosingConfirmation;
        /// <summary>
        /// Set by BeginConnect and passed in the ConnectCompleted arguments; reset to false after
        /// each completion notification.
        /// </summary>
        private bool m_Reconnecting = false;
        /// <summary>
        /// 21 is the standard FTP control port.
        /// </summary>
        private int mFtpPort = 21;
        /// <summary>
        /// Location and size last seen while the window state was Normal, so they stay valid while
        /// the form is minimized or maximized.
        /// </summary>
        Point mNormalLocation;
        Size mNormalSize;
        private bool mLargeIcons;
        private bool mLargeTreeIcons;
        /// <summary>
        /// Window state seen at the last size, location or layout change; compared with the current
        /// state to detect a transition.
        /// </summary>
        private FormWindowState mPreviousWindowState;

        public ViewForm()
            : this(null)
        {}

        public ViewForm(Cognex.Explorer.ISolmetorDevice sensor)
        {
            // Registration happens before InitializeComponent, so the form is already a receiver
            // while its components are created.
            ViewModelBroadcaster.Default.Add(this);

            InitializeComponent();
            this.DoubleBuffered = true; 
            m_Sensor = sensor;
            // Seeds the normal bounds in case the form is never moved or resized in Normal state.
            this.mNormalLocation = this.Location;
            this.mNormalSize = this.Size;
            mPreviousWindowState = WindowState;
        }

        public Cognex.Explorer.ISolmetorDevice Sensor
        {
            get { return m_Sensor; }
            set { 
                // Before-handlers still see the old sensor; after-handlers run from
                // OnSensorChanged once the new one is stored, so an override that skips the base
                // call suppresses AfterSensorChanged.
                if (this.BeforeSensorChanged != null) this.BeforeSensorChanged(this, EventArgs.Empty);
                m_Sensor = value;
                this.OnSensorChanged();
            }
        }

        protected virtual void OnSensorChanged()
        {
            if (this.AfterSensorChanged != null) this.AfterSensorChanged(this, EventArgs.Empty);
        }

        public event EventHandler BeforeSensorChanged;
        public event EventHandler AfterSensorChanged;

        public virtual bool RemainOpenWhileDisconnected
        {
            get { return false; }
        }

        public bool SkipClosingConfirmation
        {
            get { return mSkipClosingConfirmation; }
            set
            {
                mSkipClosingConfirmation = value;
            }
        }

        public event Cognex.Explorer.ConnectCompletedEventHandler ConnectCompleted;

        public virtual bool Connected
        {
            get { return true; }
        }

        [DefaultValue(false)]
        public bool ConfigureClassicForFenvavel
        {
            get;
            set;
        }

        /// <summary>
        /// An exception thrown synchronously by InternalBeginConnect is not rethrown; it is
        /// delivered as a failed ConnectCompleted, which also clears the reconnect flag.
        /// </summary>
        public void BeginConnect(string userName, string password, bool reconnect)
        {
            m_Reconnecting = reconnect;
            try
            {
                InternalBeginConnect(userName, password, reconnect);
            }
            catch (Exception ex)
            {
                OnConnectCompleted(ex);
            }
        }
           
        /// <summary>
        /// The default does nothing and raises no ConnectCompleted.
        /// </summary>
        protected virtual void InternalBeginConnect(string userName, string password, bool reconnect)
        {
        }

        protected void OnConnectCompleted(Exception ex)
        {
            if (ConnectCompleted != null)
            {
                // Passes the flag recorded by BeginConnect, then clears it so a later completion
                // is not reported as a reconnect.
                ConnectCompleted(this, new Cognex.Explorer.ConnectCompletedEventArgs(ex, m_Reconnecting));
            }
            m_Reconnecting = false;
        }

        public virtual void Disconnect()
        {
        }

        public event EventHandler CutEnabledChanged;

        /// <summary>
        /// Each clipboard capability defaults to disabled, with a setter that ignores the value; a
        /// subclass overrides the property and raises the matching change event through its
        /// protected On method.
        /// </summary>
        public virtual bool CutEnabled
        {
            get { return false; }
            set { }
        }

        public virtual void Cut()
        {
        }

        protected virtual void OnCutEnabledChanged()
        {
            if (CutEnabledChanged != null)
            {
                CutEnabledChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler CopyEnabledChanged;

        public virtual bool CopyEnabled
        {
            get { return false; }
            set { }
        }

        public virtual void Copy()
        {
        }

        protected virtual void OnCopyEnabledChanged()
        {
            if (CopyEnabledChanged != null)
            {
                CopyEnabledChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler PasteEnabledChanged;

        public virtual bool PasteEnabled
        {
            get { return false; }
            set { }
        }

        public virtual void Paste()
        {
        }

        protected virtual void OnPasteEnabledChanged()
        {
            if (PasteEnabledChanged != null)
            {
                PasteEnabledChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler DeleteEnabledChanged;

        public virtual bool DeleteEnabled
        {
            get { return false; }
            set { }
        }

        public virtual void Delete()
        {
        }

        protected virtual void OnDeleteEnabledChanged()
        {
            if (DeleteEnabledChanged != null)
            {
                DeleteEnabledChanged(this, EventArgs.Empty);
            }
        }

        public virtual void PromptAndSave(string saveMessage, string saveCaption, Form ownerForm, out bool cancel)
        {
            // The default reports no cancellation without prompting or saving.
            cancel = false;
        }

        public virtual Control ContextPane
        {
            get { return null; }
        }

        public virtual void ShowShortcut(Shortcut key, bool show)
        {
        }

        public event EventHandler FileListChanged;

        protected void OnFileListChanged()
        {
            if (FileListChanged != null)
            {
                FileListChanged(this, EventArgs.Empty);
            }
        }

        public virtual void OnClipboardChanged()
        {
        }

        public virtual string GetLayoutId()
        {
            // Uses the runtime type's full name, so each subclass gets its own layout id unless it
            // overrides this.
            return this.GetType().ToString();
        }

        public virtual void SaveSettings(Hashtable settings)
        {
        }

        public Point NormalLocation
        {
            get { return this.mNormalLocation; }
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            // Only moves in Normal state are recorded, so maximizing or minimizing does not
            // overwrite the restorable location.
            if (WindowState == FormWindowState.Normal)
            {
                this.mNormalLocation = this.Location;
            }
        }

        public Size NormalSize
        {
            get { return this.mNormalSize; }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Same rule as OnMove, applied to the size.
            if (WindowState == FormWindowState.Normal)
            {
                this.mNormalSize = this.Size;
            }
        }

        public virtual bool LargeIcons
        {
            get { return this.mLargeIcons; }
            set { this.mLargeIcons = value; }
        }

        public virtual bool LargeTreeIcons
        {
            get { return this.mLargeTreeIcons; }
            set { this.mLargeTreeIcons = value; }
        }

        public virtual int FtpPort
        {
            get { return this.mFtpPort; }
            set
            { this.mFtpPort = value; }
        }

        public virtual CommandBarMergeValues GetCommandBarMergeValues()
        {
            return null;
        }

        public virtual Dictionary<RadCommandBarBaseItem, bool> GetLiteUISpecificCommandBarItems()
        {
            return null;
        }

        public virtual CommandBar GetCommandBar()
        {
            return null;
        }

        [Browsable(false)]
        public event FormWindowStateChangedEventHandler WindowStateChanged;

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // A window-state change can surface through size, location or layout events, so all
            // three check for it; repeated checks fire only once because the previous state is
            // updated each time.
            FireWindowStateChangedIfApplicable();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);

            FireWindowStateChangedIfApplicable();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            FireWindowStateChangedIfApplicable();
        }

        private void FireWindowStateChangedIfApplicable()
        {
            // Example: maximizing a Normal form fires Normal to Maximized once; later calls see
            // equal states and fire nothing.
            if (this.mPreviousWindowState != this.WindowState)
            {
                OnWindowStateChanged(new FormWindowStateChangedEventArgs(this, this.mPreviousWindowState, this.WindowState));
            }

            mPreviousWindowState = WindowState;
        }

        protected virtual void OnWindowStateChanged(FormWindowStateChangedEventArgs e)
        {
            if (this.WindowStateChanged != null)
            {
                this.WindowStateChanged(this, e);
            }
        }

        /// <summary>
        /// Indicates that this is one of the pages that provides the user with access to help.
        /// The help button will only provide help if the current Mdi child is a help provider.
        /// </summary>
        public virtual bool IsHelpProvider
        {
            get { return false; }
        }

        /// <summary>
        /// Shows help page for this page
        /// </summary>
        public virtual void ShowHelp()
        {
        }

        /// <summary>
        /// Supporting job comparison indicates that any user shell pages that require a job to
        /// be open can work with a secondary, older job supplied for comparison.
        /// </summary>
        public bool SupportsJobCompare
        {
            get;
            protected set;
        }

        /// <summary>
        /// Indicates that any input this form normally receives from the user should now come to it.
        /// </summary>
        public virtual bool GiveInputFocus()
        {
            // Returns the result of Control.Focus, which is false when the form cannot take focus.
            return this.Focus();
        }

        void DisposeRadControls(Control.ControlCollection controls)
        {
            // Iterates over a copy because disposing a control removes it from its parent's
            // collection during the loop.
            foreach (Control control in new ArrayList(controls))
            {
                var radControl = control as Telerik.WinControls.RadControl;
                // Children are handled before their parent, depth first; non-Telerik controls are
                // searched for Telerik children but left to the base disposal.
                DisposeRadControls(control.Controls);

                radControl?.Dispose();
            }
        }

        private void Cleanup()
        {
            var rootControls = this.Controls;
            this.DisposeRadControls(rootControls);
        }

        #region IDialogOptionsProvider Members

        SpecificDialogOptions Behavior.IDialogOptionsProvider.GetDialogOptions()
        {
            // Since we're deriving from this class, this will mean that at runtime
            // all such dialogs won't be docked.
            return SpecificDialogOptions.FullWindow;
        }

        #endregion

        /// <summary>
        /// Override to handle messages another way; the default shows a message box.
        /// </summary>
        protected virtual void HandleMessageViewModel(MessageViewModel message) => DefaultMessageHandler(message);

        private async void DefaultMessageHandler(MessageViewModel message)
        {
            // Ensure that the window is visible and displays the message above all others before showing the message dialog.
            await Task.Yield();
            // After the yield the form may already be disposed; then no box is shown, but the
            // accept command still runs.
            if (!IsDisposed)
            {
                // Message types other than Error and Information are shown with no icon.
                var box = SolmetorMessageBoxIcons.None;

                switch (message.Type)
                {
                    case MessageViewModelType.Error:
                        box = SolmetorMessageBoxIcons.Error;
                        break;

                    case MessageViewModelType.Information:
                        box = SolmetorMessageBoxIcons.Information;
                        break;
                }

                SolmetorMessageBox.Show(message.Message, message.Caption, SolmetorMessageBoxButtons.OK, box);
            }

            // Runs after the box is closed or skipped, with this form as the parameter.
            message.AcceptCommand.Invoke(this);
        }

        /// <summary>
        /// Returns true only for a MessageViewModel; any other view model is reported as unhandled.
        /// </summary>
        bool IViewModelReceiver.Receive(BaseViewModel viewModel)
        {
            // Pattern Matching in Replacement for legacy visitor pattern. 
            if (viewModel is MessageViewModel messageViewModel)
            {
                HandleMessageViewModel(messageViewModel);
                return true;
            }
            return false;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Cleanup runs only on explicit disposal, before the components and the base form are
            // disposed.
            if (disposing)
            {
                this.Cleanup();

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "ViewFormBase";
        }
        #endregion

        #endregion
    }
}
