using System;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.PlugIn;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.UserInterface;
using ResourceStrings = Cognex.Telvaren.PlugIn.TestRun.Properties.Strings;
using ResourceImages = Cognex.Telvaren.PlugIn.TestRun.Properties.Resources;

namespace Cognex.Telvaren.PlugIn.TestRun
{
    /// <summary>
    /// Test Run Plug-In.
    /// </summary>
    public class TelvarenVisionJobValidationPlugIn : TelvarenPlugInBase
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelvarenVisionJobValidationPlugIn() { }

        #endregion

        #region TelvarenPlugInBase Overrides

        // These are all the plug-in actions. Run and Options
        private TelvarenVisionJobValidationPlugInAction[] _actions = new TelvarenVisionJobValidationPlugInAction[] { new TelvarenVisionJobValidationPlugInAction() };
        /// <summary>
        /// Returns the collection of plug-in actions (Run and Options) implemented by this plug-in.
        /// </summary>
        protected override ITelvarenPlugInAction[] Actions { get { return _actions; } }

        private TelvarenTestRunPlugInSettings _settings = new TelvarenTestRunPlugInSettings();
        /// <summary>
        /// Gets or sets the instance of this plug-in's settings.
        /// </summary>
        protected override ICloneable Settings
        {
            get { return _settings; }
            // A value of any other type is silently ignored, so the current settings remain in
            // place.
            set { if (value is TelvarenTestRunPlugInSettings) _settings = value as TelvarenTestRunPlugInSettings; }
        }

        /// <summary>
        /// Loads the plug-in's saved user settings
        /// </summary>
        protected override void LoadSettings()
        {
            base.LoadSettings(typeof(TelvarenTestRunPlugInSettings));
        }

        #endregion
    }

    /// <summary>
    /// This a Plug-In action that performs a Run or Options operation.
    /// </summary>
    public class TelvarenVisionJobValidationPlugInAction : TelvarenPlugInActionBase
    {
        #region Members

        private bool _visible = false;
        private bool _enabled = false;
        private Control _invokingScreen = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelvarenVisionJobValidationPlugInAction()
            : base(TelvarenPlugInUsage.RunMode, "RUN", "VVTR_PC_SL", "Operator", TelvarenImage.CacheBitmap(ResourceImages.TestRunIcon)) { }

        #endregion

        #region TelvarenPlugInActionBase Overrides

        /// <summary>
        /// Gets the primary string that identifies this Plug-In Action to the user.
        /// </summary>
        protected override string Label { get { return ResourceStrings.TestRunTM; } }

        /// <summary>
        /// Gets a value indicating whether the Plug-In Action should be enabled.
        /// </summary>
        protected override bool Enabled
        {
            get
            {
                // Enabled should not be true unless the Visible criteria is also true.
                if (!base.Enabled || SysGroup == null)
                {
                    _enabled = false;
                    return false;
                }

                // _enabled is reset on every read; it stays true only while a connection
                // qualifies, and SetContext relies on the last value read.
                _enabled = false;

                if (SysGroup != null && (SysGroup.SystemState & TelvarenSystemState.Online) == TelvarenSystemState.Online)
                {
                    foreach (TelvarenSystemConnection connection in SysGroup.Connections)
                    {
                        ITelvarenSystem connectedSys = connection.ConnectedSystem;
                        // A system counts only when it is initialized and not downgraded, and the
                        // downgrade check on its access service below must also pass.
                        if (connectedSys != null && (connectedSys.SystemState & TelvarenSystemState.Online) == TelvarenSystemState.Online
                            // Check for DowngradeMode
                            && !(connectedSys is ITelvarenAccessDowngradable && ((ITelvarenAccessDowngradable)connectedSys).AccessDowngraded))
                        {
                            ITelvarenVisionValidationService visionValSvc = connectedSys.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                            ITelvarenAccessDowngradable _accessDowngradable = connectedSys.GetService(typeof(ITelvarenAccessDowngradable)) as ITelvarenAccessDowngradable;
                            // A missing downgrade service is treated as not downgraded, so such
                            // systems still enable the action.
                            if (visionValSvc != null && visionValSvc.HasSpecification && (_accessDowngradable == null || !_accessDowngradable.AccessDowngraded))
                            {
                                _enabled = true;
                                break;
                            }
                        }
                    }
                }

                return _enabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Plug-In Action should be visible.
        /// </summary>
        protected override bool Visible { get { return Show && _visible; } }

        /// <summary>
        /// Set current plug-in context.
        /// </summary>
        /// <param name="context"></param>
        protected override void SetContext(TelvarenPlugInContext context)
        {
            // Detaching before base.SetContext replaces the group prevents a handler being left on
            // the old group and firing twice later.
            if (SysGroup != null)
                SysGroup.SystemStateChanged -= new EventHandler(system_SystemStateChanged);

            base.SetContext(context);

            // The handler is attached only when connections exist, so a context with none never
            // subscribes to the new group.
            if (context.Connections != null && context.Connections.Length > 0)
                SysGroup.SystemStateChanged += new EventHandler(system_SystemStateChanged);

            bool oldVisible = _visible;
            _visible = false;
            // Check we are in the Design View with connections
            if (context.Connections != null)
                foreach (ITelvarenSystemConnection connection in context.Connections)
                {
                    ITelvarenSystem connectedSys = connection.ConnectedSystem;
                    // Check the actual connected system
                    bool connected = connectedSys != null && connectedSys.Connected;
                    if (connected)
                    {
                        ITelvarenVisionValidationService visionValSvc = connectedSys.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                        // we must have something (QV hardware or sim) connected to display the run plug-in
                        connected = connected && visionValSvc != null && !String.IsNullOrEmpty(visionValSvc.VisionValidationSpecification);
                    }
                    if (connected)
                    {
                        _visible = true;
                        break;
                    }
                }

            // A context change during a run re-applies standby to the invoking screen, which
            // covers views that may have been rebuilt under the new context.
            if (_invokingScreen != null)
                GoToStandby(_invokingScreen, true);


            bool oldEnabled = _enabled;
            // Check if the work has been done to change the Enabled state and issue the correct event
            if (oldVisible != _visible || oldEnabled != this.Enabled)
                OnVisibleStateChanged();
        }

        /// <summary>
        /// Any state change on the group only raises the event; Visible and Enabled are re-read by
        /// the host.
        /// </summary>
        private void system_SystemStateChanged(object sender, EventArgs e)
        {
            OnVisibleStateChanged();
        }

        /// <summary>
        /// Performs the Test Run action. This method must be overridden by the derived Plug-In Action.
        /// </summary>
        protected override void PerformAction()
        {
            // Regardless of anything else, done if not Enabled
            if (!Enabled)
            {
                // Completion is always reported, even when nothing runs, so the host is not left
                // waiting on this action.
                OnActionCompleted();
                return;
            }

            // Display unlicensed message here.
            if (!base.Licensed)
            {
                TelvarenControl ctl = ScreenContainer.CurrentScreen as TelvarenControl;
                string prefix = ResourceStrings.NoLicenseAvailable, suffix = ResourceStrings.InstallLicenseRequest;
                MessageBoxButtons btns = MessageBoxButtons.OK;
                TelvarenMessageBox.Show(ctl, prefix, suffix, btns,
                    new TelvarenScreenClosedHandler(delegate(TelvarenDialogResult result) { OnActionCompleted(); }));
                return;
            }

            _invokingScreen = ScreenContainer.CurrentScreen as Control;
            // Views on the invoking screen are put on standby before any validation session
            // starts; the close handler reverses both in the opposite order.
            GoToStandby(_invokingScreen, true);
            BeginSession();
            // The run screen receives the same settings instance held by the plug-in, so any
            // change it makes to that object is seen by the plug-in.
            TelvarenTestRunPlugInScreen newScreen = new TelvarenTestRunPlugInScreen(PlugIn.Settings as TelvarenTestRunPlugInSettings, SysGroup);
            newScreen.Unlicensed = false;
            ScreenContainer.ShowScreen(newScreen,
                new TelvarenScreenClosedHandler(
                    delegate(TelvarenDialogResult result)
                    {
                        // Ending sessions before clearing standby mirrors the start order, so no
                        // view leaves standby while a session is still open.
                        EndSession();
                        OnActionCompleted();
                        GoToStandby(_invokingScreen, false);
                        // Cleared so that a later SetContext no longer tries to put this screen's
                        // views on standby once the run has closed.
                        _invokingScreen = null;
                    }
                ));
        }

        private void BeginSession()
        {
            // Sessions are begun on every connected system offering the service, without checking
            // the specification or downgrade state that Enabled uses.
            foreach (TelvarenSystemConnection connection in SysGroup.Connections)
            {
                if (connection.ConnectedSystem == null)
                    continue;

                ITelvarenVisionValidationService visionValSvc = connection.ConnectedSystem.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                if (visionValSvc != null)
                    visionValSvc.BeginSession();
            }
        }

        private void EndSession()
        {
            foreach (TelvarenSystemConnection connection in SysGroup.Connections)
            {
                if (connection.ConnectedSystem == null)
                    continue;

                ITelvarenVisionValidationService visionValSvc = connection.ConnectedSystem.GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
                if (visionValSvc != null)
                    visionValSvc.EndSession();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this plug-in supports the Setup() method. The default implementation returns false.
        /// If this plug-in action implements this method, when this action is requested as the default Options action, if Setup
        /// is supported, this method will be called. If Setup() is not supported, no operation is performed.
        /// </summary>
        protected override bool SupportsSetup { get { return true; } }

        /// <summary>
        /// Optional method to open a user interface to configure the plug-in. 
        /// If this plug-in implements this method, when this action is requested as the default Options action, this method will be called.
        /// If this plug-in does not implement this method, it does not need to override the SupportsSetup switch. This method will only
        /// be invoked if the SupportsSetup switch is true, which by default is false.
        /// </summary>
        /// <param name="container">Reference to the ScreenContainer that can be used to present configuration UI to the end user.</param>
        protected override void Setup(ITelvarenScreenContainer container)
        {
            TelvarenTestRunOptionsScreen scrn = new TelvarenTestRunOptionsScreen(PlugIn.Settings as TelvarenTestRunPlugInSettings, Licensed);
            container.ShowScreen(scrn,
                new TelvarenScreenClosedHandler(
                    delegate(TelvarenDialogResult result)
                    {
                        if (result == TelvarenDialogResult.OK)
                        {
                            // Settings are replaced and saved only on OK; a cancelled options
                            // screen leaves the current settings unchanged.
                            PlugIn.Settings = scrn.Settings;
                            PlugIn.SaveSettings();
                        }
                    }));
        }

        private int GoToStandby(Control baseControl, bool standby)
        {
            int result = 0;
            // Returns the number of views switched; a null or disposed screen switches none.
            if (baseControl == null || baseControl.IsDisposed)
                return 0;
            foreach (Control c in baseControl.Controls)
            {
                // Descent stops at a view control, so views nested inside another view control are
                // not touched.
                if (c is TelvarenViewControl)
                {
                    TelvarenViewControl viewCtl = c as TelvarenViewControl;
                    Cognex.Telvaren.View.Implementation.TelvarenView view = viewCtl != null ? viewCtl.View as Cognex.Telvaren.View.Implementation.TelvarenView : null;
                    if (view != null)
                    {
                        view.Standby = standby;
                        result++;
                    }
                }
                else if (c.Controls.Count > 0)
                    result += GoToStandby(c, standby);
            }
            return result;
        }

        #endregion
    }
}
