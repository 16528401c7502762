/*
 * Runs the communications set-up pane: a list with four fixed entries (OPC, EasyView, FTP image
 * writing, local image writing) plus device entries, next to a panel of child editors. The State
 * setter hides the previous state's editor and shows the new one, reloading it where needed;
 * picking a list entry sets State through the selection handler. The Add, Edit and Remove buttons
 * and the picker's ProtocolDone event rebuild the device entries and reselect one. EZSystem
 * attaches an EasyBuilderSystem, passes it to every child editor and subscribes to its events,
 * which mostly end in UpdateControls recomputing enabled flags. Turning Active on loads the
 * editors; turning it off with Commit set saves them and the undo state, while any child
 * DirtyChanged event marks the pane dirty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Components;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.Internal;
using Cognex.InSight.Runtime;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// User control for setting up EasyBuilder communications
    /// </summary>
    public class SetUpCommControl : UserControl, IEasyBuilderStateControl, IUndoCommChangesControl, IFenvavelPermissionBasedUsingEasyBuilder, IHaveLayoutConstraints
    {
        /// <summary>
        /// Protocol managers the user may still add, rebuilt by UpdateAvailableProtocols; read by
        /// the picker's filter and by the Add button's enable rule, which needs at least one entry.
        /// </summary>
        private readonly List<EasyBuilderProtocolMgr> availableProtocols;
        /// <summary>
        /// States whose list entries pass the list filter. It starts with Opc, EasyView,
        /// WriteImageFTP and ConfigureProtocol, so the local-write entry stays hidden until
        /// GetIsWriteImageLocalSupported allows it; Directions and SelectProtocol have no list
        /// entries.
        /// </summary>
        private readonly HashSet<CommState> visibleStates;
        /// <summary>
        /// The fixed entries are kept so ctlProtocol_ProtocolDone can compare them with the current
        /// selection and return to the matching state.
        /// </summary>
        private readonly RadListDataItem btnOpc;
        private readonly RadListDataItem btnEasyView;
        private readonly RadListDataItem btnFtp;
        private readonly RadListDataItem btnSDCard;
        /// <summary>
        /// Set to Add or Edit by the device buttons, read by BeforeInsertProtocol and
        /// ctlProtocol_ProtocolDone, and reset to None at the end of ctlProtocol_ProtocolDone.
        /// </summary>
        private SetUpCommMode mSetUpMode;
        private bool disposed;
        private SolmetorInSightDisplay mDisplay;
        private EasyBuilderSystem mEasyBuilderSystem;
        /// <summary>
        /// Set on a job change; the next State change into WriteImageFTP or WriteImageLocal reloads
        /// that editor, and every State change that passes the setter's guard clears it.
        /// </summary>
        private bool ezBuilderJobChanged;
        private bool mActive;
        /// <summary>
        /// True only inside IUndoCommChangesControl.Init's off/on cycle; it is passed to the save
        /// calls and stops ctlProtocolDevice.Cleanup from running during that cycle.
        /// </summary>
        private bool mUndoInitInProgress;
        /// <summary>
        /// Created on activation only when the sensor is offline and not node-locked; while it is
        /// null, marking the pane dirty registers no undo and deactivation saves no undo state.
        /// </summary>
        private UndoCommChanges mUndo;
        private CommState mState;
        private bool mDirty;
        private IContainer components;
        private Cognex.InSight.Controls.UI.GroupBox grpCommunications;
        private Cognex.InSight.Controls.UI.Button btnAddDevice;
        private ExplorerImageList mImageSource;
        private Cognex.InSight.Controls.UI.Button btnRemoveDevice;
        private SetUpOPCTagsControl ctlOpc;
        private SetUpProtocol ctlProtocol;
        private SetUpDeviceControl ctlDevice;
        private SetUpEasyViewControl ctlEasyView;
        private SetUpCommDirectionsControl ctlDirections;
        private SetUpProtocolDeviceControl ctlProtocolDevice;
        private SetUpWriteImageFtpControl ctlWriteFtp;
        private TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.ListBox lstCommunications;
        private TableLayoutPanel tblStateControls;
        private RadObjectList mRadObjectList;
        private Cognex.InSight.Controls.UI.Button btnEditDevice;
        private SetUpWriteImageLocalControl ctlWriteLocal;
        private Panel panel1;

        /// <summary>
        /// When false, deactivation skips every save, cleanup and result update and only lifts the
        /// menu suppression.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Commit { get; set; } = true;

        public string DynamicHelpTopic { get; set; } = "Communication_Home.htm";

        /// <summary>
        /// Set by UpdatePermissions; without it UpdateControls disables the protocol picker, the
        /// device editor and all three device buttons.
        /// </summary>
        private bool mHasPermissions = true;

        /// <summary>
        /// InitializeComponent must run first because it creates lstCommunications and
        /// mRadObjectList, which AddListItem uses. State is assigned last, after every editor and
        /// handler is wired, because the setter switches editor visibility and calls
        /// UpdateControls.
        /// </summary>
        public SetUpCommControl()
        {
            availableProtocols = new List<EasyBuilderProtocolMgr>();
            visibleStates = new HashSet<CommState> { CommState.Opc, CommState.EasyView, CommState.WriteImageFTP, CommState.ConfigureProtocol };
            InitializeComponent();
            btnOpc = AddListItem(Resources.EZBuilderView.SetUpCommOpc, CommState.Opc);
            btnEasyView = AddListItem(Resources.EZBuilderView.SetUpCommEasyView, CommState.EasyView);
            btnFtp = AddListItem(Resources.EZBuilderView.SetUpCommFtp, CommState.WriteImageFTP);
            btnSDCard = AddListItem(Resources.EZBuilderView.SetUpWriteLocal, CommState.WriteImageLocal);
            // With no system attached yet, this takes the fallback branch and disables the
            // buttons, the list and the device editor.
            UpdateControls();
            ctlOpc.DirtyChanged += DirtyChanged;
            ctlWriteFtp.DirtyChanged += DirtyChanged;
            ctlWriteLocal.DirtyChanged += DirtyChanged;
            ctlEasyView.DirtyChanged += DirtyChanged;
            ctlDevice.DirtyChanged += DirtyChanged;
            ctlProtocol.DirtyChanged += DirtyChanged;
            ctlProtocolDevice.DirtyChanged += DirtyChanged;
            // The picker calls back here before it inserts a protocol, and its choices are limited
            // to the managers in availableProtocols.
            ctlProtocol.BeforeInsertProtocol = BeforeInsertProtocol;
            ctlProtocol.ProtocolMgrFilter = IsProtocolAvailable;
            lstCommunications.Filter = IsListItemVisible;
            State = CommState.Directions;
        }

        /// <summary>
        /// Managed cleanup runs only on an explicit dispose; the finalizer's Dispose(false) goes
        /// straight to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DoDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Guarded by the disposed flag so a second call does nothing. Setting EZSystem to null
        /// detaches this control's system and display handlers and hands null to every child
        /// editor.
        /// </summary>
        private void DoDispose()
        {
            if (!disposed)
            {
                ctlOpc.DirtyChanged -= DirtyChanged;
                ctlWriteFtp.DirtyChanged -= DirtyChanged;
                ctlWriteLocal.DirtyChanged -= DirtyChanged;
                ctlEasyView.DirtyChanged -= DirtyChanged;
                ctlDevice.DirtyChanged -= DirtyChanged;
                ctlProtocol.DirtyChanged -= DirtyChanged;
                ctlProtocolDevice.DirtyChanged -= DirtyChanged;
                // Device entries are not in mRadObjectList; this disposes them.
                RemoveDeviceItems();
                EZSystem = null;
                disposed = true;
                GC.SuppressFinalize(this);
            }
        }

        ~SetUpCommControl()
        {
            Dispose(false);
        }

        /// <summary>
        /// Pass/fail-only systems get their own instruction text; a null system gets the general
        /// text.
        /// </summary>
        private void UpdateCommunicationSetUpDirections()
        {
            if (EZSystem != null && EZSystem.PassFailResultsOnly)
            {
                ctlDirections.Text = Resources.EZBuilderView.CommunicationSetupInstructionsPassFailOnly;
                return;
            }
            ctlDirections.Text = Resources.EZBuilderView.CommunicationSetupInstructions;
        }

        /// <summary>
        /// In Edit mode the protocol being edited is removed from the system first, so the picker's
        /// insert acts as a replacement. In every mode the device editor is cleared so it no longer
        /// shows a protocol that is about to change.
        /// </summary>
        private void BeforeInsertProtocol()
        {
            if (mSetUpMode == SetUpCommMode.Edit)
            {
                EasyBuilderProtocol protocol = ctlProtocolDevice.Protocol;
                if (protocol != null)
                {
                    mEasyBuilderSystem.RemoveProtocol(protocol);
                }
            }
            ctlProtocolDevice.Protocol = null;
        }

        private bool IsProtocolAvailable(EasyBuilderProtocolMgr protocolMgr)
        {
            return availableProtocols.Contains(protocolMgr);
        }

        private void DebugAssertItem()
        {
        }

        /// <summary>
        /// List filter: a CommStateItem is shown when its state is in visibleStates; any other item
        /// type is hidden.
        /// </summary>
        private bool IsListItemVisible(RadListDataItem radListDataItem)
        {
            CommStateItem item = radListDataItem as CommStateItem;
            if (item != null)
            {
                return visibleStates.Contains(item.State);
            }
            DebugAssertItem();
            return false;
        }

        /// <summary>
        /// The filter is reset to null and back only when the set really changed, which makes the
        /// list re-evaluate every item. Example: setting IsFtpButtonVisible to true while
        /// WriteImageFTP is already in the set makes Add return false, so no refresh happens.
        /// </summary>
        private void UpdateStateVisibility(CommState state, bool visible)
        {
            bool changed;
            if (visible)
            {
                changed = visibleStates.Add(state);
            }
            else
            {
                changed = visibleStates.Remove(state);
            }
            if (changed)
            {
                lstCommunications.Filter = null;
                lstCommunications.Filter = IsListItemVisible;
            }
        }

        /// <summary>
        /// Lazily evaluated, so each enumeration reads the list as it is at that moment; callers
        /// that change the list take a snapshot with ToArray or ToList.
        /// </summary>
        private IEnumerable<CommStateItem> DeviceItems
        {
            get
            {
                return lstCommunications.Items.OfType<CommStateItem>().Where(i => i.State == CommState.ConfigureProtocol);
            }
        }

        private bool IsEasyViewButtonVisible
        {
            set { UpdateStateVisibility(CommState.EasyView, value); }
        }

        private bool IsOPCButtonVisible
        {
            set { UpdateStateVisibility(CommState.Opc, value); }
        }

        private bool IsFtpButtonVisible
        {
            set { UpdateStateVisibility(CommState.WriteImageFTP, value); }
        }

        private bool IsSDCardButtonVisible
        {
            set { UpdateStateVisibility(CommState.WriteImageLocal, value); }
        }

        /// <summary>
        /// Every entry goes into the list; only fixed entries are also kept in mRadObjectList.
        /// </summary>
        private CommStateItem AddListItem(string text, CommState state, EasyBuilderProtocol protocol = null)
        {
            CommStateItem item = new CommStateItem(text, state, protocol);
            // Device entries are disposed when RemoveDeviceItems takes them out, so only the fixed
            // entries are kept for disposal with the control.
            if (state != CommState.ConfigureProtocol)
            {
                mRadObjectList.Add(item);
            }
            lstCommunications.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Entries of the per-protocol model carry their protocol, which Edit, Remove and the
        /// ConfigureProtocol state read back.
        /// </summary>
        private CommStateItem AddProtocolItem(EasyBuilderProtocol protocol)
        {
            return AddListItem(protocol.DisplayName, CommState.ConfigureProtocol, protocol);
        }

        /// <summary>
        /// Clearing the index first makes the next assignment raise a selection change even if the
        /// item was already selected, so State is set again; ConfigureProtocol passes the setter's
        /// guard when unchanged, so the device editor reloads. The handler ignores the null
        /// selection in between.
        /// </summary>
        private void SelectDeviceItem(CommStateItem item)
        {
            lstCommunications.SelectedIndex = -1;
            lstCommunications.SelectedItem = item;
        }

        /// <summary>
        /// The selection handler is detached so removing a selected device entry does not change
        /// State. Walking backwards keeps the indexes still to visit valid after each removal, and
        /// the finally block reattaches the handler even if a removal throws.
        /// </summary>
        private void RemoveDeviceItems()
        {
            lstCommunications.SelectedIndexChanged -= new PositionChangedEventHandler(lstCommunications_SelectedIndexChanged);
            try
            {
                for (int index = lstCommunications.Items.Count - 1; index > -1; index--)
                {
                    CommStateItem item = lstCommunications.Items[index] as CommStateItem;
                    if (item != null)
                    {
                        if (item.State == CommState.ConfigureProtocol)
                        {
                            lstCommunications.Items.Remove(item);
                            item.Dispose();
                        }
                    }
                    else
                    {
                        DebugAssertItem();
                    }
                }
            }
            finally
            {
                lstCommunications.SelectedIndexChanged += new PositionChangedEventHandler(lstCommunications_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// If a device entry is selected, the selection is cleared up front because that entry is
        /// about to be removed; if a fixed entry is selected, its state is remembered.
        /// </summary>
        private IDisposable BeginSelectionUpdate()
        {
            CommState? restoreSelection = null;
            CommStateItem selected = lstCommunications.SelectedItem as CommStateItem;
            if (selected != null)
            {
                if (selected.State == CommState.ConfigureProtocol)
                {
                    lstCommunications.SelectedIndex = -1;
                }
                else
                {
                    restoreSelection = selected.State;
                }
            }
            // The restore action finds the first list entry with the remembered state and selects
            // it by index; with nothing remembered it leaves the selection alone.
            return new UsingStatement(() =>
            {
                if (restoreSelection.HasValue)
                {
                    CommState state = restoreSelection.Value;
                    for (int index = 0; index < lstCommunications.Items.Count; index++)
                    {
                        CommStateItem item = lstCommunications.Items[index] as CommStateItem;
                        if (item != null && item.State == state)
                        {
                            lstCommunications.SelectedIndex = index;
                            return;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// With a Communication object the system uses a single-device model: at most one entry,
        /// labelled by the picker's ProtocolString and without a protocol, and only when the device
        /// is not None. Otherwise there is one entry per configured protocol. UpdateControls runs
        /// after the using block so it sees the restored selection.
        /// </summary>
        private void UpdateDeviceItems()
        {
            using (BeginSelectionUpdate())
            {
                RemoveDeviceItems();
                if (mEasyBuilderSystem.Communication != null)
                {
                    if (mEasyBuilderSystem.Communication.Device != EasyBuilderCommunicationDevice.None)
                    {
                        AddListItem(ctlProtocol.ProtocolString, CommState.ConfigureProtocol);
                    }
                }
                else
                {
                    foreach (EasyBuilderProtocol protocol in mEasyBuilderSystem.Protocols)
                    {
                        AddProtocolItem(protocol);
                    }
                }
            }
            UpdateControls();
        }

        /// <summary>
        /// True when the sensor reports OPC UA support or EZBuilderLiteSupported is exactly false.
        /// With no system, InSight or sensor, both comparisons are false and the result is false.
        /// </summary>
        private bool GetIsOPCSupported()
        {
            SolmetorSensor sensor = mEasyBuilderSystem?.InSight?.Sensor;
            return sensor?.IsOpcUASupported == true || sensor?.EZBuilderLiteSupported == false;
        }

        /// <summary>
        /// All four checks must pass: not an emulator, local storage supported by the device, a
        /// WriteImageLocal function present, and storage not NotPresent. If the storage-state query
        /// throws, it is traced and storage counts as unavailable.
        /// </summary>
        private bool GetIsWriteImageLocalSupported()
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.Device != null)
            {
                bool isEmulator = mEasyBuilderSystem.InSight.Sensor.SystemType.IsEmulator();
                bool isLocalStorageSupported = mEasyBuilderSystem.Device.IsLocalStorageSupported;
                bool functionExists = mEasyBuilderSystem.FunctionExists("WriteImageLocal");
                bool storageAvailable = false;
                try
                {
                    SolmetorLocalStorageState storageState = mEasyBuilderSystem.InSight.Sensor.GetLocalStorageState();
                    storageAvailable = storageState != SolmetorLocalStorageState.NotPresent;
                }
                catch (Exception ex)
                {
                    SolmetorTrace.TraceException(ex, "GetIsWriteImageLocalSupported");
                }
                return !isEmulator && isLocalStorageSupported && functionExists && storageAvailable;
            }
            return false;
        }

        /// <summary>
        /// Recomputes enabled flags from online state, live acquisition, display idleness,
        /// permissions, sensor type and the current state. Example: while the sensor is online, the
        /// OPC, EasyView and picker editors and all three device buttons are disabled, but the list
        /// stays enabled if the display is idle. Without InSight or Display, only the buttons, the
        /// list and the device editor are disabled; the other editors keep their flags.
        /// </summary>
        private void UpdateControls()
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.Display != null)
            {
                bool online = mEasyBuilderSystem.InSight.SoftOnline;
                bool liveAcquisition = mEasyBuilderSystem.InSightLiveAcquisition;
                bool notSelectingProtocol = State != CommState.SelectProtocol;
                bool configuringProtocol = State == CommState.ConfigureProtocol;
                bool displayIdle = mEasyBuilderSystem.Display.State == SolmetorDisplayState.Idle;
                bool isYaskawa = mEasyBuilderSystem.InSight.Sensor.IsYaskawa;
                ctlOpc.Enabled = !online && !liveAcquisition;
                ctlEasyView.Enabled = !online && !liveAcquisition;
                ctlProtocol.Enabled = !online && !liveAcquisition && mHasPermissions;
                // FTP visibility is rechecked on every update, unlike the OPC and local-write
                // entries, which are set only when a system is attached.
                bool ftpSupported = WriteFtpSnippet.IsFtpSupported(mEasyBuilderSystem);
                IsFtpButtonVisible = ftpSupported;
                ctlWriteFtp.Enabled = ftpSupported && !liveAcquisition;
                ctlWriteFtp.SetOnlineFlag(online);
                ctlWriteLocal.Enabled = GetIsWriteImageLocalSupported() && !liveAcquisition;
                ctlWriteLocal.SetOnlineFlag(online);
                bool canEditDevices = displayIdle && !online && !liveAcquisition && mHasPermissions && !isYaskawa;
                // Add needs at least one addable protocol manager and is off while the picker is
                // showing; Edit and Remove need the device state, and Remove also needs a device
                // entry.
                btnAddDevice.Enabled = canEditDevices && availableProtocols.Count > 0 && notSelectingProtocol;
                btnEditDevice.Enabled = canEditDevices && configuringProtocol;
                btnRemoveDevice.Enabled = canEditDevices && DeviceItems.Any() && configuringProtocol;
                lstCommunications.Enabled = displayIdle && !liveAcquisition && notSelectingProtocol;
                ctlProtocolDevice.Enabled = mHasPermissions && !liveAcquisition;
                return;
            }
            btnAddDevice.Enabled = false;
            btnEditDevice.Enabled = false;
            btnRemoveDevice.Enabled = false;
            lstCommunications.Enabled = false;
            ctlProtocolDevice.Enabled = false;
        }

        /// <summary>
        /// The old system is detached first, including its display subscription, so no handler
        /// stays bound to it. The new value, even null, goes to every child editor before the
        /// available protocols are recomputed. Entry visibility is refreshed only for a non-null
        /// system.
        /// </summary>
        public EasyBuilderSystem EZSystem
        {
            get
            {
                return mEasyBuilderSystem;
            }
            set
            {
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightStateChanged -= mEasyBuilderSystem_InSightStateChanged;
                    mEasyBuilderSystem.EasyBuilderJobChanged -= mEasyBuilderSystem_EasyBuilderJobChanged;
                    mEasyBuilderSystem.ToolsChanged -= new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
                    mEasyBuilderSystem.InSightLiveAcquisitionChanged -= EasyBuilderSystem_InSightLiveAcquisitionChanged;
                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, null);
                    Display = null;
                }
                mEasyBuilderSystem = value;
                ctlEasyView.EZSystem = mEasyBuilderSystem;
                ctlOpc.EZSystem = mEasyBuilderSystem;
                ctlProtocol.EZSystem = mEasyBuilderSystem;
                ctlProtocolDevice.EZSystem = mEasyBuilderSystem;
                ctlDevice.EZSystem = mEasyBuilderSystem;
                ctlWriteFtp.EZSystem = mEasyBuilderSystem;
                ctlWriteLocal.EZSystem = mEasyBuilderSystem;
                UpdateAvailableProtocols();
                if (mEasyBuilderSystem != null)
                {
                    mEasyBuilderSystem.InSightStateChanged += mEasyBuilderSystem_InSightStateChanged;
                    mEasyBuilderSystem.EasyBuilderJobChanged += mEasyBuilderSystem_EasyBuilderJobChanged;
                    mEasyBuilderSystem.ToolsChanged += new ToolsChangedEventHandler(mEasyBuilderSystem_ToolsChanged);
                    mEasyBuilderSystem.InSightLiveAcquisitionChanged += EasyBuilderSystem_InSightLiveAcquisitionChanged;
                    this.RegisterPermissionsUpdateOnInsightChange(mEasyBuilderSystem, mEasyBuilderSystem);
                    Display = mEasyBuilderSystem.Display;
                    // Attaching a system also runs the IS2000 acquisition and expression
                    // adjustments on it.
                    IsEasyViewButtonVisible = true;
                    if (mEasyBuilderSystem.Acquisition != null)
                    {
                        mEasyBuilderSystem.Acquisition.CheckAndRemoveHiddenParametersForIS2000();
                    }
                    mEasyBuilderSystem.UpdateEnableExpressionForIS2000();
                    mEasyBuilderSystem.UpdateEventInputExpressionForIS2000();
                    IsOPCButtonVisible = GetIsOPCSupported();
                    IsSDCardButtonVisible = GetIsWriteImageLocalSupported();
                    UpdateCommunicationSetUpDirections();
                }
            }
        }

        /// <summary>
        /// Counts the configured protocols as exclusive or not, leaving out protocolBeingEdited,
        /// then offers each manager whose BrowseName is unused, that is not exclusive while an
        /// exclusive protocol exists, and that is not inclusive once the non-exclusive count
        /// reaches MaxInclusiveProtocols. Example: with a limit of 2 and two non-exclusive
        /// protocols, inclusive managers are dropped; editing one lowers the count to 1. The edited
        /// protocol's BrowseName still counts as used. An exception keeps whatever was added before
        /// it.
        /// </summary>
        private void UpdateAvailableProtocols(EasyBuilderProtocol protocolBeingEdited = null)
        {
            availableProtocols.Clear();
            if (mEasyBuilderSystem != null)
            {
                SolmetorProtocolServicesInfo serviceInfo = mEasyBuilderSystem.InSight.Sensor.ProtocolServiceInfo;
                try
                {
                    int exclusiveCount = 0;
                    int inclusiveCount = 0;
                    HashSet<string> usedBrowseNames = new HashSet<string>();
                    foreach (EasyBuilderProtocol protocol in mEasyBuilderSystem.Protocols)
                    {
                        usedBrowseNames.Add(protocol.BrowseName);
                        if (protocolBeingEdited == null || protocol != protocolBeingEdited)
                        {
                            if (protocol.IsExclusive(serviceInfo))
                            {
                                exclusiveCount++;
                            }
                            else
                            {
                                inclusiveCount++;
                            }
                        }
                    }
                    foreach (EasyBuilderProtocolMgr protocolMgr in mEasyBuilderSystem.ProtocolMgrs)
                    {
                        if (!usedBrowseNames.Contains(protocolMgr.BrowseName))
                        {
                            if (!protocolMgr.IsExclusive(serviceInfo) || exclusiveCount <= 0)
                            {
                                if (!protocolMgr.IsInclusive(serviceInfo) || inclusiveCount < mEasyBuilderSystem.MaxInclusiveProtocols)
                                {
                                    availableProtocols.Add(protocolMgr);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Runs even with no system, leaving the list empty so Add is disabled.
            UpdateControls();
        }

        private void EasyBuilderSystem_InSightLiveAcquisitionChanged(object sender, EventArgs eventArgs)
        {
            UpdateControls();
        }

        /// <summary>
        /// A removed protocol clears the device editor only while the picker is hidden; an added
        /// protocol rebuilds the device entries.
        /// </summary>
        private void mEasyBuilderSystem_ToolsChanged(object sender, ToolsChangedEventArgs e)
        {
            switch (e.Cause)
            {
                case ToolsChangedCauses.ProtocolRemoved:
                    if (!ctlProtocol.Visible)
                    {
                        ctlProtocolDevice.Protocol = null;
                    }
                    break;
                case ToolsChangedCauses.ProtocolAdded:
                    UpdateDeviceItems();
                    break;
            }
        }

        /// <summary>
        /// Moves the StateChanged subscription from the old display to the new one, so a display
        /// change triggers UpdateControls.
        /// </summary>
        private SolmetorInSightDisplay Display
        {
            get
            {
                return mDisplay;
            }
            set
            {
                if (mDisplay != null)
                {
                    mDisplay.StateChanged -= new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
                }
                mDisplay = value;
                if (mDisplay != null)
                {
                    mDisplay.StateChanged += new SolmetorDisplayStateChangedEventHandler(Display_StateChanged);
                }
            }
        }

        /// <summary>
        /// Activation suppresses these five settings dialogs and deactivation restores them;
        /// without a display or edit object nothing changes.
        /// </summary>
        private void SuppressSettingsDialogMenuItems(bool suppress)
        {
            if (mEasyBuilderSystem != null && mEasyBuilderSystem.Display != null && mEasyBuilderSystem.Display.Edit != null)
            {
                mEasyBuilderSystem.Display.Edit.EditNetworkSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditDateTimeSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditImageSettings.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditActiveCellsLimit.Suppressed = suppress;
                mEasyBuilderSystem.Display.Edit.EditHostTableSettings.Suppressed = suppress;
            }
        }

        private void Display_StateChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Clears the selection, returns to Directions, flags the FTP and local-write editors for
        /// reload and recomputes the addable protocols.
        /// </summary>
        private void mEasyBuilderSystem_EasyBuilderJobChanged(object sender, EventArgs e)
        {
            if (mEasyBuilderSystem == null)
            {
                return;
            }
            lstCommunications.SelectedIndex = -1;
            State = CommState.Directions;
            ezBuilderJobChanged = true;
            UpdateAvailableProtocols();
        }

        private void mEasyBuilderSystem_InSightStateChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Activation needs a system, since it is dereferenced without a check. It clears Dirty,
        /// creates or drops the undo object, hides the editors of the model not in use and loads
        /// every editor. In the single-device model it falls back to Directions when
        /// ConfigureProtocol has no entry.
        /// </summary>
        public bool Active
        {
            get
            {
                return mActive;
            }
            set
            {
                if (value != mActive)
                {
                    mActive = value;
                    if (mActive)
                    {
                        Dirty = false;
                        bool offline = !mEasyBuilderSystem.InSight.SoftOnline;
                        bool nodeLocked = mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked;
                        if (offline && !nodeLocked)
                        {
                            mUndo = new UndoCommChanges(mEasyBuilderSystem, this);
                        }
                        else
                        {
                            mUndo = null;
                        }
                        SuppressSettingsDialogMenuItems(true);
                        if (mEasyBuilderSystem.Communication != null)
                        {
                            ctlProtocol.Visible = false;
                            ctlProtocolDevice.Visible = false;
                        }
                        else
                        {
                            ctlDevice.Visible = false;
                        }
                        UpdateDeviceItems();
                        ctlEasyView.LoadEasyViewItems();
                        ctlOpc.LoadOPCTags();
                        ctlProtocol.LoadProtocol();
                        ctlWriteFtp.LoadFtpSettings();
                        ctlWriteFtp.LoadWriteFtpGrids();
                        ctlWriteLocal.LoadWriteImageLocals();
                        if (mEasyBuilderSystem.Communication != null)
                        {
                            ctlDevice.LoadDevice();
                            if (!DeviceItems.Any() && State == CommState.ConfigureProtocol)
                            {
                                State = CommState.Directions;
                            }
                        }
                        else
                        {
                            // With protocols configured, selecting the first device entry switches
                            // the pane to ConfigureProtocol through the selection handler,
                            // whatever state was showing before.
                            CommStateItem firstItem = DeviceItems.FirstOrDefault();
                            if (firstItem != null)
                            {
                                SelectDeviceItem(firstItem);
                            }
                            else if (State == CommState.ConfigureProtocol)
                            {
                                State = CommState.Directions;
                            }
                        }
                        UpdateControls();
                        return;
                    }
                    // Deactivation with Commit saves EasyView and OPC settings for EasyBuilder
                    // jobs, ignoring not-connected and locked errors, cleans up the device editor
                    // in use and records undo state.
                    if (Commit)
                    {
                        if (mEasyBuilderSystem.IsEasyBuilderJob)
                        {
                            try
                            {
                                ctlEasyView.SaveEasyViewItems(mUndoInitInProgress);
                                ctlOpc.SaveOPCTags(mUndoInitInProgress);
                            }
                            catch (SolmetorNotConnectedException)
                            {
                            }
                            catch (SolmetorInSightLockedException)
                            {
                            }
                        }
                        if (mEasyBuilderSystem.Communication != null)
                        {
                            ctlDevice.Cleanup(mUndoInitInProgress);
                        }
                        else if (!mUndoInitInProgress)
                        {
                            ctlProtocolDevice.Cleanup();
                        }
                        // Undo state is saved only if something was marked dirty during this
                        // activation; a locked sensor is reported in a message box.
                        if (mEasyBuilderSystem.InSight != null && mUndo != null && Dirty)
                        {
                            try
                            {
                                mUndo.SaveState();
                            }
                            catch (SolmetorNotConnectedException)
                            {
                            }
                            catch (SolmetorInSightLockedException e)
                            {
                                SolmetorMessageBox.Show(e.Message, Resources.EZBuilderView.GeneralStringError);
                            }
                        }
                        mEasyBuilderSystem.UpdateResults();
                    }
                    // Runs whether or not Commit is set, so the settings dialogs come back after
                    // every deactivation.
                    SuppressSettingsDialogMenuItems(false);
                }
            }
        }

        public EasyBuilderTool SelectedTool { get; set; }

        public event EventHandler SelectedToolChanged;

        private void FireSelectedToolChanged()
        {
            SelectedToolChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The pane never turns results off.
        /// </summary>
        public bool ResultsEnabled
        {
            get { return true; }
        }

        public event EasyBuilderModeChange ModeChanged;

        public void FireModeChanged(EasyBuilderMode mode)
        {
            ModeChanged?.Invoke(this, mode);
        }

        /// <summary>
        /// Explorer, FilmstripControl, ToolChanged and EditToolAction are inert: the getters return
        /// null and the setters and event accessors discard their values.
        /// </summary>
        public ISolmetorExplorer Explorer
        {
            get { return null; }
            set { }
        }

        public FilmstripControl FilmstripControl
        {
            get { return null; }
            set { }
        }

        public event EventHandler ToolChanged
        {
            add { }
            remove { }
        }

        public bool SelectedToolGraphicsOnly { get; set; }

        public bool ShowImmediateFeedback { get; set; }

        public SolmetorAction EditToolAction
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Does nothing unless active. The flag is set before the off/on cycle so the saves receive
        /// it and protocol-device cleanup is skipped; mUndo is dropped first so deactivation saves
        /// no undo state. Reactivation reloads every editor from the system and may create a new
        /// undo object.
        /// </summary>
        void IUndoCommChangesControl.Init()
        {
            if (Active)
            {
                mUndoInitInProgress = true;
                mUndo = null;
                Active = false;
                Active = true;
                UpdateAvailableProtocols();
                mUndoInitInProgress = false;
            }
        }

        /// <summary>
        /// Clearing the display order makes ctlProtocol_ProtocolDone select the protocol whose Guid
        /// was not present before.
        /// </summary>
        private void btnAddDevice_Click(object sender, EventArgs e)
        {
            mSetUpMode = SetUpCommMode.Add;
            ctlProtocol.ProtocolDisplayOrder = null;
            UpdateAvailableProtocols();
            State = CommState.SelectProtocol;
        }

        /// <summary>
        /// The edited protocol's display order is handed to the picker so ctlProtocol_ProtocolDone
        /// can reselect the entry at that order. Available protocols are counted without it. With
        /// no entry selected, or an entry without a protocol, nothing happens.
        /// </summary>
        private void btnEditDevice_Click(object sender, EventArgs e)
        {
            CommStateItem item = lstCommunications.SelectedItem as CommStateItem;
            if (item != null)
            {
                EasyBuilderProtocol protocol = item.Protocol;
                if (protocol != null)
                {
                    mSetUpMode = SetUpCommMode.Edit;
                    ctlProtocol.ProtocolDisplayOrder = protocol.DisplayOrder;
                    UpdateAvailableProtocols(protocol);
                    State = CommState.SelectProtocol;
                }
            }
            else
            {
                DebugAssertItem();
            }
        }

        /// <summary>
        /// In the single-device model the device is set to None, so the rebuild yields no entries
        /// and the pane returns to Directions. In the per-protocol model the selected protocol is
        /// removed and the rest are renumbered.
        /// </summary>
        private void btnRemoveDevice_Click(object sender, EventArgs e)
        {
            if (mEasyBuilderSystem.Communication != null)
            {
                mEasyBuilderSystem.Communication.Device = EasyBuilderCommunicationDevice.None;
                mEasyBuilderSystem.UpdateResults();
            }
            else
            {
                EasyBuilderProtocol protocol = ctlProtocolDevice.Protocol;
                ctlProtocolDevice.Protocol = null;
                mEasyBuilderSystem.RemoveProtocol(protocol);
            }
            Dirty = true;
            UpdateDeviceItems();
            UpdateAvailableProtocols();
            // Remaining protocols get display orders 0 to n-1 in list order, and the last one is
            // selected. Example: removing the middle of three leaves orders 0 and 1 with the
            // second selected.
            CommStateItem[] items = DeviceItems.ToArray();
            if (items.Length != 0)
            {
                using (mEasyBuilderSystem.SuspendCellTagUpdate())
                {
                    for (int order = 0; order < items.Length; order++)
                    {
                        items[order].Protocol.DisplayOrder = order;
                    }
                }
                SelectDeviceItem(items[items.Length - 1]);
                return;
            }
            State = CommState.Directions;
        }

        /// <summary>
        /// A null selection is ignored, so clearing the selection never changes State.
        /// </summary>
        private void lstCommunications_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadListDataItem selected = lstCommunications.SelectedItem;
            if (selected != null)
            {
                CommStateItem item = lstCommunications.SelectedItem as CommStateItem;
                if (item != null)
                {
                    State = item.State;
                    return;
                }
                DebugAssertItem();
            }
        }

        /// <summary>
        /// Hides the editor of the old state, stores the new one, then shows and prepares its
        /// editor.
        /// </summary>
        public CommState State
        {
            get
            {
                return mState;
            }
            set
            {
                // ConfigureProtocol passes even when unchanged, so moving from one device entry to
                // another reloads ctlProtocolDevice with the newly selected protocol.
                if (value != mState || value == CommState.ConfigureProtocol)
                {
                    switch (mState)
                    {
                        case CommState.Directions:
                            ctlDirections.Visible = false;
                            break;
                        case CommState.Opc:
                            ctlOpc.Visible = false;
                            break;
                        case CommState.EasyView:
                            ctlEasyView.Visible = false;
                            break;
                        case CommState.WriteImageFTP:
                            ctlWriteFtp.Visible = false;
                            break;
                        case CommState.WriteImageLocal:
                            ctlWriteLocal.Visible = false;
                            break;
                        case CommState.SelectProtocol:
                            ctlProtocol.Visible = false;
                            break;
                        case CommState.ConfigureProtocol:
                            if (mEasyBuilderSystem.Communication != null)
                            {
                                ctlDevice.Visible = false;
                            }
                            else
                            {
                                ctlProtocolDevice.Visible = false;
                            }
                            break;
                    }
                    mState = value;
                    switch (mState)
                    {
                        case CommState.Directions:
                            ctlDirections.Visible = true;
                            // Clearing the selection here raises the selection handler with
                            // nothing selected, which leaves State alone.
                            lstCommunications.SelectedIndex = -1;
                            break;
                        case CommState.Opc:
                            ctlOpc.Visible = true;
                            break;
                        case CommState.EasyView:
                            ctlEasyView.Visible = true;
                            break;
                        case CommState.WriteImageFTP:
                            if (ezBuilderJobChanged)
                            {
                                ctlWriteFtp.LoadFtpSettings();
                                ctlWriteFtp.LoadWriteFtpGrids();
                            }
                            ctlWriteFtp.Visible = true;
                            break;
                        case CommState.WriteImageLocal:
                            if (ezBuilderJobChanged)
                            {
                                ctlWriteLocal.LoadWriteImageLocals();
                            }
                            ctlWriteLocal.Visible = true;
                            break;
                        case CommState.SelectProtocol:
                            ctlProtocol.Visible = true;
                            ctlProtocol.LoadProtocol();
                            break;
                        case CommState.ConfigureProtocol:
                            if (mEasyBuilderSystem.Communication != null)
                            {
                                ctlProtocolDevice.Visible = false;
                                ctlDevice.Visible = true;
                            }
                            else
                            {
                                ctlDevice.Visible = false;
                                // The device editor takes the selected entry's protocol, or the
                                // system's first protocol (null if there is none) when no device
                                // entry is selected.
                                CommStateItem item = lstCommunications.SelectedItem as CommStateItem;
                                if (item != null)
                                {
                                    ctlProtocolDevice.Protocol = item.Protocol;
                                }
                                else
                                {
                                    ctlProtocolDevice.Protocol = mEasyBuilderSystem.Protocols.FirstOrDefault();
                                }
                                ctlProtocolDevice.Visible = true;
                            }
                            break;
                    }
                    ezBuilderJobChanged = false;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Single-device model: if a device was set, the device editor gets the communication
        /// protocol and the single entry is selected, which moves to ConfigureProtocol. Otherwise
        /// the pane returns to the state of the selected fixed entry, or to Directions.
        /// </summary>
        private void ctlProtocol_ProtocolDone(object sender, ProtocolDoneEventArgs e)
        {
            if (mEasyBuilderSystem.Communication != null)
            {
                if (mEasyBuilderSystem.Communication.Device != EasyBuilderCommunicationDevice.None)
                {
                    ctlDevice.Protocol = mEasyBuilderSystem.Communication.Protocol;
                    UpdateDeviceItems();
                    SelectDeviceItem(DeviceItems.First());
                    State = CommState.ConfigureProtocol;
                }
                else if (lstCommunications.SelectedItem == btnOpc)
                {
                    State = CommState.Opc;
                }
                else if (lstCommunications.SelectedItem == btnEasyView)
                {
                    State = CommState.EasyView;
                }
                else if (lstCommunications.SelectedItem == btnFtp)
                {
                    State = CommState.WriteImageFTP;
                }
                else if (lstCommunications.SelectedItem == btnSDCard)
                {
                    State = CommState.WriteImageLocal;
                }
                else
                {
                    State = CommState.Directions;
                }
            }
            else
            {
                // Per-protocol model: before rebuilding, record each protocol's Guid and whether
                // its entry was selected.
                Dictionary<Guid, bool> currentProtocols = DeviceItems.ToDictionary(k => k.Protocol.Guid, v => lstCommunications.SelectedItem == v);
                UpdateDeviceItems();
                List<CommStateItem> items = DeviceItems.ToList();
                if (items.Count > 0)
                {
                    // Chooses the entry to select: the same display order after an edit, a Guid
                    // missing from the snapshot after an add, otherwise the previously selected
                    // one, falling back to the last entry. Example: with A and B listed, adding C
                    // selects C because its Guid is not in the snapshot.
                    Predicate<CommStateItem> match;
                    if (ctlProtocol.ProtocolDisplayOrder.HasValue)
                    {
                        int order = ctlProtocol.ProtocolDisplayOrder.Value;
                        match = item => item.Protocol.DisplayOrder == order;
                    }
                    else if (mSetUpMode == SetUpCommMode.Add)
                    {
                        match = item => !currentProtocols.ContainsKey(item.Protocol.Guid);
                    }
                    else
                    {
                        match = item =>
                        {
                            bool wasSelected;
                            return currentProtocols.TryGetValue(item.Protocol.Guid, out wasSelected) && wasSelected;
                        };
                    }
                    int index = items.FindIndex(match);
                    if (index < 0)
                    {
                        index = items.Count - 1;
                    }
                    SelectDeviceItem(items[index]);
                }
                else if (lstCommunications.SelectedItem == btnOpc)
                {
                    State = CommState.Opc;
                }
                else if (lstCommunications.SelectedItem == btnEasyView)
                {
                    State = CommState.EasyView;
                }
                else
                {
                    State = CommState.Directions;
                }
            }
            // The protocol set may have changed, so addable protocols are recomputed before the
            // mode and display order are reset.
            UpdateAvailableProtocols();
            ctlProtocol.ProtocolDisplayOrder = null;
            mSetUpMode = SetUpCommMode.None;
        }

        /// <summary>
        /// The undo object is registered only on a false-to-true change; activation resets the
        /// flag, so repeated edits register it once per activation.
        /// </summary>
        private bool Dirty
        {
            get
            {
                return mDirty;
            }
            set
            {
                if (mDirty != value)
                {
                    mDirty = value;
                    if (mDirty && mEasyBuilderSystem != null && mUndo != null)
                    {
                        mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo(mUndo);
                    }
                }
            }
        }

        /// <summary>
        /// Shared by all seven child editors and also set directly by device removal.
        /// </summary>
        public void DirtyChanged(object sender, EventArgs e)
        {
            Dirty = true;
        }

        /// <summary>
        /// Requires modify permission on IS.CFG; the result gates picker and device editing through
        /// UpdateControls.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            mHasPermissions = inSightUser.HasModifyPermission("IS.CFG");
            UpdateControls();
        }

        public void UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
        {
            this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
        }

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }

        /// <summary>
        /// Builds the layout: the list and the Add, Edit and Remove buttons share one table column,
        /// and all eight editors sit together in panel1. It also wires the click, selection and
        /// ProtocolDone handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SetUpCommControl));
            grpCommunications = new Cognex.InSight.Controls.UI.GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            btnRemoveDevice = new Cognex.InSight.Controls.UI.Button();
            lstCommunications = new Cognex.InSight.Controls.UI.ListBox();
            btnAddDevice = new Cognex.InSight.Controls.UI.Button();
            btnEditDevice = new Cognex.InSight.Controls.UI.Button();
            mImageSource = new ExplorerImageList(components);
            tblStateControls = new TableLayoutPanel();
            ctlWriteFtp = new SetUpWriteImageFtpControl();
            ctlProtocolDevice = new SetUpProtocolDeviceControl();
            ctlOpc = new SetUpOPCTagsControl();
            ctlEasyView = new SetUpEasyViewControl();
            ctlDevice = new SetUpDeviceControl();
            ctlProtocol = new SetUpProtocol();
            ctlDirections = new SetUpCommDirectionsControl();
            ctlWriteLocal = new SetUpWriteImageLocalControl();
            mRadObjectList = new RadObjectList(components);
            panel1 = new Panel();
            ((ISupportInitialize)grpCommunications).BeginInit();
            grpCommunications.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)btnRemoveDevice).BeginInit();
            ((ISupportInitialize)lstCommunications).BeginInit();
            ((ISupportInitialize)btnAddDevice).BeginInit();
            ((ISupportInitialize)btnEditDevice).BeginInit();
            tblStateControls.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // grpCommunications
            // 
            grpCommunications.AccessibleRole = AccessibleRole.Grouping;
            grpCommunications.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(grpCommunications, "grpCommunications");
            grpCommunications.Name = "grpCommunications";
            grpCommunications.RootElement.AccessibleDescription = resources.GetString("grpCommunications.RootElement.AccessibleDescription");
            grpCommunications.RootElement.AccessibleName = resources.GetString("grpCommunications.RootElement.AccessibleName");
            grpCommunications.RootElement.Alignment = (ContentAlignment)resources.GetObject("grpCommunications.RootElement.Alignment");
            grpCommunications.RootElement.AngleTransform = (float)resources.GetObject("grpCommunications.RootElement.AngleTransform");
            grpCommunications.RootElement.FlipText = (bool)resources.GetObject("grpCommunications.RootElement.FlipText");
            grpCommunications.RootElement.Margin = (Padding)resources.GetObject("grpCommunications.RootElement.Margin");
            grpCommunications.RootElement.Text = resources.GetString("grpCommunications.RootElement.Text");
            grpCommunications.RootElement.TextOrientation = (Orientation)resources.GetObject("grpCommunications.RootElement.TextOrientation");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(btnRemoveDevice, 1, 3);
            tableLayoutPanel1.Controls.Add(lstCommunications, 1, 0);
            tableLayoutPanel1.Controls.Add(btnAddDevice, 1, 1);
            tableLayoutPanel1.Controls.Add(btnEditDevice, 1, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnRemoveDevice
            // 
            btnRemoveDevice.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnRemoveDevice, "btnRemoveDevice");
            btnRemoveDevice.Name = "btnRemoveDevice";
            btnRemoveDevice.RootElement.AccessibleDescription = resources.GetString("btnRemoveDevice.RootElement.AccessibleDescription");
            btnRemoveDevice.RootElement.AccessibleName = resources.GetString("btnRemoveDevice.RootElement.AccessibleName");
            btnRemoveDevice.RootElement.Alignment = (ContentAlignment)resources.GetObject("btnRemoveDevice.RootElement.Alignment");
            btnRemoveDevice.RootElement.AngleTransform = (float)resources.GetObject("btnRemoveDevice.RootElement.AngleTransform");
            btnRemoveDevice.RootElement.FlipText = (bool)resources.GetObject("btnRemoveDevice.RootElement.FlipText");
            btnRemoveDevice.RootElement.Margin = (Padding)resources.GetObject("btnRemoveDevice.RootElement.Margin");
            btnRemoveDevice.RootElement.MinSize = new Size(74, 24);
            btnRemoveDevice.RootElement.Text = resources.GetString("btnRemoveDevice.RootElement.Text");
            btnRemoveDevice.RootElement.TextOrientation = (Orientation)resources.GetObject("btnRemoveDevice.RootElement.TextOrientation");
            btnRemoveDevice.Click += new EventHandler(btnRemoveDevice_Click);
            // 
            // lstCommunications
            // 
            resources.ApplyResources(lstCommunications, "lstCommunications");
            lstCommunications.ItemHeight = 22;
            lstCommunications.Name = "lstCommunications";
            lstCommunications.RootElement.AccessibleDescription = resources.GetString("lstCommunications.RootElement.AccessibleDescription");
            lstCommunications.RootElement.AccessibleName = resources.GetString("lstCommunications.RootElement.AccessibleName");
            lstCommunications.RootElement.Alignment = (ContentAlignment)resources.GetObject("lstCommunications.RootElement.Alignment");
            lstCommunications.RootElement.AngleTransform = (float)resources.GetObject("lstCommunications.RootElement.AngleTransform");
            lstCommunications.RootElement.FlipText = (bool)resources.GetObject("lstCommunications.RootElement.FlipText");
            lstCommunications.RootElement.Margin = (Padding)resources.GetObject("lstCommunications.RootElement.Margin");
            lstCommunications.RootElement.Text = resources.GetString("lstCommunications.RootElement.Text");
            lstCommunications.RootElement.TextOrientation = (Orientation)resources.GetObject("lstCommunications.RootElement.TextOrientation");
            lstCommunications.SelectedIndexChanged += new PositionChangedEventHandler(lstCommunications_SelectedIndexChanged);
            // 
            // btnAddDevice
            // 
            btnAddDevice.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnAddDevice, "btnAddDevice");
            btnAddDevice.Name = "btnAddDevice";
            btnAddDevice.RootElement.AccessibleDescription = resources.GetString("btnAddDevice.RootElement.AccessibleDescription");
            btnAddDevice.RootElement.AccessibleName = resources.GetString("btnAddDevice.RootElement.AccessibleName");
            btnAddDevice.RootElement.Alignment = (ContentAlignment)resources.GetObject("btnAddDevice.RootElement.Alignment");
            btnAddDevice.RootElement.AngleTransform = (float)resources.GetObject("btnAddDevice.RootElement.AngleTransform");
            btnAddDevice.RootElement.FlipText = (bool)resources.GetObject("btnAddDevice.RootElement.FlipText");
            btnAddDevice.RootElement.Margin = (Padding)resources.GetObject("btnAddDevice.RootElement.Margin");
            btnAddDevice.RootElement.MinSize = new Size(74, 24);
            btnAddDevice.RootElement.Text = resources.GetString("btnAddDevice.RootElement.Text");
            btnAddDevice.RootElement.TextOrientation = (Orientation)resources.GetObject("btnAddDevice.RootElement.TextOrientation");
            btnAddDevice.Click += new EventHandler(btnAddDevice_Click);
            // 
            // btnEditDevice
            // 
            btnEditDevice.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(btnEditDevice, "btnEditDevice");
            btnEditDevice.Name = "btnEditDevice";
            btnEditDevice.RootElement.AccessibleDescription = resources.GetString("btnEditDevice.RootElement.AccessibleDescription");
            btnEditDevice.RootElement.AccessibleName = resources.GetString("btnEditDevice.RootElement.AccessibleName");
            btnEditDevice.RootElement.Alignment = (ContentAlignment)resources.GetObject("btnEditDevice.RootElement.Alignment");
            btnEditDevice.RootElement.AngleTransform = (float)resources.GetObject("btnEditDevice.RootElement.AngleTransform");
            btnEditDevice.RootElement.FlipText = (bool)resources.GetObject("btnEditDevice.RootElement.FlipText");
            btnEditDevice.RootElement.Margin = (Padding)resources.GetObject("btnEditDevice.RootElement.Margin");
            btnEditDevice.RootElement.MinSize = new Size(74, 24);
            btnEditDevice.RootElement.Text = resources.GetString("btnEditDevice.RootElement.Text");
            btnEditDevice.RootElement.TextOrientation = (Orientation)resources.GetObject("btnEditDevice.RootElement.TextOrientation");
            btnEditDevice.Click += new EventHandler(btnEditDevice_Click);
            // 
            // tblStateControls
            // 
            resources.ApplyResources(tblStateControls, "tblStateControls");
            tblStateControls.Controls.Add(grpCommunications, 0, 0);
            tblStateControls.Controls.Add(panel1, 1, 0);
            tblStateControls.Name = "tblStateControls";
            // 
            // ctlWriteFtp
            // 
            ctlWriteFtp.Dirty = false;
            resources.ApplyResources(ctlWriteFtp, "ctlWriteFtp");
            ctlWriteFtp.Name = "ctlWriteFtp";
            // 
            // ctlProtocolDevice
            // 
            ctlProtocolDevice.Dirty = false;
            resources.ApplyResources(ctlProtocolDevice, "ctlProtocolDevice");
            ctlProtocolDevice.Name = "ctlProtocolDevice";
            // 
            // ctlOpc
            // 
            ctlOpc.Dirty = false;
            resources.ApplyResources(ctlOpc, "ctlOpc");
            ctlOpc.Name = "ctlOpc";
            // 
            // ctlEasyView
            // 
            ctlEasyView.Dirty = false;
            resources.ApplyResources(ctlEasyView, "ctlEasyView");
            ctlEasyView.Name = "ctlEasyView";
            // 
            // ctlDevice
            // 
            resources.ApplyResources(ctlDevice, "ctlDevice");
            ctlDevice.Name = "ctlDevice";
            // 
            // ctlProtocol
            // 
            ctlProtocol.Dirty = false;
            resources.ApplyResources(ctlProtocol, "ctlProtocol");
            ctlProtocol.EZSystem = null;
            ctlProtocol.Name = "ctlProtocol";
            ctlProtocol.ProtocolDone += new ProtocolDoneEventHandler(ctlProtocol_ProtocolDone);
            // 
            // ctlDirections
            // 
            resources.ApplyResources(ctlDirections, "ctlDirections");
            ctlDirections.Name = "ctlDirections";
            // 
            // ctlWriteLocal
            // 
            resources.ApplyResources(ctlWriteLocal, "ctlWriteLocal");
            ctlWriteLocal.Name = "ctlWriteLocal";
            // 
            // mRadObjectList
            // 
            mRadObjectList.ThrowException = false;
            // 
            // panel1
            // 
            panel1.Controls.Add(ctlWriteLocal);
            panel1.Controls.Add(ctlWriteFtp);
            panel1.Controls.Add(ctlProtocolDevice);
            panel1.Controls.Add(ctlOpc);
            panel1.Controls.Add(ctlEasyView);
            panel1.Controls.Add(ctlDevice);
            panel1.Controls.Add(ctlProtocol);
            panel1.Controls.Add(ctlDirections);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // SetUpCommControl
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(tblStateControls);
            resources.ApplyResources(this, "$this");
            Name = "SetUpCommControl";
            ((ISupportInitialize)grpCommunications).EndInit();
            grpCommunications.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)btnRemoveDevice).EndInit();
            ((ISupportInitialize)lstCommunications).EndInit();
            ((ISupportInitialize)btnAddDevice).EndInit();
            ((ISupportInitialize)btnEditDevice).EndInit();
            tblStateControls.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Forwards the interface's Visible and Enabled to the control's own properties.
        /// </summary>
        bool IEasyBuilderStateControl.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        bool IEasyBuilderStateControl.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        /// <summary>
        /// List entry tagged with its state; device entries of the per-protocol model also carry
        /// their protocol, while fixed entries and the single-device entry carry null.
        /// </summary>
        private class CommStateItem : RadListDataItem
        {
            public CommStateItem(string text, CommState state, EasyBuilderProtocol protocol)
                : base(text)
            {
                State = state;
                Protocol = protocol;
                TextAlignment = ContentAlignment.MiddleCenter;
            }

            public CommState State { get; }

            public EasyBuilderProtocol Protocol { get; }
        }

        /// <summary>
        /// None is restored after every picker completion.
        /// </summary>
        private enum SetUpCommMode
        {
            None = 0,
            Add = 1,
            Edit = 2,
        }
    }
}
