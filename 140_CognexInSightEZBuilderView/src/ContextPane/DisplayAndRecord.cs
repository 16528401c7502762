using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Cognex.InSight;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Internal;
using Cognex.Controls.DataBinding;
using Cognex.Controls.ViewModel;
using Cognex.Explorer;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class DisplayAndRecord : UserControl, IEasyBuilderStateControl, IFenvavelPermissionBased
    {
        #region Fields
        /// <summary>
        /// Set only through EZSystem, whose setter unbinds the old system's display and InSight
        /// before taking the new one and binding them again.
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem;
        private SolmetorInSightDisplay mDisplay;
        private FilmstripControl mFilmstripControl;
        private readonly UIAction mPlaybackAction;
        private bool mDisposed;

        private bool mActive;

        private DeferredAction mUpdateErrorProvider;
    
        /// <summary>
        /// warningBmp and warningIcon are created in the constructor and released in Dispose. The
        /// icon's handle comes from GetHicon, so it must be freed with DestroyIcon.
        /// </summary>
        private Bitmap warningBmp;
        private Icon warningIcon;
        
        /// <summary>
        /// The binder, view model and service are rebuilt together by SetInSight. All three are
        /// null when there is no InSight, the job is not an EasyBuilder job, or there is no
        /// FilmstripControl.
        /// </summary>
        private ObjectBinder<ResultsQueueSettingsViewModel> mCurrentBinder;
        private ResultsQueueSettingsViewModel mCurrentViewModel;
        private ResultsQueueSettingsService mCurrentService;

        #endregion

        #region Static Methods

        /// <summary>
        /// Icon.FromHandle does not take ownership of the handle, so disposing the Icon alone would
        /// leak the GDI icon that GetHicon created.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "DestroyIcon", CharSet = CharSet.Auto)]
        private static extern bool DestroyIcon(IntPtr handle);

        #endregion

        #region public Constructor

        /// <summary>
        /// Constructor for the DisplayAndRecord class.
        /// </summary>
        public DisplayAndRecord()
        {
            InitializeComponent();

            // Commit defaults to true, so leaving the panel applies the edits unless a host turns
            // it off.
            Commit = true;

            // Strange that I don't need to do this in the hosting designer,
            // but we get "Visible" vs. "Hidden" Text when docking.
            this.txtSavePath.AutoSize = false;

            // The system warning icon is scaled to 16x16 for the error provider. The temporary
            // full-size bitmap is disposed right after the copy is made.
            using (Bitmap tempbmp = SystemIcons.Warning.ToBitmap())
            {
                warningBmp = new Bitmap(tempbmp, new Size(16, 16));
            }

            IntPtr hbmp = warningBmp.GetHicon();
            warningIcon = Icon.FromHandle(hbmp);
            errorProvider.Icon = warningIcon;
      
            // mPlaybackAction wraps btnPlayback. It is bound to the display's playback options
            // only while a display is set.
            mPlaybackAction = new UIAction(btnPlayback);
       
            // Error provider refreshes go through a DeferredAction, so they are not run inline
            // with binding setup.
            mUpdateErrorProvider = new DeferredAction(errorProvider.UpdateBinding);

        }

        /// <summary>
		/// Handler for the Load event.
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            // After all localized text is set, measure and autosize the width of each column as necessary
            int groupBoxMinWidth = TextRenderer.MeasureText(grpRecordOptions.Text, grpRecordOptions.Font).Width;
            // Required width = title text width + horizontal margin + 16 pixels of padding. For
            // example, 120 px of text with a 3 px margin on each side gives 142 px.
            groupBoxMinWidth += grpRecordOptions.Margin.Horizontal;
            groupBoxMinWidth += 16;
            // The column is only ever widened here, never narrowed, and only when the localized
            // title would be clipped.
            if (groupBoxMinWidth > grpRecordOptions.Width)
            {
                // The width of the groupbox title text is to large and the right side
                // of the groupbox is cut off. Increase the size of the column containing the groupbox to fix it.
                tableLayoutPanel1.ChangeColumnSize(0, groupBoxMinWidth);
            }
		}

        /// <summary>
        /// Dispose the control
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // mDisposed guards against a second pass, since Dispose can be reached both explicitly
            // and from the finalizer.
            if (!mDisposed)
            {
                if (disposing)
                {
                    // Setting EZSystem to null first runs the setter's teardown. It unbinds the
                    // playback action, disposes the view model and service, and detaches the
                    // InSightChanged handler before anything else is released.
                    EZSystem = null;
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (mUpdateErrorProvider != null)
                    {
                        mUpdateErrorProvider.Dispose();
                        mUpdateErrorProvider = null;
                    }

                    if (folderBrowserDialogSave != null)
                        folderBrowserDialogSave.Dispose();

                    if (warningIcon != null)
                    {
                        // The handle is destroyed before the Icon is disposed, while
                        // warningIcon.Handle is still readable.
                        DestroyIcon(warningIcon.Handle);
                        warningIcon.Dispose();
                        warningIcon = null;
                    }
                    if (warningBmp != null)
                    {
                        warningBmp.Dispose();
                        warningBmp = null;
                    }

                    // mPlaybackAction is readonly and cannot be nulled, so IsDisposed is what
                    // prevents a second Dispose.
                    if (mPlaybackAction != null && !mPlaybackAction.IsDisposed)
                    {
                        mPlaybackAction.Dispose();
                    }
                }

                // Managed objects are released only when disposing is true. The finalizer path
                // just marks the control as disposed and defers to the base class.
                mDisposed = true;
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Destructor for the control.
        /// </summary>
        ~DisplayAndRecord()
        {
            Dispose(false);
        }

        #endregion

        #region Provate Methods

        /// <summary>
        /// Sets the current in sight display.
        /// </summary>
        /// <param name="value">The SolmetorInSightDisplay.</param>
        private void SetDisplay(SolmetorInSightDisplay value)
        {
            if (mDisplay != null)
            {
                // The action is unbound from the old display before the field is replaced.
                // Otherwise the previous display would keep driving btnPlayback.
                mDisplay.Edit.EasyBuilderPlaybackOptions.Unbind(mPlaybackAction);
            }
            mDisplay = value;
            if (mDisplay != null)
            {
                mDisplay.Edit.EasyBuilderPlaybackOptions.Bind(mPlaybackAction);
            }
        }

        /// <summary>
        /// Sets the current in sight object.
        /// </summary>
        /// <param name="value">The SolmetorInSight.</param>
        private void SetInSight(SolmetorInSight value)
        {

            //Unbind the bound List of ValueItemPair<TValue> if needed
            if (mCurrentBinder != null)
            {
                // Old bindings are cleared before the view model they point at is disposed. This
                // keeps the controls from pushing values into a disposed object.
                mCurrentBinder.ClearBindings();
                mCurrentBinder = null;
            }
            //Dispose the view bound to the reader in case the reader has changed
            if (mCurrentViewModel != null)
            {
                mCurrentViewModel.Dispose();
                mCurrentViewModel = null;
            }
            //Dispose the view bound to the reader in case the reader has changed
            if (mCurrentService != null)
            {
                mCurrentService.Dispose();
                mCurrentService = null;
            }
           
            // This runs on every reconnect. Passing null, or a job that is not an EasyBuilder job,
            // leaves the panel unbound. mEasyBuilderSystem must be non-null whenever value is
            // non-null.
            if (value != null && mEasyBuilderSystem.IsEasyBuilderJob)
            {
                // Permissions are refreshed from the new InSight before any bindings are made, so
                // the first enabled states reflect the current user.
                Cognex.InSight.UserAccess.Internal.IFenvavelPermissionBasedExtensions.UpdatePermissionsFromInSight(this, value);

                if (mFilmstripControl != null)
                {
                    // The service starts from the filmstrip's current Options. Edits stay in the
                    // service until Active goes false and they are copied back.
                    mCurrentService = new ResultsQueueSettingsService(value, mFilmstripControl.Options);
                    mCurrentViewModel = new ResultsQueueSettingsViewModel(mCurrentService, null);
                    // This subscription is not removed explicitly. It is dropped when the view
                    // model is disposed and replaced on the next SetInSight.
                    mCurrentViewModel.PropertyChanged += mCurrentViewModel_PropertyChanged;
                    mCurrentBinder = ObjectBinder.Create(mCurrentViewModel);

                    mCurrentBinder.For(cboQueueMode).BindValueDisplayItems(v => v.QueueModeItems).BindSelectedValue(v => v.Mode);
                    mCurrentBinder.For(numQueueSize).BindValueRange(v => v.QueueSize);
                    mCurrentBinder.For(numPassQueueSize).BindValueRange(v => v.PassQueueSize);
                    mCurrentBinder.For(numFailQueueSize).BindValueRange(v => v.FailQueueSize);
                    mCurrentBinder.For(cboQueueType).BindValueDisplayItems(v=>v.QueueTypeItems).BindSelectedValue(v => v.Type);
                    mCurrentBinder.For(cboDisplayAction).BindValueDisplayItems(v => v.DisplayActionItems).BindSelectedValue(v => v.DisplayAction);
                    mCurrentBinder.For(numPauseDelay).BindValue(v => v.PauseDelay).BindRange(v => v.MinPauseDelay, (v => v.MaxPauseDelay));
                    mCurrentBinder.For(chkClearOnline).BindChecked(vm => vm.ClearOnline);
                    mCurrentBinder.For(cboLedStyle).BindValueDisplayItems(v => v.LedStlyeItems).BindSelectedValue(v => v.LedStyle);
                    // With OnPropertyChanged, SavePath follows every keystroke and not only
                    // validation. This matters because btnSavePath_Click writes Text directly.
                    mCurrentBinder.For(txtSavePath).Bind(c => c.Text, v => v.SavePath).Configure(DataSourceUpdateMode.OnPropertyChanged);
                    mCurrentBinder.For(pictureBoxPassIcon).Bind(control => control.Image, vm => vm.PassIcon);
                    mCurrentBinder.For(pictureBoxFailIcon).Bind(control => control.Image, vm => vm.FailIcon);
                    mCurrentBinder.For(pictureBoxWarnIcon).Bind(control => control.Image, vm => vm.WarnIcon);

                    // The visibility of the following controls depends on the value of SeparateQueueSupported
                    mCurrentBinder.For(lblPassQueueSize).BindVisible(v => v.SeparateQueueSupported);
                    mCurrentBinder.For(numPassQueueSize).BindVisible(v => v.SeparateQueueSupported);
                    mCurrentBinder.For(lblPassQueueSizeResults).BindVisible(v => v.SeparateQueueSupported);

                    mCurrentBinder.For(lblFailQueueSize).BindVisible(v => v.SeparateQueueSupported);
                    mCurrentBinder.For(numFailQueueSize).BindVisible(v => v.SeparateQueueSupported);
                    mCurrentBinder.For(lblFailQueueSizeResults).BindVisible(v => v.SeparateQueueSupported);

                    // The enabled state of the following controls depends on security
                    mCurrentBinder.For(cboQueueMode).BindEnabled(v => v.QueueModeEnabled);
                    mCurrentBinder.For(numQueueSize).BindEnabled(v => v.QueueSizeEnabled);
                    mCurrentBinder.For(numPassQueueSize).BindEnabled(v => v.SeparateQueueSizeEnabled);
                    mCurrentBinder.For(numFailQueueSize).BindEnabled(v => v.SeparateQueueSizeEnabled);
                    mCurrentBinder.For(cboQueueType).BindEnabled(v => v.QueueTypeEnabled);
                    mCurrentBinder.For(cboDisplayAction).BindEnabled(v => v.DisplayActionEnabled);
                    mCurrentBinder.For(numPauseDelay).BindEnabled(v => v.PauseDelayEnabled);
                    mCurrentBinder.For(chkClearOnline).BindEnabled(vm => vm.ClearOnlineEnabled);
                    mCurrentBinder.For(cboLedStyle).BindEnabled(v => v.LedStyleEnabled);
                    mCurrentBinder.For(txtSavePath).BindEnabled(v => v.SavePathEnabled);
                    mCurrentBinder.For(btnSavePath).BindEnabled(v => v.SavePathEnabled);

                    // The error provider is bound only after all control bindings exist, and then
                    // refreshed once so that errors already present on the new view model show up
                    // immediately.
                    errorProvider.BindToDataAndErrors(mCurrentViewModel, null);
                    mUpdateErrorProvider.Invoke();
                }
            }
        }

        /// <summary>
        /// Refreshes the INotifyPropertyChanged bindings or Bindings
        /// Since we manage the add/removing of of Bindings and INotifyPropertyList during SetInsight, just update when EasyBuilderSystem changes
        /// </summary>
        private void RefreshBindings()
        {
            //If we have an EasyBuilderSystem when we show the control, bind
            if (mEasyBuilderSystem != null)
            {
                // This rebinds against the system's current InSight. It is also how a later
                // FilmstripControl assignment gets bindings that SetInSight skipped while the
                // filmstrip was null.
                SetInSight(mEasyBuilderSystem.InSight);
            }
        }

        #endregion

        #region events
        /// <summary>
        /// Gets or sets the current EasyBuilderSystem.
        /// </summary>
        /// <value>The EasyBuilderSystem.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                if (mEasyBuilderSystem != null)
                {
                    // Teardown order is display, then InSight, then the event. This runs before
                    // the field is replaced so the old system's objects are the ones released.
                    SetDisplay(null);
                    SetInSight(null);
                    mEasyBuilderSystem.InSightChanged -= mEasyBuilderSystem_InSightChanged;
                }

                mEasyBuilderSystem = value;

                if (mEasyBuilderSystem != null)
                {
                    SetDisplay(mEasyBuilderSystem.Display);
                    SetInSight(mEasyBuilderSystem.InSight);
                    // The handler is attached after the initial bind, so an InSight change during
                    // setup does not trigger a duplicate rebuild.
                    mEasyBuilderSystem.InSightChanged += mEasyBuilderSystem_InSightChanged;
                }

           }
        }

        void mEasyBuilderSystem_InSightChanged(object sender, EventArgs e)
        {
            RefreshBindings();
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DisplayAndRecord"/> is active.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Active
        {
            get { return mActive; }
            set
            {
                mActive = value;
                //Only during the Active/Inactive events we will commit on exiting the panel
                if (!mActive && Commit && mCurrentService != null && mCurrentViewModel != null)
                {
                    // Moving focus off the edit controls forces any pending text to be pushed to
                    // the view model before AcceptCommand reads it.
                    tableLayoutPanel1.Focus();                                                  //Force focus to leave a textedit control to be sure a TextChanged event fires to update the var and the JS/View that use it
                    mCurrentViewModel.AcceptCommand.Invoke(this);
                    // The committed options are copied back to the filmstrip only after
                    // AcceptCommand has run against the service.
                    mFilmstripControl.Options = mCurrentService.Options;
                }

                //If we leave the validation panel, update the mode again and make sure we release the Online forcing
                if (mFilmstripControl != null)
                {
                    // This runs on both activation and deactivation, even with no bound service.
                    // It releases any mode that was applied while the user was editing.
                    mFilmstripControl.ApplyQueueMode();
                }

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to commit the currently selected EZTool into the dialog.
        /// </summary>
        /// <value><c>true</c> if commit; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Commit { get; set; }

        /// <summary>
        /// Gets or sets the selected tool.
        /// </summary>
        /// <value>The selected tool.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderTool SelectedTool { get; set; }

        /// <summary>
        /// Fires the SelectedToolChanged event.
        /// </summary>
        public event EventHandler SelectedToolChanged;
        private void FireSelectedToolChanged()
        {
            EventHandler handler = SelectedToolChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Get if reject/accept results enabled.
        /// </summary>
        public bool ResultsEnabled
        {
            get
            {
                // Always true for this panel.
                return true;
            }
        }

        /// <summary>
        /// Fires the ModeChanged event.
        /// </summary>
        /// <param name="mode"></param>
        public event EasyBuilderModeChange ModeChanged;
        public void FireModeChanged(EasyBuilderMode mode)
        {
            EasyBuilderModeChange handler = ModeChanged;
            if (handler != null) handler(this, mode);
        }

        /// <summary>
        /// Get/Set DynamicHelpTopic
        /// </summary>
        string mDynamicHelpTopic = "Filmstrip_Home.htm";

        [Browsable(false)]
        public String DynamicHelpTopic
        {
            get { return mDynamicHelpTopic; }
            set { mDynamicHelpTopic = value; }
        }

        /// <summary>
        /// Gets or sets the explorer.
        /// </summary>
        /// <value>The explorer.</value>
        public ISolmetorExplorer Explorer { get; set; }

        /// <summary>
        /// Gets or sets the filmstrip control.
        /// </summary>
        /// <value>The filmstrip control.</value>
        public FilmstripControl FilmstripControl
        {
            get { return mFilmstripControl; }
            set
            {
                mFilmstripControl = value;
                RefreshBindings();
            }
        }

        public SolmetorAction EditToolAction { get; set; }

        public event EventHandler ToolChanged;

        public bool SelectedToolGraphicsOnly { get; set; }

        public bool ShowImmediateFeedback { get; set; }

        #endregion

        private void mCurrentViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //Apply Queue Mode to all out panels whenever the mode changes
            if (mFilmstripControl != null && e.PropertyName == "Mode" && mCurrentViewModel != null)
            {
                // Mode changes are previewed on the filmstrip as soon as they happen, before
                // commit. Active reapplies the stored mode when the panel is left.
                mFilmstripControl.ApplyQueueMode(mCurrentViewModel.Mode);
            }
        }

        private void btnSavePath_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current path. Its result is copied back whether the user
            // confirms or cancels; on cancel, SelectedPath is normally still the starting path.
            folderBrowserDialogSave.SelectedPath = txtSavePath.Text;
            folderBrowserDialogSave.Description = Resources.EZBuilderView.SelectFolderForSavedResultImages;
            folderBrowserDialogSave.ShowDialog();
            txtSavePath.Text = folderBrowserDialogSave.SelectedPath;
        }

        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // Editing requires modify permission on both the InSight side and the Explorer side.
            // Either one missing disables the whole settings panel.
            pnlAnchorHelp1.Enabled = inSightUser.HasModifyPermission("IS.CFG") && explorerUser.HasModifyPermission("ISE.CFG");
        }
        bool IEasyBuilderStateControl.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        bool IEasyBuilderStateControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }
    }
}
