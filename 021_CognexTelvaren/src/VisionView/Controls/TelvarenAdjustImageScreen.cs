/*
 * Shows a live view of the connected systems and lets the operator toggle live acquisition for
 * focusing, open a zoom/pan screen, rotate the image and run plug-in actions, then close with OK
 * or Cancel. The constructor puts the given connections in a private system group, binds its
 * services and snapshots each system's zoom/pan and flip/rotate settings. BindServices rebuilds
 * the display and enables controls from the operator-control flags and connection count, and
 * reruns when the group's services change. OK re-snapshots and saves; closing writes the snapshot
 * back and stops live acquisition, so changes made without OK are reverted.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.PlugIn;
using Cognex.VisionView.Common;
using TelvarenDefaultOperatorControls = Cognex.VisionView.Common.TelvarenOperatorControls;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// This screen presents zoom/pan, flip/rotate, focus, and plugin controls.
    /// </summary>
    /// <remarks>
    ///This is an internal control.  Its contents and behavior could change at any time.  We do not support anyone
    ///using or relying on this class.
    /// </remarks> 
    internal partial class TelvarenAdjustImageScreen: TelvarenScreen
    {
        /// <summary>
        /// Stays null if only the parameterless constructor runs; BindServices then counts it as a
        /// single connection.
        /// </summary>
        private TelvarenSystemConnection[] _activeConnections = null;
        /// <summary>
        /// Snapshot of each system's zoom/pan settings, keyed by the system address string, filled
        /// by CopySettings and written back in OnClosed.
        /// </summary>
        private Dictionary<string, TelvarenZoomPanSettings> _ZoomPanSettings = new Dictionary<string, TelvarenZoomPanSettings>();
        /// <summary>
        /// Snapshot of each system's flip and rotation, keyed the same way, with rotation stored as
        /// RotateAngle divided by 90.
        /// </summary>
        private Dictionary<string, TelvarenFlipRotateSettings> _FlipRotateSettings = new Dictionary<string, TelvarenFlipRotateSettings>();
        /// <summary>
        /// Private group holding only the connections handed to this screen; its services and views
        /// drive the rest of the class, and Dispose sets it to null.
        /// </summary>
        private TelvarenSystemGroup _systemGroup = new TelvarenSystemGroup(new TelvarenSystemInformation("telvaren-systemgroup://AllSystems", null, "", "", "", "AllSystems", Strings.AllSensors, null, "", null));
        /// <summary>
        /// Every connection view found in the current display tree; rebuilt by BindServices and the
        /// source of _flipRotateControllers.
        /// </summary>
        private List<TelvarenSystemConnectionView> _connectionViews = new List<TelvarenSystemConnectionView>();
        /// <summary>
        /// One zoom/pan controller per entry of _connectionViews, in the same order; each rotate
        /// click is sent to all of them.
        /// </summary>
        private ITelvarenZoomPanViewControllerService[] _flipRotateControllers = null;
        /// <summary>
        /// Non-null only while the Focus operator control is enabled and the group offers the
        /// service; its LiveAcquisitionPossibleChanged subscription moves with it whenever it is
        /// replaced.
        /// </summary>
        private ITelvarenLiveAcquisitionService _liveAcquisitionService = null;
        /// <summary>
        /// Ties btnOK and btnCancel to this screen and routes OK through btnOK_Click.
        /// </summary>
        private TelvarenOKCancelPresenter _closePresenter;

        public TelvarenAdjustImageScreen()
        {
            InitializeComponent();
            // Runs before the control order is locked, so the plug-in buttons are already children
            // of mcpControls when the More button is created for btnFocus.
            AddPlugInControls();
            mcpControls.LockControlOrder(mcpControls.CreateMoreButton(btnFocus));
            mcpControls.MoreButton.ForeColor = System.Drawing.Color.Gold;
            QuickTransition = true;
            _closePresenter = new TelvarenOKCancelPresenter((TelvarenScreen)this, btnOK, btnCancel, btnOK_Click, null);
            //Need to notify controls if screen container changes
            ScreenContainerChanged += new EventHandler(UpdatePlugInControlContext);
            //Need to notify controls when online button changes
            btnFocus.LatchedChanged += new EventHandler(UpdatePlugInControlContext);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenAdjustImageScreen" /> class.
        /// </summary>
        /// <param name="activeConnections">The active connections to be displayed in the telvaren view control.</param>
        public TelvarenAdjustImageScreen(TelvarenSystemConnection[] activeConnections)
            : this()
        {
            _activeConnections = activeConnections;
            _systemGroup.StatusIconStyle = TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle;
            // Cleared first so the group holds exactly the connections passed in.
            _systemGroup.ClearConnections();
            _systemGroup.AddConnections(_activeConnections);

            // Subscribed before the first bind so any later change in the group's services rebinds
            // the screen.
            _systemGroup.ServicesChanged += new EventHandler(SystemGroup_ServicesChanged);
            BindServices();
            CopySettings(false); //Copy settings before user can modify values
        }

        private void SystemGroup_ServicesChanged(object sender, EventArgs e)
        {
            BindServices();
        }
        /// <summary>
        /// Writes the snapshot back to every connected system: zoom/pan only when an entry exists
        /// for its address, flip/rotate from its stored entry, each followed by the raise call that
        /// applies it. A failure on one connection is swallowed so the others are still restored;
        /// SetFocus(false) then stops live acquisition before the base close runs.
        /// </summary>
        protected override void OnClosed()
        {
            foreach (TelvarenSystemConnection connection in _systemGroup.Connections)
            {
                try
                {
                    ITelvarenSystem sys = connection.ConnectedSystem;
                    if (sys != null)
                    {
                        ITelvarenZoomPanSettingsService zoomPan = sys.GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
                        if (zoomPan != null)
                        {
                            TelvarenZoomPanSettings zps;
                            // Looked up by the same address string CopySettings used as the key.
                            if (_ZoomPanSettings.TryGetValue(sys.SystemInformation.Address.ToString(), out zps) && zps != null)
                            {
                                zoomPan.SetZoomPanSettings(zps.ROISize, zps.Offset, zps.ZoomMode);
                                zoomPan.RaiseApplyZoomPanSettings();
                            }
                        }
                        ITelvarenFlipRotateSettingsService flipRotate = sys.GetService(typeof(ITelvarenFlipRotateSettingsService)) as ITelvarenFlipRotateSettingsService;
                        if (flipRotate != null)
                        {
                            TelvarenFlipRotateSettings frs;
                            _FlipRotateSettings.TryGetValue(sys.SystemInformation.Address.ToString(), out frs);
                            flipRotate.SetFlipAndRotate(frs.Flip, frs.Rotates);
                            flipRotate.RaiseApplyFlipRotateSettings();
                        }
                    }
                }
                catch (Exception) { }
            }
            SetFocus(false);
            base.OnClosed();
        }
        /// <summary>
        /// Detaches every handler this class attached and nulls _systemGroup, after which
        /// BindServices and SetFocus return early if still called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_liveAcquisitionService != null)
                {
                    _liveAcquisitionService.LiveAcquisitionPossibleChanged -= new EventHandler(LiveAcquisitionService_LiveAcquisitionPossibleChanged);
                    _liveAcquisitionService = null;
                }
                foreach (TelvarenSystemConnectionView connectionView in _connectionViews)
                    connectionView.ViewsUpdated -= new EventHandler(TelvarenAdjustImageScreen_ViewsUpdated);
                if (_systemGroup != null)
                {
                    _systemGroup.ServicesChanged -= new EventHandler(SystemGroup_ServicesChanged);
                    _systemGroup.ClearConnections();
                    _systemGroup = null;
                }
                if (components != null) 
				{
					components.Dispose();
				}
            }
            base.Dispose( disposing );
        }
        private void BindServices()
        {
            // Reached from the constructor and from ServicesChanged; does nothing once the group
            // is disposed or when it holds no connections.
            if (_systemGroup == null || _systemGroup.Connections.Length == 0)
                return;//Must have fully initialized telvaren system to call this method

            // The old subscription is dropped first so repeated rebinding leaves at most one
            // handler on the service.
            if (_liveAcquisitionService != null)
            {
                _liveAcquisitionService.LiveAcquisitionPossibleChanged -= new EventHandler(LiveAcquisitionService_LiveAcquisitionPossibleChanged);
                _liveAcquisitionService = null;
            }

            //figure out if the user should be allowed to set focus
            if ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenDefaultOperatorControls.Focus) != 0)
                _liveAcquisitionService = _systemGroup.GetService(typeof(ITelvarenLiveAcquisitionService)) as ITelvarenLiveAcquisitionService;
            if (_liveAcquisitionService != null)
            {
                _liveAcquisitionService.LiveAcquisitionPossibleChanged += new EventHandler(LiveAcquisitionService_LiveAcquisitionPossibleChanged);
                // Enabled follows LiveAcquisitionPossible, and SetFocus reapplies the current
                // latch state to the newly bound service.
                btnFocus.Enabled = _liveAcquisitionService.LiveAcquisitionPossible;
                SetFocus(btnFocus.Latched);
            }
            else
            {
                // Without the service the focus button is disabled, unlatched and inactive
                // together.
                btnFocus.Enabled = btnFocus.Latched = btnFocus.Active = false;
            }

            //Determine if there is only 1 connection
            bool singleConnection = _activeConnections == null || _activeConnections.Length == 1;

            //Enable / Disable zoom/pan
            if (singleConnection && 
                ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenDefaultOperatorControls.ZoomPan) != 0))
                btnZoomPan.Enabled = btnZoomPan.Active = true;
            else
                btnZoomPan.Enabled = btnZoomPan.Active = false;

            //Enable / Disable flip/rotate
            if (singleConnection &&
                ((TelvarenVisionViewSettings.CurrentSettings.OperatorControls & TelvarenDefaultOperatorControls.FlipRotate) != 0))
                grpRotate.Enabled = grpRotate.Active = true;
            else
                grpRotate.Enabled = grpRotate.Active = false;

            //Setup the view
            foreach (TelvarenSystemConnectionView connectionView in _connectionViews)
                connectionView.ViewsUpdated -= new EventHandler(TelvarenAdjustImageScreen_ViewsUpdated);
            // Old views and controllers are discarded before the new view tree is created and
            // walked.
            _connectionViews.Clear();
            _flipRotateControllers = null;
            // More than one connection requests the "ImageOnly" layout, otherwise the default
            // layout (null); for example two connections give "ImageOnly".
            telvarenDisplay.View = _systemGroup.CreateView(_systemGroup.Connections.Length > 1 ? "ImageOnly" : null);
            //Support systems with no image (Profilers)
            if (!ContainsImageView(telvarenDisplay.View))
            {
                // When the default layout contains no TelvarenImageView at any depth, the screen
                // falls back to the "ImageOnly" layout.
                telvarenDisplay.View = _systemGroup.CreateView("ImageOnly");
            }
            // Must run before the controller loop below, which reads _connectionViews.
            AggregateConnectionViews(telvarenDisplay.View);
            DisableViewControls(telvarenDisplay.View);
            //Gather the zoom/pan controllers that support flip/rotate
            System.Collections.ArrayList rotateControllers = new System.Collections.ArrayList();
            for (int i = 0; i < _connectionViews.Count; i++)
            {
                // One controller per connection view, kept in the same order.
                rotateControllers.Add((ITelvarenZoomPanViewControllerService)_connectionViews[i].GetService(typeof(ITelvarenZoomPanViewControllerService)));
            }
            _flipRotateControllers = (ITelvarenZoomPanViewControllerService[])rotateControllers.ToArray(typeof(ITelvarenZoomPanViewControllerService));
            // Plug-in buttons get a fresh context, then the panel is arranged after the Enabled
            // and Active changes above.
            UpdatePlugInControlContext(this, EventArgs.Empty);
            mcpControls.Arrange();
        }

        private void LiveAcquisitionService_LiveAcquisitionPossibleChanged(object sender, EventArgs e)
        {
            try
            {
                // Only Enabled is updated; the latch and the live acquisition state are left
                // unchanged, and errors are logged instead of escaping the event.
                btnFocus.Enabled = (_liveAcquisitionService != null) && _liveAcquisitionService.LiveAcquisitionPossible;
            }
            catch (Exception x)
            {
                TelvarenApplication.LogCriticalException("LiveAcquisitionService_LiveAcquisitionPossibleChanged", x);
            }
        }

        //Unfortunately while we encapsulate the system group, we cannot encapsulate the layout 
        //information because our layouts identify connection by index in the TelvarenSystemGroup.Connections.
        //This means the layout file requires a particular order for connections.  This order can change
        //if the user adds a connection group (via IDE), which clears out the _factoryConnections.
        //Because of above, we aggregate our own list of connection views independent of our encapsulated
        //TelvarenSystemGroup version
        private void AggregateConnectionViews(ITelvarenView view)
        {
            // Depth-first walk that appends every TelvarenSystemConnectionView reached through
            // TelvarenAggregateView children; the walk stops at a connection view, ignores other
            // view types and never clears the list itself.
            if (view is TelvarenSystemConnectionView)
            {
                _connectionViews.Add(view as TelvarenSystemConnectionView);
            }
            else if (view is TelvarenAggregateView)
            {
                foreach (ITelvarenView child in (view as TelvarenAggregateView).GetViews())
                {
                    AggregateConnectionViews(child);
                }
            }
        }
        /// <summary>
        /// Traced case by case, this returns false for every input: a disabled view returns its
        /// false Enabled, and an enabled one resets the flag to false and ORs in children that also
        /// return false. The effect is that each enabled view becomes disabled unless it is a
        /// TelvarenScrollBarView, the walk does not go below an already disabled view, and enabled
        /// connection views get a ViewsUpdated handler that reruns it.
        /// </summary>
        private bool DisableViewControls(ITelvarenView view)
        {
            bool enabled = view.Enabled;
            //Walk from the bottom up to determine if this is an active leaf
            if (enabled)
            {
                if (view is TelvarenSystemConnectionView)
                {
                    (view as TelvarenSystemConnectionView).ViewsUpdated += new EventHandler(TelvarenAdjustImageScreen_ViewsUpdated);
                }
                enabled = false;
                if (view is TelvarenAggregateView)
                {
                    foreach (ITelvarenView child in (view as TelvarenAggregateView).GetViews())
                    {
                        enabled |= DisableViewControls(child);
                    }
                }
                view.Enabled = enabled || (view is TelvarenScrollBarView);
            }
            return enabled;
        }

        private void TelvarenAdjustImageScreen_ViewsUpdated(object sender, EventArgs e)
        {
            // Reapplies the walk to the view that raised the event; any exception is discarded.
            try { DisableViewControls(sender as ITelvarenView); } catch (Exception) { }
        }
        /// <summary>
        /// Returns true only after showing a confirmation because the group's SoftOnline is
        /// anything but False; the caller then stops and the dialog finishes the work. Yes sets
        /// SoftOnline to False and calls SetFocus(true) again, which now gets false here and starts
        /// live acquisition; No unlatches btnFocus. Without either service no dialog is shown and
        /// false is returned.
        /// </summary>
        private bool QueryOnlineChange()
        {
            ITelvarenLiveAcquisitionService liveAcquisitionService = _systemGroup.GetService(typeof(ITelvarenLiveAcquisitionService)) as ITelvarenLiveAcquisitionService;
            if (liveAcquisitionService != null)
            {
                TelvarenScreenClosedHandler confirmHandler = null;
                ITelvarenOnlineOfflineService onlineService = _systemGroup.GetService(typeof(ITelvarenOnlineOfflineService)) as ITelvarenOnlineOfflineService;
                if (onlineService != null && onlineService.SoftOnline != TelvarenCondition.False)
                {
                    TelvarenMessageBox.Show(this, Strings.TakingSensorsOffline, Strings.AreYouSure,
                            System.Windows.Forms.MessageBoxButtons.YesNo, confirmHandler ?? (confirmHandler = delegate(TelvarenDialogResult result)
                            {
                                if (result == TelvarenDialogResult.Yes)
                                {
                                    try
                                    {
                                        onlineService.SoftOnline = TelvarenCondition.False;
                                        SetFocus(true);
                                    }
                                    catch (Exception x)
                                    {
                                        TelvarenTrace.TraceError("Setting SoftOnline: " + x.Message);
                                    }
                                }
                                else
                                    btnFocus.Latched = false;
                            }));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Re-snapshots the current values so OnClosed writes back what was accepted, and saves
        /// each system's settings.
        /// </summary>
        private void btnOK_Click(object sender, CancelEventArgs e)
        {
            CopySettings(true);
        }

        /// <summary>
        /// Acts only while the bound service reports LiveAcquisitionEnabled: sets live acquisition
        /// on or off and picks the image quality, the configured live quality when on and
        /// HighestQuality when off. Turning on first goes through QueryOnlineChange, which may
        /// defer the call until the dialog is answered. The group's image configuration service is
        /// preferred, otherwise each connected system's own service is used.
        /// </summary>
        private void SetFocus(bool condition)
        {
            if (_systemGroup != null)
            {
                if (condition && QueryOnlineChange())
                    return;
                if (_liveAcquisitionService != null && _liveAcquisitionService.LiveAcquisitionEnabled)
                {
                    try
                    {
                        _liveAcquisitionService.LiveAcquisition = condition ? TelvarenCondition.True : TelvarenCondition.False;
                        //Check for a group image config service
                        ITelvarenImageConfigureService imageConfig = _systemGroup.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
                        if (imageConfig != null)
                        {
                            //Group service was found set the Image Quality
                            TelvarenImageConfiguration config = imageConfig.ImageConfiguration;
                            // The configuration is read, only ImageQuality is changed, and it is
                            // assigned back so the service receives the change.
                            config.ImageQuality = condition ? TelvarenVisionViewSettings.CurrentSettings.LiveImageQuality : TelvarenImageQuality.HighestQuality;
                            imageConfig.ImageConfiguration = config;
                        }
                        else
                        {
                            //No group service for image config found, set it on each connection
                            foreach (TelvarenSystemConnection connection in _systemGroup.Connections)
                            {
                                ITelvarenSystem sys = (connection as TelvarenSystemConnection) == null ? null : connection.ConnectedSystem;
                                if (sys != null)
                                {
                                    imageConfig = sys.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
                                    if (imageConfig != null)
                                    {
                                        TelvarenImageConfiguration config = imageConfig.ImageConfiguration;
                                        config.ImageQuality = condition ? TelvarenVisionViewSettings.CurrentSettings.LiveImageQuality : TelvarenImageQuality.HighestQuality;
                                        imageConfig.ImageConfiguration = config;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        TelvarenTrace.TraceError("Exception setting LiveAcquisition: " + x.Message);
                    }
                }
            }
        }

        private void btnFocus_Click(object sender, EventArgs e)
        {
            try
            {
                // The latch flips before SetFocus so the LatchedChanged handler gives plug-in
                // buttons the new state; a declined dialog later unlatches it again.
                btnFocus.Latched = !btnFocus.Latched;
                SetFocus(btnFocus.Latched);
            }
            catch (Exception x)
            {
                TelvarenApplication.LogCriticalException("btnFocus_ValueChanged", x);
            }
        }

        private void btnZoomPan_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the zoom/pan screen only for exactly one connection, and its result is
                // ignored.
                if (_activeConnections.Length == 1)
                {
                    TelvarenZoomPanScreen TelvarenScreen = new TelvarenZoomPanScreen(_activeConnections);
                    ScreenContainer.ShowScreen(TelvarenScreen, delegate(TelvarenDialogResult result)
                        {
                        });
                }
            }
            catch (Exception x)
            {
                TelvarenApplication.LogCriticalException("btnZoomPan_Click", x);
            }
        }

        private void btnRotateCW_Click(object sender, EventArgs e)
        {
            try
            {
                // Null until BindServices has built it; every controller rotates once per click,
                // so all connection views turn together.
                if (_flipRotateControllers != null)
                {
                    for (int i = 0; i < _flipRotateControllers.Length; i++)
                    {
                        _flipRotateControllers[i].RotateClockwise();
                    }
                }
            }
            catch (Exception x)
            {
                TelvarenApplication.LogCriticalException("btnRotateCW_Click", x);
            }
        }

        private void btnRotateCCW_Click(object sender, EventArgs e)
        {
            try
            {
                if (_flipRotateControllers != null)
                {
                    for (int i = 0; i < _flipRotateControllers.Length; i++)
                    {
                        _flipRotateControllers[i].RotateCounterClockwise();
                    }
                }
            }
            catch (Exception x)
            {
                TelvarenApplication.LogCriticalException("btnRotateCCW_Click", x);
            }
        }

        /// <summary>
        /// Rebuilds both snapshots from every connected system, keyed by address string; rotation
        /// is stored as RotateAngle/90, so 270 gives 3. With save set, each system also saves its
        /// settings. A failure is logged per connection and the loop continues; two connections
        /// with the same address make Add throw for the second, which skips the rest of its steps.
        /// </summary>
        private void CopySettings(bool save)
        {
            //Clear since maybe called multiple times
            _ZoomPanSettings.Clear();
            _FlipRotateSettings.Clear();
            foreach (TelvarenSystemConnection connection in _systemGroup.Connections)
            {
                try
                {
                    ITelvarenSystem sys = connection.ConnectedSystem;
                    if (sys != null)
                    {
                        string sysKey;
                        ITelvarenZoomPanSettingsService zoomPan = sys.GetService(typeof(ITelvarenZoomPanSettingsService)) as ITelvarenZoomPanSettingsService;
                        if (zoomPan != null)
                        {
                            sysKey = sys.SystemInformation.Address.ToString();
                            TelvarenZoomPanSettings zps = new TelvarenZoomPanSettings(sysKey, zoomPan);
                            _ZoomPanSettings.Add(sysKey, zps);
                        }
                        ITelvarenFlipRotateSettingsService flipRotate = sys.GetService(typeof(ITelvarenFlipRotateSettingsService)) as ITelvarenFlipRotateSettingsService;
                        if (flipRotate != null)
                        {
                            sysKey = sys.SystemInformation.Address.ToString();
                            TelvarenFlipRotateSettings frs = new TelvarenFlipRotateSettings(sysKey, flipRotate.Flip, flipRotate.RotateAngle/90);
                            _FlipRotateSettings.Add(sysKey, frs);
                        }
                        if (save)
                        {
                            ITelvarenSystemSettingsService settings = sys.GetService(typeof(ITelvarenSystemSettingsService)) as ITelvarenSystemSettingsService;
                            if (settings != null)
                                settings.SaveSystemSettings();
                        }
                    }
                }
                catch (Exception x)
                {
                    TelvarenTrace.TraceError("Copying or saving system settings: " + x.Message);
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns true at the first TelvarenImageView found under any
        /// nesting of aggregate views; every other view type counts as a leaf without one.
        /// </summary>
        private bool ContainsImageView(ITelvarenView view)
        {
            if (view is TelvarenImageView)
                return true;
            TelvarenAggregateView aggregateView = view as TelvarenAggregateView;
            if (aggregateView != null)
            {
                ITelvarenView[] childViews = aggregateView.GetViews();
                foreach (ITelvarenView childView in childViews)
                {
                    if (ContainsImageView(childView))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs once from the constructor, adding one button per plug-in action registered for
        /// EditingAndAlignment, named after the action; nothing is added when there is no plug-in
        /// manager.
        /// </summary>
        private void AddPlugInControls()
        {
            ITelvarenPlugInManager plugInManager = TelvarenApplication.GetPlugInManager();
            if (plugInManager == null)
                return;
            ITelvarenPlugInAction[] actions = plugInManager.GetPlugInActions(TelvarenPlugInUsage.EditingAndAlignment);
            foreach (ITelvarenPlugInAction action in actions)
            {
                TelvarenButton button = new TelvarenPlugInActionButton(action, btnFocus);
                button.Name = action.Name;
                mcpControls.Controls.Add(button);
            }
        }

        /// <summary>
        /// Gives every plug-in button in mcpControls a new context built from the current
        /// connections, screen container and focus latch, skipping other children; runs on
        /// ScreenContainerChanged, on the focus latch change and at the end of BindServices.
        /// </summary>
        private void UpdatePlugInControlContext(object sender, EventArgs e)
        {
            for (int i = 0; i < mcpControls.Controls.Count; i++)
            {
                TelvarenPlugInActionButton plugInButton = mcpControls.Controls[i] as TelvarenPlugInActionButton;
                if (plugInButton != null)
                    plugInButton.SetContext(new TelvarenPlugInContext(_activeConnections, ScreenContainer, btnFocus.Latched));
            }
        }
    }
}
