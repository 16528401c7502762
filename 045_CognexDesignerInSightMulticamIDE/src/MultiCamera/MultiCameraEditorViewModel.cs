/*
 * Drives a multi-camera editor. Assigning a MultiCameraBlock creates one SolmetorInSightDisplay
 * and one DeviceItem per camera slot, hooks the display events, and builds the Devices list the
 * view shows, either tiled or as a single display. The group acquire, live and saturation actions
 * fan out to the displays, and change events from the displays fold back into the group toggle
 * states. A results provider from ResultProviderFactory feeds output pin image URLs into the
 * matching displays. OnClose stops live mode, writes display image settings back to the block, and
 * releases the displays and actions; bindings learn of changes through PropertyChanged and
 * StatusInformationChanged.
 */
using Cognex.Designer.InSight.Multicam.Device;
using InSightDevice = Cognex.Designer.InSight.Multicam.Device.InSightDevice; // 332 holds an internal InSightDevice in Cognex.InSight.Controls.Display
using Cognex.Designer.Remote;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Threading;

using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.InSight.Multicam.IDE.MultiCamera
{
    /// <summary>
    /// PropertyChanged is raised only for CurrentDisplay, NumberOfColumns and Devices. Status text
    /// has its own StatusInformationChanged event.
    /// </summary>
    public class MultiCameraEditorViewModel : INotifyPropertyChanged
    {
        #region Variables

        // Array of SolmetorInSightDisplay controls, one for each camera of the block.
        private SolmetorInSightDisplay[] _displays;

        // All device items, one for each display.
        private List<DeviceItem> _displayDevices;

        /// <summary>
        /// Backs GroupAcquire. Its enabled state is set by SetActionEnabled together with the other
        /// two group actions.
        /// </summary>
        private readonly SolmetorAction _groupAcquireAction;

        /// <summary>
        /// Backs GroupLive. Toggling it runs LiveModeActivated or LiveModeDeactivated, and
        /// UpdateGroupLive sets its activated state from the displays.
        /// </summary>
        private readonly SolmetorActionToggle _groupLiveAction;

        /// <summary>
        /// Backs GroupShowSaturation. It works like the live toggle, with UpdateGroupShowSaturation
        /// deriving its state from the displays.
        /// </summary>
        private readonly SolmetorActionToggle _groupShowSaturationAction;

        /// <summary>
        /// Backs TileDisplays. Activated means all included cameras are tiled; deactivated means
        /// only the selected one is shown. SetActionEnabled leaves this action untouched, so it
        /// stays enabled in run mode.
        /// </summary>
        private readonly SolmetorActionToggle _tileDisplaysAction;

        // Device item that was selected when switching to single display mode.
        private DeviceItem _deviceItem;

        /// <summary>
        /// Used by UpdateResultsProvider; while it is null no results provider is created.
        /// </summary>
        private IResultProviderFactory _resultProviderFactory;
        /// <summary>
        /// Mirrored onto every display's RunMode by the RunMode setter.
        /// </summary>
        private bool _runMode;

        /// <summary>
        /// The block being edited, or null. It is replaced only through the MultiCameraBlock
        /// setter, which rebuilds the displays.
        /// </summary>
        private MultiCameraBlock _task;
        private Dispatcher _uiDispatcher;
        /// <summary>
        /// Owned by the ResultsProvider setter, which unhooks and disposes the previous instance
        /// before storing a new one.
        /// </summary>
        private IBlockResultsProvider _resultsProvider;
        /// <summary>
        /// Reentrancy guard for UpdateDisplayResultsIfInUI; true only while an update is running.
        /// </summary>
        private bool _inUpdateResultsCallback;
        /// <summary>
        /// Backing field of SelectedDeviceItem; the selected item is coloured Cyan.
        /// </summary>
        private DeviceItem m_currentDeviceItem;
        /// <summary>
        /// The display of the selected item; exposed so the view can bind to it.
        /// </summary>
        private SolmetorInSightDisplay _currentDisplay;
        /// <summary>
        /// Column count for the layout: 1 in single display mode, about half the camera count in
        /// tile mode.
        /// </summary>
        private int _numberOfColumns;

        // The device items currently shown.
        private List<DeviceItem> _devices;

        /// <summary>
        /// Copied from the display that last raised StatusInformationChanged.
        /// </summary>
        private string _statusInformation;
        /// <summary>
        /// Updated together with _statusInformation but raises no event of its own.
        /// </summary>
        private SolmetorStatusInformationState _statusInformationState;
        #endregion

        #region Constructors

        /// <summary>
        /// The empty array and list are created first so that SetActionEnabled and the loops in
        /// OnClose have collections to work on. Assigning null to MultiCameraBlock while _task is
        /// still null runs neither branch of the setter and leaves the view model empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiCameraEditorViewModel()
        {
            this._displays = new SolmetorInSightDisplay[0];
            this._displayDevices = new List<DeviceItem>();

            // FunctionTrace returns null when tracing is off; a using statement accepts a null
            // resource.
            using (var trace = FunctionTrace(nameof(MultiCameraEditorViewModel)))
            {
                this._groupAcquireAction = new SolmetorAction(GroupAcquireExecute);
                this._groupLiveAction = new SolmetorActionToggle(LiveModeActivated, LiveModeDeactivated);
                this._groupShowSaturationAction = new SolmetorActionToggle(ShowSaturationActivted, ShowSaturationDeactivted);
                this._tileDisplaysAction = new SolmetorActionToggle(TileDisplaysActivated, TileDisplaysDeactivated);

                SolmetorAction.InitializeActionFields(this);
                // _devices is still null here, so the three group actions start disabled.
                SetActionEnabled();
                // The editor starts in tile mode, with the tile toggle enabled and activated.
                SolmetorAction.SetEnabled(this._tileDisplaysAction, true);
                SolmetorActionToggle.SetActivated(this._tileDisplaysAction, true);

                this.MultiCameraBlock = null;
            }
        }
        #endregion

        #region Methods to implement tasks and events for each buttons

        /// <summary>
        /// Runs whenever RunMode or Devices changes. For example, with three shown devices outside
        /// run mode all three group actions are enabled; with an empty or null list, or in run
        /// mode, they are disabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetActionEnabled()
        {
            bool enabled;

            // The group actions are only available when there are displays and not in run mode.
            if (!RunMode && _devices != null)
            {
                enabled = _devices.Count > 0;
            }
            else
            {
                enabled = false;
            }

            SolmetorAction.SetEnabled(this._groupAcquireAction, enabled);

            SolmetorAction.SetEnabled(this._groupLiveAction, enabled);

            SolmetorAction.SetEnabled(this._groupShowSaturationAction, enabled);
        }

        /// <summary>
        /// The order matters. Live acquisition is stopped and image settings are saved while the
        /// displays still exist, because setting MultiCameraBlock to null disposes them and sets
        /// _displays to null. Later group calls then return early on the null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnClose()
        {
            using (var trace = FunctionTrace(nameof(OnClose)))
            {
                LiveModeDeactivated();
                SaveImageProperties();

                this.MultiCameraBlock = null;
                // The block setter has already cleared the provider when a block was set. This
                // line also covers the case where there was no block.
                ResultsProvider = null;

                SolmetorAction.DisposeAllActionFields(this);

                // The items still reference displays that were just disposed and the block's
                // devices, so those references are cleared before the list is emptied.
                foreach (DeviceItem device in this._displayDevices)
                {
                    device.Display = null;
                    device.Device = null;
                }
                this._displayDevices.Clear();
                // Publishes the emptied list, which raises PropertyChanged so bound views drop
                // their items, and disables the group actions.
                this.Devices = this._displayDevices;
            }
        }

        /// <summary>
        /// Leaving the editor stops live acquisition on all displays, using the same path as
        /// turning the group live toggle off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnLostFocus()
        {
            LiveModeDeactivated();
        }

        /// <summary>
        /// Enables and disables all the displays based on the active flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDisplaysActive(bool active)
        {
            // active false sets DisableUserInput on every display, including displays that are not
            // included in the current layout.
            SolmetorInSightDisplay[] displays;

            if (this._displays == null)
            {
                return;
            }

            displays = this._displays;

            for (int i = 0; i < displays.Length; i++)
            {
                displays[i].DisableUserInput = !active;
            }
        }

        /// <summary>
        /// ManualAcquireAll
        /// </summary>
        [SolmetorToolTip(DefaultToolTipKey = "ManuallyAcquireFromAllCameras", TargetType = typeof(Designer.InSight.Multicam.IDE.Properties.Resources))]
        [SolmetorIcon("pack://application:,,,/Cognex.InSight.Controls.Wpf.ResourceData;component/Resources/Display/TriggerAll_16.png")]
        public SolmetorAction GroupAcquire
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._groupAcquireAction; }
        }

        /// <summary>
        /// Triggers a manual acquire on every display in _displays, regardless of whether its
        /// DeviceItem is included or shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GroupAcquireExecute()
        {
            SolmetorInSightDisplay[] displays;

            if (this._displays == null)
            {
                return;
            }

            displays = this._displays;

            for (int i = 0; i < displays.Length; i++)
            {
                displays[i].Edit.ManualAcquire.Execute();
            }
        }


        /// <summary>
        /// LiveMode
        /// </summary>
        [SolmetorToolTip(DefaultToolTipKey = "ContinuouslyAcquireFromAllCameras", TargetType = typeof(Designer.InSight.Multicam.IDE.Properties.Resources))]
        [SolmetorIcon("pack://application:,,,/Cognex.InSight.Controls.Wpf.ResourceData;component/Resources/Display/LiveVideoAll_16.png")]
        public SolmetorActionToggle GroupLive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._groupLiveAction; }
        }

        /// <summary>
        /// Displays that are already live are skipped, so only those whose state actually changes
        /// have their LiveAcquire toggle set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LiveModeActivated()
        {
            SolmetorInSightDisplay[] displays;
            SolmetorInSightDisplay solmetorInSightDisplay;

            if (this._displays == null)
            {
                return;
            }

            displays = this._displays;

            for (int i = 0; i < displays.Length; i++)
            {
                solmetorInSightDisplay = displays[i];

                if (solmetorInSightDisplay.Edit.LiveAcquire.Activated)
                {
                    continue;
                }

                solmetorInSightDisplay.Edit.LiveAcquire.Activated = true;
            }
        }

        /// <summary>
        /// Mirror of LiveModeActivated: only displays that are currently live are switched off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LiveModeDeactivated()
        {
            SolmetorInSightDisplay[] displays;
            SolmetorInSightDisplay solmetorInSightDisplay;

            if (this._displays == null)
            {
                return;
            }

            displays = this._displays;

            for (int i = 0; i < displays.Length; i++)
            {
                solmetorInSightDisplay = displays[i];

                if (!solmetorInSightDisplay.Edit.LiveAcquire.Activated)
                {
                    continue;
                }

                solmetorInSightDisplay.Edit.LiveAcquire.Activated = false;
            }
        }

        /// <summary>
        /// ShowSaturation
        /// </summary>
        [SolmetorIcon("pack://application:,,,/Cognex.InSight.Controls.Wpf.ResourceData;component/Resources/Display/ShowSaturation_16.png")]
        [SolmetorToolTip(DefaultToolTipKey = "ShowSaturationForAllCameras", TargetType = typeof(Designer.InSight.Multicam.IDE.Properties.Resources))]
        public SolmetorActionToggle GroupShowSaturation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._groupShowSaturationAction; }
        }

        /// <summary>
        /// Turns on saturation highlighting for each display that does not already show it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSaturationActivted()
        {
            SolmetorInSightDisplay[] displays;
            SolmetorInSightDisplay solmetorInSightDisplay;

            if (this._displays == null)
            {
                return;
            }

            displays = this._displays;
            for (int i = 0; i < displays.Length; i++)
            {
                solmetorInSightDisplay = displays[i];

                if (solmetorInSightDisplay.Edit.ShowImageSaturation.Activated)
                {
                    continue;
                }

                solmetorInSightDisplay.Edit.ShowImageSaturation.Activated = true;
            }
        }

        /// <summary>
        /// Turns off saturation highlighting only on displays that currently show it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSaturationDeactivted()
        {
            SolmetorInSightDisplay[] displays;
            SolmetorInSightDisplay solmetorInSightDisplay;

            if (this._displays == null)
            {
                return;
            }

            displays = this._displays;

            for (int i = 0; i < displays.Length; i++)
            {
                solmetorInSightDisplay = displays[i];

                if (!solmetorInSightDisplay.Edit.ShowImageSaturation.Activated)
                {
                    continue;
                }

                solmetorInSightDisplay.Edit.ShowImageSaturation.Activated = false;
            }
        }

        /// <summary>
        /// TileDisplays
        /// </summary>
        [SolmetorToolTip(DefaultToolTipKey = "TileDisplays", TargetType = typeof(Designer.InSight.Multicam.IDE.Properties.Resources))]
        [SolmetorIcon("pack://application:,,,/Cognex.InSight.Controls.Wpf.ResourceData;component/Resources/Display/Tile_16.png")]
        public SolmetorActionToggle TileDisplays
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._tileDisplaysAction; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TileDisplaysActivated()
        {
            TileDisplaysExecute();
        }

        /// <summary>
        /// Switches to single display mode showing only the selected item. With no displays nothing
        /// changes, so the previous list and column count remain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TileDisplaysDeactivated()
        {
            List<DeviceItem> allDisplayDevices;

            // Setup the list with one display device.
            allDisplayDevices = new List<DeviceItem>();

            if (_displayDevices.Count > 0)
            {
                // Remember the selected item to restore it in tile mode.
                this._deviceItem = SelectedDeviceItem;

                allDisplayDevices.Add(SelectedDeviceItem);

                this.Devices = allDisplayDevices;

                // Single display mode.
                NumberOfColumns = 1;
            }
        }

        /// <summary>
        /// Rebuilds the tiled list. It runs from the tile toggle, from the MultiCameraBlock setter
        /// and when the block's Active property changes. The first loop refreshes each slot's
        /// IsIncluded from the block; it indexes _displayDevices by slot, relying on the setter
        /// having built one item per slot. The second loop keeps only included items and refreshes
        /// their Device.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TileDisplaysExecute()
        {
            List<DeviceItem> allDisplayDevices;
            DeviceItem deviceItem;

            // Tile mode.
            allDisplayDevices = new List<DeviceItem>();

            if (this.MultiCameraBlock != null)
            {
                for (int displayIndex = 0; displayIndex < this.MultiCameraBlock.MaxNumberOfCameras; displayIndex++)
                {
                    this._displayDevices[displayIndex].IsIncluded = this.MultiCameraBlock.GetIncluded(displayIndex);
                }

                for (int displayIndex = 0; displayIndex < this._displayDevices.Count; displayIndex++)
                {
                    deviceItem = this._displayDevices[displayIndex];

                    if (!deviceItem.IsIncluded)
                    {
                        continue;
                    }

                    deviceItem.Device = GetDevice(displayIndex);
                    allDisplayDevices.Add(deviceItem);
                }
            }

            // Setup the list with all included display devices.
            this.Devices = allDisplayDevices;

            // Setup UI.
            NumberOfColumns = (this.NumberOfCameras + 1) / 2;

            // Ensure the selected item is one of the shown items.
            if (this._deviceItem == null)
            {
                if (!this.Devices.Contains(SelectedDeviceItem))
                {
                    SelectedDeviceItem = this.Devices.Count > 0 ? this.Devices[0] : null;
                }
            }
            else if (!this.Devices.Contains(this._deviceItem))
            {
                SelectedDeviceItem = this.Devices.Count > 0 ? this.Devices[0] : null;
            }

            // The remembered item is only meaningful for one return to tile mode.
            this._deviceItem = null;

            // Re-asserted because this method also runs from paths other than the toggle, such as
            // a change of Active. This keeps the toggle in tile state whenever the tiled list is
            // shown.
            SolmetorActionToggle.SetActivated(this._tileDisplaysAction, true);
        }
        #endregion

        /// <summary>
        /// GotFocus handler of each display. List.Find returns null when the focused display is not
        /// in the shown list, which clears the selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTileDisplayClick(Object sender, EventArgs e)
        {
            SolmetorInSightDisplay senderDisplay = sender as SolmetorInSightDisplay;
            SelectedDeviceItem = this.Devices.Find(
                item => item.Display == senderDisplay
            );
        }

        /// <summary>
        /// Handler when the user clicks on the camera name in tile mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnLabelMouseDown(string name)
        {
            // Selects the first shown item whose Name matches. With no match the selection is
            // cleared.
            SelectedDeviceItem = this.Devices.Find(
                item => item.Name == name
            );
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisplayLostFocus_Handler(Object sender, System.EventArgs e)
        {
            // Find the index of the display that lost the focus.
            Array.IndexOf<object>(this._displays, sender);
        }

        #region Properties
        /// <summary>
        /// Get the ResultsProviderFactory.
        /// </summary>
        public IResultProviderFactory ResultProviderFactory
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._resultProviderFactory; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._resultProviderFactory = value; }
        }

        /// <summary>
        /// Only a real change has any effect. The new mode is pushed to every display and the group
        /// actions are refreshed. Entering run mode creates a fresh results provider, which
        /// replaces and disposes the previous one; leaving run mode keeps the current provider.
        /// </summary>
        public bool RunMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._runMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SolmetorInSightDisplay[] displays;
                int i;

                if (this._runMode != value)
                {
                    this._runMode = value;

                    // Toggle all display run and edit modes.
                    if (this._displays != null)
                    {
                        displays = this._displays;

                        for (i = 0; i < displays.Length; i++)
                        {
                            displays[i].RunMode = this._runMode;
                        }
                    }

                    SetActionEnabled();

                    if (this._runMode)
                    {
                        UpdateResultsProvider();
                    }
                }
            }
        }

        /// <summary>
        /// Each call creates a new provider for the current block. It returns without touching the
        /// existing provider when either the factory or the block is missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateResultsProvider()
        {
            MultiCameraBlock block = this.MultiCameraBlock;

            if (ResultProviderFactory == null || block == null)
            {
                return;
            }

            ResultsProvider = ResultProviderFactory.CreateResultsProviderFor(block);
        }

        /// <summary>
        /// Sets the multi-camera block to use.
        /// </summary>
        public MultiCameraBlock MultiCameraBlock
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._task;
            }

            // First tears down the previous block: display handlers are unhooked before each
            // display is detached, disconnected and disposed, and the block's PropertyChanged is
            // unhooked. Then, for a non-null block, one display and one DeviceItem are built per
            // slot up to MaxNumberOfCameras. _displayDevices is cleared only when a new block is
            // set; OnClose clears it after setting null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                int i;
                SolmetorInSight inSight;

                if (this._task != null)
                {
                    // Unhook and close the displays of the previous block.
                    for (i = 0; i < this._displays.Length; i++)
                    {
                        this._displays[i].GotFocus -= OnTileDisplayClick;
                        this._displays[i].LostFocus -= DisplayLostFocus_Handler;
                        this._displays[i].LiveModeChanged -= LiveModeChangedHandler;
                        this._displays[i].ShowImageSaturationChanged -= ShowImageSaturationChangedHandler;
                        this._displays[i].KeyDown -= OnDisplayKeyDown;
                        this._displays[i].InSight = null;
                        this._displays[i].Disconnect();
                        this._displays[i].Dispose();
                    }
                    this._displays = null;

                    this._task.PropertyChanged -= MultiCameraBlock_PropertyChangedHandler;

                    // Disable results.
                    this.ResultsProvider = null;
                }

                this._task = value;

                if (this._task != null)
                {
                    this._displays = new SolmetorInSightDisplay[this._task.MaxNumberOfCameras];
                    _displayDevices.Clear();

                    for (i = 0; i < this._task.MaxNumberOfCameras; i++)
                    {
                        this._displays[i] = new SolmetorInSightDisplay
                        {
                            ShowImage = true,
                            AllowDrop = true
                        };
                        // New displays take over the current RunMode, because the RunMode setter
                        // only pushes changes to displays that exist when it runs.
                        this._displays[i].RunMode = this.RunMode;

                        inSight = this._task.GetInSight(i);
                        this._displays[i].InSight = inSight;

                        // Stored image settings are applied only to slots that have a camera. The
                        // block's ImageProperties is cast to an array and indexed by slot.
                        if (this._displays[i].InSight != null)
                        {
                            var imageDisplayProperties = InSightImageProperties.CreateImageDisplayProperties(((InSightImageProperties[])this._task.ImageProperties)[i]);
                            this._displays[i].SetImageDisplayProperties(imageDisplayProperties);
                        }

                        DeviceItem deviceItem = new DeviceItem();
                        deviceItem.Display = this._displays[i];
                        // Transparent marks the item as not selected; SelectedDeviceItem switches
                        // it to Cyan.
                        deviceItem.Color = Colors.Transparent;
                        deviceItem.Device = GetDevice(i);
                        this._displayDevices.Add(deviceItem);
                    }

                    // Handlers are hooked in a second pass, after every slot has its display and
                    // DeviceItem.
                    for (i = 0; i < this._task.MaxNumberOfCameras; i++)
                    {
                        this._displays[i].GotFocus += OnTileDisplayClick;
                        this._displays[i].LostFocus += DisplayLostFocus_Handler;
                        this._displays[i].LiveModeChanged += LiveModeChangedHandler;
                        this._displays[i].ShowImageSaturationChanged += ShowImageSaturationChangedHandler;
                        this._displays[i].KeyDown += OnDisplayKeyDown;
                        this._displays[i].StatusInformationChanged += OnDisplayStatusInformationChanged;
                    }

                    this._task.PropertyChanged += MultiCameraBlock_PropertyChangedHandler;

                    // Builds the shown list, columns and selection for the new block. A results
                    // provider is then created whenever a factory is set, whether or not RunMode
                    // is on.
                    TileDisplaysExecute();
                    UpdateResultsProvider();
                }
            }
        }

        /// <summary>
        /// Takes over the status information of the display that raised the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDisplayStatusInformationChanged(object sender, EventArgs e)
        {
            // The state is copied before the text so that StatusInformationChanged subscribers
            // read a state that matches the new text. If only the state changes and the text stays
            // the same, no event is raised.
            this._statusInformationState = ((SolmetorInSightDisplay)sender).StatusInformationState;
            this.StatusInformation = ((SolmetorInSightDisplay)sender).StatusInformation;
        }

        /// <summary>
        /// StatusInformationChanged is an event raised when the StatusInformation property is changed.
        /// </summary>
        public event EventHandler StatusInformationChanged;

        /// <summary>
        /// Gets the associated dispatcher.
        /// </summary>
        public Dispatcher Dispatcher
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._uiDispatcher; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._uiDispatcher = value; }
        }

        private IBlockResultsProvider ResultsProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._resultsProvider; }

            // The old provider is unhooked and disposed before the new one is stored, so at most
            // one provider is subscribed at a time. Assigning null only releases the current
            // provider.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._resultsProvider != null)
                {
                    this._resultsProvider.ResultsChanged -= ResultsChanged;
                    ((IDisposable)this._resultsProvider).Dispose();
                    this._resultsProvider = null;
                }

                if (value == null)
                {
                    Cognex.Designer.InSight.TracePlugIn.Info.TraceMessage("There is no result provider.");
                }
                else
                {
                    Cognex.Designer.InSight.TracePlugIn.Info.TraceMessage("Creating block results provider.");
                }

                this._resultsProvider = value;

                if (this._resultsProvider != null)
                {
                    this._resultsProvider.ResultsChanged += ResultsChanged;

                    // Outside run mode the provider's current results are shown at once without
                    // waiting for the displays. In run mode, updates come through ResultsChanged.
                    if (!this.RunMode)
                    {
                        UpdateDisplayResultsIfInUI(false);
                    }
                }
            }
        }

        /// <summary>
        /// Updates raised by the provider wait for each display to finish drawing, bounded by
        /// InSightToolBlock.DisplayResultsTimeout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResultsChanged(object sender, EventArgs e)
        {
            UpdateDisplayResultsIfInUI(true);
        }

        /// <summary>
        /// The flag blocks a nested call made while an update is running, which is logged and
        /// dropped. The finally block resets the flag even when the update throws. Results are cast
        /// directly to BlockStatus, so a null result reaches UpdateDisplayResults, which returns
        /// early.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDisplayResultsIfInUI(bool waitForDisplay = true)
        {
            using (FunctionTrace(nameof(UpdateDisplayResultsIfInUI)))
            {
                if (this._inUpdateResultsCallback)
                {
                    LogTraceError(nameof(UpdateDisplayResultsIfInUI) + ": Recursive update, abort...");
                    return;
                }

                try
                {
                    this._inUpdateResultsCallback = true;
                    UpdateDisplayResults((BlockStatus)this._resultsProvider.Results, waitForDisplay);
                }
                finally
                {
                    this._inUpdateResultsCallback = false;
                }
            }
        }

        /// <summary>
        /// Returns null when tracing is disabled, which callers pass to using. Otherwise the trace
        /// name is prefixed with the block handle's name when there is one, as in "&lt;handle
        /// name&gt;-OnClose".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IDisposable FunctionTrace(string functionName)
        {
            if (Cognex.Designer.InSight.TracePlugIn.Info.Enabled)
            {
                if (this.MultiCameraBlock != null && this.MultiCameraBlock.Handle != null)
                {
                    return Cognex.Designer.InSight.TracePlugIn.Info.TraceFunction(String.Format("{0}-{1}", this.MultiCameraBlock.Handle.Name, functionName));
                }

                return Cognex.Designer.InSight.TracePlugIn.Info.TraceFunction(functionName);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Expects MultiCameraBlock and its Handle to be set, because the handle name is read
        /// without a check to prefix the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogTraceError(string c)
        {
            InSightLogger.TraceError(String.Format("{0}-{1}", this.MultiCameraBlock.Handle.Name, c));
        }

        /// <summary>
        /// Same prefixing as LogTraceError, written at info level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogTraceInfo(string c)
        {
            InSightLogger.TraceInfo(String.Format("{0}-{1}", this.MultiCameraBlock.Handle.Name, c));
        }

        /// <summary>
        /// For each output pin, only results that are a Ref with content type text/plain are used.
        /// The camera is looked up by pin name, disconnected cameras are skipped, and the display
        /// showing that camera receives the Ref's URL as its latest acquired image before a new
        /// result is made from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDisplayResults(BlockStatus blockStatus, bool waitForDisplay = true)
        {
            using (FunctionTrace(nameof(UpdateDisplayResults)))
            {
                // Update all displays from the current results.
                Cognex.Designer.Remote.Ref symbolicPointer;
                SolmetorInSight currentRemoteSolmetorInSight;
                SolmetorInSightDisplay localImageDisplay;
                string currentImageUrl;

                if (this.MultiCameraBlock == null || blockStatus == null || blockStatus.OutputPinResults == null)
                {
                    return;
                }

                foreach (string pinName in blockStatus.OutputPinResults.Keys)
                {
                    symbolicPointer = blockStatus.OutputPinResults[pinName] as Cognex.Designer.Remote.Ref;

                    if (symbolicPointer == null || symbolicPointer.ContentType != "text/plain")
                    {
                        continue;
                    }

                    currentRemoteSolmetorInSight = this.MultiCameraBlock.GetInSight(pinName);

                    if (currentRemoteSolmetorInSight == null || currentRemoteSolmetorInSight.State == SolmetorInSightState.Disconnected)
                    {
                        continue;
                    }

                    // Find display associated with this pinName/SolmetorInSight.
                    localImageDisplay = GetDisplayForInSight(currentRemoteSolmetorInSight);

                    if (localImageDisplay == null)
                    {
                        continue;
                    }

                    // Stays null unless the display holds a valid image. If the Ref's URL is also
                    // null, the comparison below matches and the pin is skipped.
                    currentImageUrl = null;

                    if (localImageDisplay.Results != null && localImageDisplay.Results.IsValidImage)
                    {
                        currentImageUrl = localImageDisplay.Results.GetPrimaryImageUrl(null);
                    }

                    // The image is already shown.
                    if (currentImageUrl == symbolicPointer.Url)
                    {
                        LogTraceInfo("IgnoringValue");
                        continue;
                    }

                    // The completion flag is reset before the new result is made. This way the
                    // wait below observes completion of this update and not an earlier one.
                    localImageDisplay.ResetImageUpdateComplete();
                    currentRemoteSolmetorInSight.CogSocket.Acq.LatestAcqImageUrl = symbolicPointer.Url;
                    currentRemoteSolmetorInSight.MakeNewResult(false, false);

                    // A timeout is only logged; the loop continues with the next pin.
                    if (waitForDisplay && !localImageDisplay.WaitForImageUpdateComplete(InSightToolBlock.DisplayResultsTimeout))
                    {
                        LogTraceError("Timeout waiting for image update.");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first display whose InSight matches the given camera, or null if no display
        /// holds it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SolmetorInSightDisplay GetDisplayForInSight(SolmetorInSight remoteSolmetorInSight)
        {
            SolmetorInSightDisplay localImageDisplay;
            localImageDisplay = null;

            foreach (SolmetorInSightDisplay display in this._displays)
            {
                if (display.InSight != remoteSolmetorInSight)
                    continue;
                localImageDisplay = display;
                break;
            }

            return localImageDisplay;
        }

        /// <summary>
        /// Only a change of the block's Active property rebuilds the layout. Because it calls
        /// TileDisplaysExecute, such a change also brings the editor back from single display mode
        /// to tile mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MultiCameraBlock_PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            using (FunctionTrace(nameof(MultiCameraBlock_PropertyChangedHandler)))
            {
                string propertyName;

                propertyName = e.PropertyName;

                if (!(propertyName == nameof(MultiCameraBlock.Active))) { return; }

                TileDisplaysExecute();
            }
        }

        /// <summary>
        /// Connects the display at the given index to its camera again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateDisplay(int index)
        {
            if (index < 0 || index >= this._task.MaxNumberOfCameras)
            {
                return;
            }

            this._displays[index].InSight = this._task.GetInSight(index);

            if (this._displays[index].InSight != null)
            {
                this._displays[index].SetImageDisplayProperties(InSightImageProperties.CreateImageDisplayProperties(((InSightImageProperties[])this._task.ImageProperties)[index]));
            }

            if (index >= this._displayDevices.Count)
            {
                return;
            }

            this._displayDevices[index].Device = GetDevice(index);
        }

        /// <summary>
        /// The selected device item; its display is the current display.
        /// </summary>
        private DeviceItem SelectedDeviceItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_currentDeviceItem; }

            // Assigning the current item again does nothing. Otherwise the old item is uncoloured
            // and CurrentDisplay cleared, then the new item is coloured Cyan and its display made
            // current. Null just clears, and a change between two items raises two CurrentDisplay
            // notifications.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.m_currentDeviceItem == value)
                {
                    return;
                }

                if (this.m_currentDeviceItem != null)
                {
                    CurrentDisplay = null;
                    this.m_currentDeviceItem.Color = Colors.Transparent;
                }

                this.m_currentDeviceItem = value;

                if (this.m_currentDeviceItem != null)
                {
                    CurrentDisplay = this.m_currentDeviceItem.Display;
                    this.m_currentDeviceItem.Color = Colors.Cyan;
                }
            }
        }

        /// <summary>
        /// The block's camera count, used for the column layout; 0 without a block. The slot count
        /// used for building displays is MaxNumberOfCameras instead.
        /// </summary>
        private int NumberOfCameras
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int numberOfCameras = 0;

                if (this.MultiCameraBlock != null)
                {
                    numberOfCameras = this.MultiCameraBlock.NumberOfCameras;
                }

                return numberOfCameras;
            }
        }

        public SolmetorInSightDisplay CurrentDisplay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._currentDisplay; }

            // Notifies only on an actual change of the display reference.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._currentDisplay == value)
                {
                    return;
                }

                this._currentDisplay = value;
                OnPropertyChanged(nameof(CurrentDisplay));
            }
        }

        /// <summary>
        /// Returns null without a block. The block's device is cast directly, so a device of
        /// another type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private InSightDevice GetDevice(int index)
        {
            if (this.MultiCameraBlock == null)
            {
                return null;
            }

            return (InSightDevice)this.MultiCameraBlock.GetDevice(index);
        }

        public int NumberOfColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._numberOfColumns; }

            // Notifies only on an actual change, so repeated tile rebuilds with the same camera
            // count raise nothing.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this._numberOfColumns == value)
                {
                    return;
                }

                this._numberOfColumns = value;
                OnPropertyChanged(nameof(NumberOfColumns));
            }
        }

        public List<DeviceItem> Devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._devices; }

            // Always refreshes the group actions and notifies, even when the same list reference
            // is assigned again.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this._devices = value;
                SetActionEnabled();
                OnPropertyChanged(nameof(Devices));
            }
        }

        public string StatusInformation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._statusInformation; }

            // Raises StatusInformationChanged only when the text actually changes. The handler is
            // copied to a local before it is invoked.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                EventHandler statusInformationChanged;

                if (this._statusInformation != value)
                {
                    this._statusInformation = value;

                    statusInformationChanged = this.StatusInformationChanged;

                    statusInformationChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Set in OnDisplayStatusInformationChanged together with StatusInformation; read it when
        /// that event fires.
        /// </summary>
        public SolmetorStatusInformationState StatusInformationState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._statusInformationState; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call does not cause a NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged;

            propertyChanged = this.PropertyChanged;

            propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns whether the image properties of any display differ from the ones stored in the block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ImagePropertiesChanged()
        {
            bool changed = false;
            InSightImageProperties imageProperties;

            if (this._displays == null)
            {
                return changed;
            }

            for (int i = 0; i < this._displays.Length; i++)
            {
                if (this._displays[i] == null)
                    continue; // no display
                if (this._displays[i].InSight == null)
                    continue; // nothing to compare

                imageProperties = (InSightImageProperties)InSightImageProperties.CreateImageProperties(this._displays[i].GetImageDisplayProperties());
                changed |= !this._task.ImageProperties[i].Equals(imageProperties);
            }

            return changed;
        }

        /// <summary>
        /// Saves the image properties of the displays to the image properties of the block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveImageProperties()
        {
            if (this._displays == null)
            {
                return;
            }

            for (int i = 0; i < this._displays.Length; i++)
            {
                if (this._displays[i] == null)
                    continue; // no display
                if (this._displays[i].InSight == null)
                    continue; // nothing to save

                this._task.ImageProperties[i] = InSightImageProperties.CreateImageProperties(this._displays[i].GetImageDisplayProperties());
            }
        }

        /// <summary>
        /// Handles the DisplayKeyDown events.
        /// Passes it along for handling by the embedding UserControl.
        /// </summary>
        public event KeyEventHandler DisplayKeyDown;

        /// <summary>
        /// Forwards a display's key event with the view model as sender. The same KeyEventArgs
        /// instance is passed, so a subscriber that sets Handled affects the display's own key
        /// handling.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDisplayKeyDown(object sender, KeyEventArgs e)
        {
            KeyEventHandler keyDown;

            keyDown = this.DisplayKeyDown;

            keyDown?.Invoke(this, e);
        }

        /// <summary>
        /// Keeps the group saturation toggle in step when a single display changes its saturation
        /// setting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowImageSaturationChangedHandler(object sender, EventArgs e)
        {
            UpdateGroupShowSaturation();
        }

        /// <summary>
        /// Computes an AND over connected displays only. For example, with two connected displays
        /// where one shows saturation and one does not, the result is false. With no connected
        /// display it stays true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateGroupShowSaturation()
        {
            bool showSaturation;
            SolmetorInSightDisplay[] displays;
            SolmetorInSightDisplay display;

            showSaturation = true;

            displays = this._displays;

            for (int i = 0; i < displays.Length; i++)
            {
                display = displays[i];

                if (!display.Connected)
                {
                    continue;
                }

                showSaturation &= display.Edit.ShowImageSaturation.Activated;
            }

            SolmetorActionToggle.SetActivated(this._groupShowSaturationAction, showSaturation);
        }

        /// <summary>
        /// Keeps the group live toggle in step when a single display enters or leaves live mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LiveModeChangedHandler(object sender, EventArgs e)
        {
            UpdateGroupLive();
        }

        /// <summary>
        /// Same AND rule as UpdateGroupShowSaturation, applied to LiveAcquire: the group shows live
        /// only when every connected display is live.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateGroupLive()
        {
            bool liveMode;
            SolmetorInSightDisplay[] displays;
            SolmetorInSightDisplay display;

            liveMode = true;

            displays = this._displays;

            for (int i = 0; i < displays.Length; i++)
            {
                display = displays[i];

                if (!display.Connected)
                {
                    continue;
                }

                liveMode &= display.Edit.LiveAcquire.Activated;
            }

            SolmetorActionToggle.SetActivated(this._groupLiveAction, liveMode);
        }

        /// <summary>
        /// Returns whether run mode is allowed, i.e. all displays are ready and none is in live mode.
        /// </summary>
        public bool IsRunModeAllowed
        {
            // Stops at the first display that is not Ready or is live, and returns false. With no
            // block, or when _displays is null or empty, it returns true.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool isRunModeAllowed;
                SolmetorInSightDisplay[] displays;
                SolmetorInSightDisplay display;

                isRunModeAllowed = true;

                displays = this._displays;

                for (int i = 0; displays != null && i < displays.Length; i++)
                {
                    display = displays[i];
                    if (display.State != SolmetorDisplayState.Ready)
                    {
                        isRunModeAllowed = false;
                        break;
                    }
                    if (display.Edit.LiveAcquire.Activated)
                    {
                        isRunModeAllowed = false;
                        break;
                    }
                }

                return isRunModeAllowed;
            }
        }
        #endregion
    }
}
