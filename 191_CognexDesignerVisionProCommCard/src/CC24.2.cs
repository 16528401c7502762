/*
 * Connects a Designer device to a VisionPro communication card, chosen by its position in the
 * locator's card list, and exposes the card's precision I/O (PRIO) and its network data model
 * (NDM). InternalConnect sets things up in a fixed order: look up the card, create the NDM and
 * PRIO, register script points and event sources by reflection, attach the PRIO event collections,
 * then match PRIO event state to the Enabled flag. Card and NDM events reach scripts through
 * compiled handlers that call OnScriptPointTriggered, which runs the script and can raise a
 * Designer event. Ndm and PrecisionIO are read through m_Card on every access, so the I/O and
 * network operations first check VerifyPRIO or NetworkAvailable and throw the stored exception
 * when something is missing. InternalDisconnect undoes the wiring, disposes the interfaces and the
 * card, and records the index in a process-wide set that blocks reconnecting it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.Comm;
using Cognex.Designer.VisionPro.CommCard.Helpers;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.VisionPro.CommCard.VProImplementation;

namespace Cognex.Designer.VisionPro.CommCard
{
    [Parameter(typeof(Properties.Resources), 1f, "Index", "Index", typeof(int), 0)]
    [Parameter(typeof(Properties.Resources), 0f, "FFP", "FactoryProtocol", typeof(FFPConstants), FFPConstants.None)]
    public class CC24 : CC24Device, ISimulatorHandler
    {

        #region local and static variables

        /// <summary>
        /// Holds one Designer event name per camera index, built for 0 up to MaximumNumberOfCameras
        /// minus one. Ndm_TriggerAcquisition indexes this list directly with the trigger's camera
        /// index, so list position must equal camera number.
        /// </summary>
        private readonly List<string> cognexLiveEvenConnectionStrings;

        /// <summary>
        /// Registry of every event wired by RegisterScriptPoint, looked up by ScriptablePoint.Id.
        /// It drives subscription, unsubscription and dispatch in OnScriptPointTriggered.
        /// ConfigureEvents clears and rebuilds it, and InternalDisconnect clears it.
        /// </summary>
        private readonly List<EventMetaInfo> m_InternalEventMetaInfos;
        
        private static readonly ILogger m_Logger = LogManager.GetLogger(typeof(CC24));

        /// <summary>
        /// Device property
        /// </summary>
        private ScriptablePoint internalEventScriptPoint;

        /// <summary>
        /// Device property
        /// </summary>
        private CogCommCard m_Card;

        /// <summary>
        /// Cached wrapper returned by EventCollectionWrapper. It is rebuilt whenever
        /// PrioEventCollection no longer matches the wrapped object, so it always reflects the
        /// current collection.
        /// </summary>
        private VProEventCollectionWrapper prioEventCollectionWrapper;
        /// <summary>
        /// Designer event types built by ConfigureEvents from the event-source script point ids
        /// plus the camera event names, sorted by name. It stays empty until the first connect.
        /// </summary>
        private IEvent[] internalEventTypes;

        /// <summary>
        /// Script points offered to scripting: every registered script point plus the NDM trigger
        /// script point. Each ConfigureEvents call replaces the whole array.
        /// </summary>
        private ScriptablePoint[] internalScriptPoints;

        // Disabled CardIndexList represents index list that should be disabled when designer loads.
        // Therefore it should be static
        internal static ConcurrentDictionary<int, object> DisabledCardIndexList = new ConcurrentDictionary<int, object>();
        
        /// <summary>
        /// Device property
        /// </summary>
        private FFPConstants m_FFP = FFPConstants.None;

        /// <summary>
        /// Index parameter of the CC24
        /// Every CC24 needs to have different index (in a same project) to enable use of several CC24 in a same project.
        /// </summary>
        private int m_Index;

        #endregion

        #region Constructors

        /// <summary>
        /// Default CC24 constructor
        /// </summary>
        public CC24()
            : base()
        {
            // Initialize collections so that nothing is null
            cognexLiveEvenConnectionStrings = new List<string>();
            m_InternalEventMetaInfos = new List<EventMetaInfo>();
            this.internalEventTypes = new IEvent[0];
            this.internalScriptPoints = new ScriptablePoint[0];
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Input banks available on the card
        /// </summary>
        public override List<CogPrioBankConstants> AvailableInputBanks
        {
            get
            {
                // With PRIO ready, every value of CogPrioBankConstants is filtered to the banks
                // the card both treats as input and supports. Otherwise a fixed default list is
                // returned, so choices still exist while disconnected.
                if (VerifyPRIO() == InterfaceStatus.Ok)
                {
                    return AvailableInputBanksInternal().Where(IsAvailableInputBank).ToList();
                }

                return Constants.DEFAULT_INPUT_BANKS;
            }
        }

        /// <summary>
        /// Output banks available on the card
        /// </summary>
        public override List<CogPrioBankConstants> AvailableOutputBanks
        {
            get
            {
                // Uses the same enumeration of every bank value as the input case, filtered by
                // IsAvailableOutputBank instead. Without PRIO, the default vision controller
                // output banks are returned.
                if (VerifyPRIO() == InterfaceStatus.Ok)
                {
                    return AvailableInputBanksInternal().Where(IsAvailableOutputBank).ToList();
                }

                return Constants.DEFAULT_VISION_CONTROLLER_OUTPUT_BANKS;
            }
        }

        /// <summary>
        /// CC24 card
        /// </summary>
        public CogCommCard Card => m_Card;

        /// <summary>
        /// Name of the CC24 card
        /// </summary>
        [Published]
        public override string CardName => InternalIsConnected() ? m_Card.Name : null;

        /// <summary>
        /// true if present events are valid.
        /// </summary>
        public override Boolean EventCollectionValid
        {
            get
            {
                // With no connected card or no PRIO, the collection is reported as valid. The
                // card's own validity flag is consulted only when PRIO exists.
                if (VerifyPRIO() != InterfaceStatus.Ok)
                {
                    return true;
                }

                return PrecisionIO.Valid;
            }
        }

        /// <summary>
        /// Factory protocol of the CC24
        /// </summary>
        [Saved]
        public FFPConstants FFP
        {
            get { return m_FFP; }
            set { m_FFP = value; }
        }

        /// <summary>
        /// Firmware version of the CC24 card
        /// </summary>
        [Published]
        public override Version FirmwareVersion => InternalIsConnected() ? m_Card.FirmwareVersion : null;

        /// <summary>
        /// Index of the CC24
        /// Every CC24 needs to have different index
        /// </summary>
        [Saved]
        public int Index
        {
            get { return m_Index; }
            set
            {
                if (value == m_Index)
                {
                    return;
                }

                m_Index = value;
            }
        }

        /// <summary>
        /// Network data model currently active
        /// </summary>
        public CogNdm Ndm => m_Card?.FfpAccess.GetActiveNetworkDataModel();

        /// <summary>
        /// PLC connection status
        /// </summary>
        [Published]
        public override CogNdmConnectionStatusConstants NdmProtocolStatus =>
            NetworkAvailable() == InterfaceStatus.Ok
                ? Ndm.GetProtocolConnectionStatus()
                : CogNdmConnectionStatusConstants.NetworkNotAvailable;

        /// <summary>
        /// The value follows NdmProtocolStatus through MapToBool, including the NetworkNotAvailable
        /// status produced when the card or the NDM is missing.
        /// </summary>
        [Published]
        public override bool PlcConnectionUp => NdmProtocolStatus.MapToBool();

        /// <summary>
        /// Prio object
        /// </summary>
        public CogPrio PrecisionIO => m_Card?.DiscreteIOAccess.GetActivePrecisionIO();

        /// <summary>
        /// Product identity of the CC24
        /// </summary>
        [Published]
        public override Version ProductIdentity => InternalIsConnected() ? m_Card.ProductIdentity : null;

        /// <summary>
        /// Serial number of the CC24
        /// </summary>
        [Published]
        public override String SerialNumber => InternalIsConnected() ? m_Card.SerialNumber : null;

        /// <summary>
        /// Validation error message, if any
        /// </summary>
        public override String[] ValidationErrorMsg
        {
            get
            {
                // Returns an empty array, never null, when the card or PRIO is missing, so callers
                // can iterate the result without a null check.
                if (VerifyPRIO() == InterfaceStatus.Ok)
                {
                    return PrecisionIO.ValidationErrorMsg;
                }

                return new String[0];
            }
        }

        #endregion
       
        #region Public static methods

        /// <summary>
        /// Gets corresponding change cause from prio event flags.
        /// </summary>
        /// <param name="flags">Prio event change flags.</param>
        /// <returns>Appropriate change cause.</returns>
        public static PrioEventChangeCause GetCause(long flags)
        {
            PrioEventChangeCause cause;
            // Checks run in a fixed priority: the Enable bit wins over everything, then Event and
            // EventType together, then EventType alone. For example, flags with both Event and
            // EventType give ConfigurationChanged, and flags with only EventType give
            // OutputStateChanged. Flags with only Event match no test and give Anything.
            if (LongIsSet(flags, (long)CogPrioEventChangedConstants.Enable))
            {
                cause = PrioEventChangeCause.ScheduleStateChanged;
            }
            else if (LongIsSet(flags, (long)CogPrioEventChangedConstants.Event, (long)CogPrioEventChangedConstants.EventType))
            {
                cause = PrioEventChangeCause.ConfigurationChanged;
            }
            else if (LongIsSet(flags, (long)CogPrioEventChangedConstants.EventType))
            {
                cause = PrioEventChangeCause.OutputStateChanged;
            }
            else
            {
                cause = PrioEventChangeCause.Anything;
            }

            return cause;
        }

        #endregion

        #region Public methods

        /// <inheritdoc/>
        public override object GetInternalObject()
        {
            // Returns null while no card is held, because m_Card is cleared both on disconnect and
            // when the card lookup fails.
            return m_Card;
        }

        /// <summary>
        /// Gets number of discrete I/O lines on the Host Control CC24-compatible Communication Card for a specified bank.
        /// </summary>
        /// <param name="bank">Specifies the bank for which the number of I/O lines is needed.</param>
        /// <returns>The number of discrete I/O lines for this bank</returns>
        /// <exception cref="System.Exception">Unexpected number of lines for the bank.</exception>
        public override int GetNumberOfLines(CogPrioBankConstants bank)
        {
            // Without a card or PRIO, fixed counts are returned: 8 for Input1, 16 for Output1, 2
            // for Output2 and 0 for every other bank.
            if (VerifyPRIO() != InterfaceStatus.Ok)
            {
                if (bank == CogPrioBankConstants.Input1)
                {
                    return 8;
                }

                if (bank == CogPrioBankConstants.Output1)
                {
                    return 16;
                }

                if (bank == CogPrioBankConstants.Output2)
                {
                    return 2;
                }

                return 0;
            }

            var numberOfLines = PrecisionIO.GetNumLines(bank);

            // Every bank except Output2 is returned exactly as the card reports it. Output2 also
            // passes through unchanged when the card reports 0 lines.
            if (bank != CogPrioBankConstants.Output2 || numberOfLines == 0)
            {
                return numberOfLines;
            }

            if (numberOfLines == 8)
            {
                return 2;
            }

            throw new Exception(string.Format(Constants.ERROR_INVALID_LINE_NUMBER, bank, numberOfLines));
        }

        /// <inheritdoc/>
        public override List<CogPrioEvent> GetPrioEvents()
        {
            // Throws the PRIO status exception when the card or PRIO is missing. Otherwise it
            // returns a new list of the card's current events, so adding or removing items in that
            // list leaves the card collection untouched.
            CheckStatus();
            return PrecisionIO.Events.AsEnumerable().ToList();
        }

        /// <summary>
        /// Each Notify method below, and ReadPlcUserData, follows one pattern. NetworkAvailable is
        /// checked first, so a missing card or NDM throws InvalidOperationException before any call
        /// reaches the network data model. Arguments are then passed through unchanged.
        /// </summary>
        [Published]
        public override void NotifyAcquisitionComplete(int cameraIndex, int acquisitionID)
        {
            CheckNetworkStatus();
            Ndm.NotifyAcquisitionComplete(cameraIndex, acquisitionID);
        }

        [Published]
        public override void NotifyAcquisitionDisabled(int cameraIndex)
        {
            CheckNetworkStatus();
            Ndm.NotifyAcquisitionDisabled(cameraIndex);
        }

        [Published]
        public override void NotifyAcquisitionError(int cameraIndex)
        {
            CheckNetworkStatus();
            Ndm.NotifyAcquisitionError(cameraIndex);
        }

        [Published]
        public override void NotifyAcquisitionMovePart(int cameraIndex, int acquisitionID)
        {
            CheckNetworkStatus();
            Ndm.NotifyAcquisitionMovePart(cameraIndex, acquisitionID);
        }

        [Published]
        public override void NotifyAcquisitionReady(int cameraIndex)
        {
            CheckNetworkStatus();
            Ndm.NotifyAcquisitionReady(cameraIndex);
        }

        [Published]
        public override void NotifyAcquisitionStarted(int cameraIndex, int acquisitionID)
        {
            CheckNetworkStatus();
            Ndm.NotifyAcquisitionStarted(cameraIndex, acquisitionID);
        }

        [Published]
        public override void NotifyAsyncSoftEventComplete(long messageID, int softEventNumber)
        {
            CheckNetworkStatus();
            Ndm.NotifyAsyncSoftEventComplete(messageID, softEventNumber);
        }

        [Published]
        public override void NotifyError(int errorCode)
        {
            CheckNetworkStatus();
            Ndm.NotifyError(errorCode);
        }

        [Published]
        public override void NotifyInspectionComplete(int inspectionIndex, CogNdmUsedAcquisitionIDCollection usedAcquisitionIDs, bool inspectionPassed, int resultCode, byte[] resultData, int resultDataOffset)
        {
            CheckNetworkStatus();
            Ndm.NotifyInspectionComplete(inspectionIndex, usedAcquisitionIDs, inspectionPassed, resultCode, resultData, resultDataOffset);
        }

        [Published]
        public override void NotifyJobState(params int[] jobIDs)
        {
            CheckNetworkStatus();
            Ndm.NotifyJobState(jobIDs);
        }

        [Published]
        public override void NotifyRunning()
        {
            CheckNetworkStatus();
            Ndm.NotifyRunning();
        }

        [Published]
        public override void NotifyStopped(CogNdmStoppedCodeConstants stoppedCode)
        {
            CheckNetworkStatus();
            Ndm.NotifyStopped(stoppedCode);
        }

        [Published]
        public override void NotifySystemStatus(bool systemReady, bool systemBusy)
        {
            CheckNetworkStatus();
            Ndm.NotifySystemStatus(systemReady, systemBusy);
        }

        [Published]
        public override byte[] ReadPlcUserData(int offset, int size)
        {
            CheckNetworkStatus();
            return Ndm.ReadUserData(offset, size);
        }

        [Published]
        public override CogPrioState ReadPrioState()
        {
            // Reading the state and setting outputs both need a connected card with PRIO created;
            // CheckStatus throws otherwise.
            CheckStatus();
            return PrecisionIO.ReadState();
        }

        [Published]
        public override void SetPrioOutput(CogPrioBankConstants outputBank, int outputLineNumber, CogPrioOutputLineValueConstants valueToSet)
        {
            CheckStatus();
            PrecisionIO.SetOutput(outputBank, outputLineNumber, valueToSet);
        }

        #endregion

        #region Internal methods

        /// <inheritdoc/>
        internal override bool CancelEvent(CogPrioScheduledEventToken eventToken)
        {
            // PRIO status is checked before the token is touched, so cancelling on a disconnected
            // card throws. Otherwise the result is whatever the token's own Cancel returns.
            CheckStatus();

            return eventToken.Cancel();
        }

        /// <inheritdoc/>
        internal override void ReadBank(CogPrioBankConstants bankType, out bool[] lines, out int bank,
            out long timeStamp, out CogPrioState prioState)
        {
            // One state snapshot is read, so all lines, the bank value and the timestamp describe
            // the same moment.
            var state = ReadPrioState();

            // The line count comes from GetNumberOfLines. Output2 on a card reporting 8 lines
            // therefore yields a two-element array, and a bank with 0 lines yields an empty array.
            var numberOfLines = GetNumberOfLines(bankType);

            lines = new bool[numberOfLines];

            for (var i = 0; i < numberOfLines; i++)
            {
                lines[i] = state.Line(bankType, i);
            }

            prioState = state;
            bank = state.Bank(bankType);
            timeStamp = state.TimeStamp;
        }

        /// <inheritdoc/>
        internal override CogPrioScheduledEventToken ScheduleEvent(string eventID,
            CogPrioEventScheduleTypeConstants scheduleType, double scheduleValue, CogPrioState relativeSource)
        {
            CheckStatus();

            // The event must be named, must exist in the device's PrioEventCollection, and must
            // also be found in the card's PRIO event list. Each failure throws
            // InvalidOperationException with its own message.
            if (string.IsNullOrEmpty(eventID))
            {
                throw new InvalidOperationException(Constants.ERROR_NO_EVENT_SELECTED);
            }

            var selectedEvent = PrioEventCollection.FirstOrDefault(e => e.ID == eventID);
            if (selectedEvent == null)
            {
                // Just informs user that the event does not exist
                throw new InvalidOperationException(Constants.ERROR_SPECIFIED_EVENT_DOES_NOT_EXIST);
            }

            // The event is looked up again by ID in the card's own event list, and that instance
            // is the one that gets scheduled.
            var evt = PrecisionIO.Events.FirstOrDefault(e => e.ID == selectedEvent.ID);

            if (evt == null)
            {
                throw new InvalidOperationException(string.Format(Constants.ERROR_EVENT_DOES_NOT_EXIST_IN_THE_CARD, selectedEvent.Name));
            }

            // A null relativeSource selects the Schedule overload without a reference state.
            // Otherwise the schedule is relative to the given PRIO state.
            return relativeSource == null ? evt.Schedule(scheduleType, scheduleValue) : evt.Schedule(scheduleType, scheduleValue, relativeSource);
        }

        #endregion

        #region Protected properties

        /// <summary>
        /// Wraps each available bank value in an EnumWrapper for the base class. Disconnected, this
        /// yields the default banks.
        /// </summary>
        protected override IEnumerable<EnumWrapper> AvailableInputBanksWrapper =>
            AvailableInputBanks.Select(p => new EnumWrapper(p));


        protected override IEnumerable<EnumWrapper> AvailableOutputBanksWrapper =>
            AvailableOutputBanks.Select(p => new EnumWrapper(p));


        protected override IEventCollection EventCollectionWrapper
        {
            get
            {
                // can't return null
                // context tree depends on this
                if (this.prioEventCollectionWrapper == null || this.prioEventCollectionWrapper.WrappedObject != this.PrioEventCollection)
                {
                    // A new wrapper is created when none exists or when the wrapped object is no
                    // longer PrioEventCollection, for example after prioEvents_Changed has
                    // replaced the collection.
                    this.prioEventCollectionWrapper = new VProEventCollectionWrapper(this.PrioEventCollection);
                }

                return this.prioEventCollectionWrapper;
            }
            set
            {
                // Only a VProEventCollectionWrapper around a CogPrioEventCollection is accepted.
                // Any other value, including null, throws ArgumentException and leaves
                // PrioEventCollection unchanged.
                CogPrioEventCollection newVproEventCollection =
                  (value as VProEventCollectionWrapper)?.WrappedObject as CogPrioEventCollection;

                if (newVproEventCollection == null)
                {
                    throw new System.ArgumentException("Wrong argument type", "value");
                }

                this.PrioEventCollection = newVproEventCollection;
            }
        }

        protected override string GetUID()
        {
            // The UID combines UID_BASE with Index, so devices with different indices get
            // different UIDs and devices with equal indices get the same one.
            return string.Format(Constants.UID_FORMAT, Constants.UID_BASE, Index);
        }

        protected override IEvent[] GetEventTypes()
        {
            // Returns the array built by the last ConfigureEvents, or the empty array from the
            // constructor before any connect.
            return this.internalEventTypes;
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return this.internalScriptPoints;
        }

        #endregion

        #region Protected methods

        /// <inheritdoc/>
        protected override void InternalConnect()
        {
            // ex keeps only the first failure from card and interface setup. The later setup steps
            // still run, so registration and wiring happen even when setup failed.
            Exception ex = null;

            InitiateCard(ref ex);
            InitiateNetworkDataModel(ref ex);

            // These three steps run whether or not setup failed. Registration tolerates a missing
            // card or NDM because null event targets are skipped when subscribing.
            ConfigureIOLineDescriptors();
            ConfigureEvents();
            ConfigurePrecisionIOEvents();

            // The first setup error is rethrown here. On failure, PRIO events are not enabled,
            // EnabledChanged is not subscribed and base.InternalConnect is not called.
            if (ex != null)
            {
                throw ex;
            }

            // Brings PRIO event state in line with Enabled once here; CC24Enabled then repeats
            // this on every later Enabled change.
            UpdatePrioEventsState();

            // IO
            this.EnabledChanged += CC24Enabled;

            // Logs each PRIO validation message before the base device connect runs.
            ProcessIOEvents();

            // Base device
            base.InternalConnect();
        }

        /// <summary>
        /// Attached near the end of InternalConnect and detached first in InternalDisconnect.
        /// </summary>
        private void CC24Enabled(object sender, EventArgs args)
        {
            UpdatePrioEventsState();
        }

        private void UpdatePrioEventsState()
        {
            // Does nothing without a card and PRIO, so toggling Enabled while disconnected has no
            // effect on any card.
            if (VerifyPRIO() != InterfaceStatus.Ok)
            {
                return;
            }

            if (Enabled)
            {
                PrecisionIO.EnableEvents();
                m_Logger.Info(Constants.INFO_PRIO_EVENTS_ENABLED);
            }
            else
            {
                PrecisionIO.DisableEvents();
                m_Logger.Info(Constants.INFO_PRIO_EVENTS_DISABLED);
            }
        }

        /// <summary>
        /// Attaches every compiled script handler to its event target, skipping entries whose
        /// target was null at registration, such as a missing card or NDM. The trigger and protocol
        /// status handlers are attached only when an NDM exists.
        /// </summary>
        private void ConfigureCogNdmEvents()
        {
            foreach (var evt in m_InternalEventMetaInfos)
            {
                if (evt.Target == null)
                {
                    continue;
                }

                evt.EventInfo.AddEventHandler(evt.Target, evt.Handler);
            }

            if (Ndm != null)
            {
                Ndm.TriggerAcquisition += Ndm_TriggerAcquisition;
                Ndm.ProtocolStatusChanged += Ndm_ProtocolStatusChanged;
            }
        }

        /// <summary>
        /// Mirror of ConfigureCogNdmEvents. The stored handler delegates are the only way to remove
        /// these subscriptions, so this must run before m_InternalEventMetaInfos is cleared.
        /// </summary>
        private void UnsubscribeCogNdmEvents()
        {
            foreach (var evt in m_InternalEventMetaInfos)
            {
                if (evt.Target == null)
                {
                    continue;
                }

                evt.EventInfo.RemoveEventHandler(evt.Target, evt.Handler);
            }

            if (Ndm != null)
            {
                Ndm.TriggerAcquisition -= Ndm_TriggerAcquisition;
                Ndm.ProtocolStatusChanged -= Ndm_ProtocolStatusChanged;
            }
        }

        /// <summary>
        /// In each call, the fourth argument becomes the first part of the script point id, and the
        /// last argument marks the event as a Designer event source. CardStatus is registered with
        /// m_Card, which is null after a failed card lookup; that entry then stays unsubscribed.
        /// </summary>
        private void CustomGetEvents()
        {
            this.RegisterScriptPoint(this.m_Card, "CardStatus", string.Empty, "CommCard", "Control Card status changed", false);

            this.RegisterScriptPoint(this.Ndm, "TriggerAcquisition", string.Empty, "NDM", "NDM Trigger arrives", true);
            this.RegisterScriptPoint(this.Ndm, "ProtocolStatusChanged", string.Empty, "NDM", typeof(CC24Device).Name + ".PlcConnectionUp", false);
            this.RegisterScriptPoint(this.Ndm, Constants.NDM_PART_RELEASED_EVENT, string.Empty, "NDM", Constants.NDM_PART_RELEASED_EVENT, true);
            this.RegisterScriptPoint(this.Ndm, Constants.NDM_PART_PROCESSED_EVENT, string.Empty, "NDM", Constants.NDM_PART_PROCESSED_EVENT, true);
            this.RegisterScriptPoint(this.Ndm, Constants.NDM_PART_RETRIEVED_EVENT, string.Empty, "NDM", Constants.NDM_PART_RETRIEVED_EVENT, false);
            this.RegisterScriptPoint(this.Ndm, Constants.NDM_SYSTEM_STATE_EVENT, string.Empty, "NDM", Constants.NDM_SYSTEM_STATE_EVENT, false);
            this.RegisterScriptPoint(this.Ndm, Constants.NDM_ACQUISITION_STATUS_EVENT, string.Empty, Constants.NETWORK_DATA_MODEL_CATEGORY, Constants.NDM_ACQUISITION_STATUS_EVENT, false);
            this.RegisterScriptPoint(this.Ndm, Constants.NDM_ACQUISITION_COMPLETE_EVENT, string.Empty, Constants.NETWORK_DATA_MODEL_CATEGORY, Constants.NDM_ACQUISITION_COMPLETE_EVENT, false);
            this.RegisterScriptPoint(this.Ndm, Constants.NDM_INSPECTION_COMPLETE_EVENT, string.Empty, Constants.NETWORK_DATA_MODEL_CATEGORY, Constants.NDM_INSPECTION_COMPLETE_EVENT, false);
        }

        /// <summary>
        /// Adds the event handler, script point and event source for one event of the target.
        /// </summary>
        /// <typeparam name="T">The type of the object.</typeparam>
        /// <param name="target">The object this script point will be associated with.</param>
        /// <param name="eventName">The event name which will be used for script points id and event source name.</param>
        /// <param name="category">The category of the script point.</param>
        /// <param name="actionDescription">The action description which will be displayed in scripting environment.</param>
        /// <param name="resultDescription">The result description which will be displayed in scripting environment.</param>
        /// <param name="isEventSource">Whether the event is also an event source.</param>
        private void RegisterScriptPoint<T>(T target, string eventName, string category, string actionDescription, string resultDescription, bool isEventSource)
        {
            // typeof(T) is the static type of the target argument, so the event is found even when
            // the target is null. eventName must name a public event of that type; otherwise
            // GetEvent returns null and the next line throws.
            var eventInfo = typeof(T).GetEvent(eventName);
            // This calls the three-string CreateScriptablePoint extension. actionDescription fills
            // its instance slot and, together with the event name, forms the id; category becomes
            // the category and resultDescription the description.
            var scriptablePoint = eventInfo.CreateScriptablePoint(actionDescription, category, resultDescription);

            // The handler is compiled to call OnScriptPointTriggered with this script point's id
            // and the event's arguments boxed into an object array. Every entry created here is
            // marked as a script point.
            var metaInfo = new EventMetaInfo
            {
                EventInfo = eventInfo,
                ScriptablePoint = scriptablePoint,
                Handler = eventInfo.ConstructHandler(scriptablePoint.Id, this, OnScriptPointTriggered),
                Target = target,
                IsScriptPoint = true,
                IsEventSource = isEventSource
            };

            m_InternalEventMetaInfos.Add(metaInfo);
        }

        private void OnScriptPointTriggered(string id, object[] args)
        {
            // Single requires exactly one entry with this id. If two registrations produced the
            // same id, every trigger of that id would throw.
            var metaInfo = m_InternalEventMetaInfos.Single(e => e.ScriptablePoint.Id == id);

            if (metaInfo.IsScriptPoint)
            {
                RunScript(id, args);
            }

            // For event-source entries, the Designer event whose name equals the id is also
            // raised. internalEventTypes was built from these same ids in ConfigureEvents.
            if (metaInfo.IsEventSource)
            {
                TriggerEvent(this.internalEventTypes.FirstOrDefault(p => p.EventName == id));
            }
        }

        /// <summary>
        /// Builds the NDM trigger script point outside the registry. Ndm_TriggerAcquisition runs it
        /// directly, and ConfigureEvents appends it to internalScriptPoints.
        /// </summary>
        private void CreateInternalEventScriptPoint()
        {
            var eventInfo = typeof(CogNdm).GetEvent("TriggerAcquisition");

            this.internalEventScriptPoint = eventInfo.CreateScriptablePoint(Constants.NETWORK_DATA_MODEL_CATEGORY, "",
                    Constants.TRIGGER_ACQUISITION_DESCRIPTION);
        }

        /// <summary>
        /// None creates no network data model. Each protocol case first requires the card to list
        /// that protocol, treating a null list as unsupported, and throws before creating anything
        /// if it is absent.
        /// </summary>
        private void CheckFactoryProtocol()
        {
            // FFP protocol validation.
            switch (FFP)
            {
                case FFPConstants.None:
                {
                    return;
                }
                case FFPConstants.Slmp:
                {
                    CogFfpProtocolConstants[] cardAvailableProtocols =
                        m_Card.FfpAccess.AvailableProtocols;
                    if (cardAvailableProtocols == null ||
                        !cardAvailableProtocols.Contains(CogFfpProtocolConstants.Slmp))
                    {
                        throw new InvalidOperationException(Constants.ERROR_SLMP_NOT_AVAILABLE);
                    }

                    m_Card.FfpAccess.CreateNetworkDataModel(CogFfpProtocolConstants.Slmp);
                    break;
                }
                case FFPConstants.EthernetIP:
                {
                    CogFfpProtocolConstants[] cardAvailableProtocols =
                        m_Card.FfpAccess.AvailableProtocols;
                    if (cardAvailableProtocols == null ||
                        !cardAvailableProtocols.Contains(CogFfpProtocolConstants.EthernetIP))
                    {
                        throw new InvalidOperationException(Constants.ERROR_ETHERNET_IP_NOT_AVAILABLE);
                    }

                    m_Card.FfpAccess.CreateNetworkDataModel(CogFfpProtocolConstants.EthernetIP);
                    break;
                }
                case FFPConstants.Profinet:
                {
                    CogFfpProtocolConstants[] cardAvailableProtocols =
                        m_Card.FfpAccess.AvailableProtocols;
                    if (cardAvailableProtocols == null ||
                        !cardAvailableProtocols.Contains(CogFfpProtocolConstants.Profinet))
                    {
                        throw new InvalidOperationException(Constants.ERROR_PROFINET_NOT_AVAILABLE);
                    }

                    m_Card.FfpAccess.CreateNetworkDataModel(CogFfpProtocolConstants.Profinet);
                    break;
                }
                // A value outside the named enum members also creates no network data model.
                default:
                {
                    break;
                }
            }
        }

        /// <inheritdoc/>
        protected override void InternalDisconnect()
        {
            // EnabledChanged is unhooked first, so an Enabled change during teardown cannot reach
            // PRIO that is about to be disposed.
            this.EnabledChanged -= CC24Enabled;

            // The index is recorded only when a card is held. Because the set is static, GetCard
            // then refuses that index for every CC24 instance in the process. TryAdd leaves an
            // existing entry as it is.
            if (m_Card != null)
            {
                // Disables the m_Card from Locator. To allow saving after the disconnection.
                DisabledCardIndexList.TryAdd(Index, null);
                m_Card.CardStatus -= CardStatus;
            }

            // Script subscriptions and per-event Changed handlers are removed while the card and
            // its collection are still in place.
            foreach (CogPrioEvent evt in PrioEventCollection)
            {
                UnsubscribeScript(evt);
            }

            UnsubscribePrioEvents();
            PrioEventCollection.Changed -= prioCollection_Changed;

            // Detaching relies on the stored delegates, so it must come before the registry is
            // cleared.
            UnsubscribeCogNdmEvents();
            m_InternalEventMetaInfos.Clear();

            // Disconnect NDM
            if (Ndm != null)
            {
                // The NDM is stopped before it is disposed. Both the NDM and PRIO are disposed
                // while m_Card is still set, because Ndm and PrecisionIO are read through m_Card
                // and would be null once it is cleared.
                Ndm.Stop();
                Ndm.Dispose();
            }

            // Disconnect PRIO
            PrecisionIO?.Dispose();

            if (m_Card != null)
            {
                m_Card.Dispose();
                m_Card = null;
            }

            // The base disconnect runs last, after the card has been released.
            base.InternalDisconnect();
        }

        /// <inheritdoc/>
        protected override Type InternalGetSimulationType()
        {
            return typeof(CC24Simulator);
        }

        /// <inheritdoc/>
        protected override Boolean InternalIsConnected()
        {
            // Connected means only that a card object is held. PRIO or the NDM may still be
            // missing, which VerifyPRIO and NetworkAvailable check separately.
            return m_Card != null;
        }

        #endregion

        #region Private properties
       
        private IEnumerable<CogPrioBankConstants> AvailableInputBanksInternal()
        {
            // Parses every enum name back to its value, giving every named bank. Callers then
            // filter the result down to what the card supports.
            return Enum.GetNames(typeof(CogPrioBankConstants)).Select(p => ((CogPrioBankConstants)Enum.Parse(typeof(CogPrioBankConstants), p)));
        }

        #endregion

        #region Private methods

        private CogCommCard GetCard()
        {
            // An index recorded by an earlier disconnect cannot be connected again in this
            // process.
            if (DisabledCardIndexList.ContainsKey(Index))
            {
                throw new InvalidOperationException(Constants.ERROR_CANNOT_RECONNECT);
            }

            // Index is a position in the locator's card list. With two cards, only 0 and 1
            // succeed; negative or larger values throw the card-not-found error.
            if (Index >= 0 && Index < CC24Locator.CommCards.Count)
            {
                return CC24Locator.CommCards[Index];
            }

            throw new InvalidOperationException(Constants.ERROR_CARD_NOT_FOUND);
        }

        private static bool LongIsSet(long a, params long[] pattern)
        {
            // All patterns are ORed into one mask, and every bit of that mask must be set in a.
            // For example, a = 0b0110 with patterns 0b0010 and 0b0100 gives mask 0b0110 and true,
            // while a = 0b0010 gives false. With no patterns the mask is 0 and the result is true.
            var mask = pattern.Aggregate(0L, (current, currentPattern) => current | currentPattern);

            return (a & mask) == mask;
        }

        private void ProcessIOEvents()
        {
            // With no PRIO, or a null message array, there is nothing to log. Otherwise each
            // validation message is logged as an error.
            var validateErrorMessages = PrecisionIO?.ValidationErrorMsg;
            if (validateErrorMessages == null)
            {
                return;
            }

            foreach (var errMsg in PrecisionIO.ValidationErrorMsg)
            {
                m_Logger.Error(Constants.PRIO_EVENT_VALIDATION_ERROR, errMsg);
            }
        }

        /// <summary>
        /// Handles NDM trigger requests in two ways. The trigger script point runs for every camera
        /// index, and only indices below MaximumNumberOfCameras also raise a camera event.
        /// </summary>
        private void Ndm_TriggerAcquisition(object sender, CogNdmTriggerAcquisitionEventArgs e)
        {
            //in case the script needs to be triggered
            RunScript(internalEventScriptPoint.Id, sender, e);

            //in case the events needs to be displayed in the IDE context tree
            if (e.CameraIndex >= Cognex.Designer.Devices.IO.Helpers.Constants.MaximumNumberOfCameras)
            {
                return;
            }

            // The camera index picks the name built for that index, so camera 2 maps to the name
            // formatted with 2. The matching GeneralEvent in internalEventTypes is then triggered.
            var cameraEventToTrigger = this.internalEventTypes.FirstOrDefault(p => p.EventName == this.cognexLiveEvenConnectionStrings[e.CameraIndex]);

            TriggerEvent(cameraEventToTrigger);
        }

        private void Ndm_ProtocolStatusChanged(object sender, CogNdmProtocolStatusChangedEventArgs e)
        {
            // PlcConnectionUp is derived from NdmProtocolStatus, so a protocol change announces
            // both properties.
            OnPropertyChanged(() => NdmProtocolStatus);
            OnPropertyChanged(() => PlcConnectionUp);
        }

        private void CardStatus(object sender, CogCardStatusEventArgs e)
        {
            // Known card status codes are logged as errors; any other code is logged only at debug
            // level.
            switch (e.StatusCode)
            {
                case CogCommCardStatusEventConstants.HostNotificationDropped:
                {
                    m_Logger.Error(Constants.CARD_STATUS_HOST_NOTIFICATION_DROPPED_ERROR);
                    break;
                }

                case CogCommCardStatusEventConstants.ItemScheduledLate:
                {
                    m_Logger.Error(Constants.CARD_STATUS_ITEM_SCHEDULED_LATE_ERROR);
                    break;
                }
                case CogCommCardStatusEventConstants.OutOfDelayedEvents:
                {
                    m_Logger.Error(Constants.CARD_STATUS_OUT_OF_DELAYED_EVENTS_ERROR);
                    break;
                }
                case CogCommCardStatusEventConstants.OutOfPulsedEvents:
                {
                    m_Logger.Error(Constants.CARD_STATUS_OUT_OF_PULSED_EVENTS_ERROR);
                    break;
                }
                default:
                {
                    m_Logger.Debug(Constants.UNKNOWN_CARD_STATUS_ERROR);
                    break;
                }
            }
        }

        /// <summary>
        /// Any failure, including an index that is disabled or out of range, is logged and kept in
        /// ex if it is the first. It also leaves m_Card null, so later steps see a disconnected
        /// device.
        /// </summary>
        private void InitiateCard(ref Exception ex)
        {
            try
            {
                m_Logger.Trace(Constants.INITIATE_CARD);
                m_Card = GetCard();

                CogFfpProtocolConstants[] cardAvailableProtocols = m_Card.FfpAccess.AvailableProtocols;

                m_Logger.Info(Constants.CARD_FIRMWARE_VERSION_AND_AVAILABLE_PROTOCOLS,
                    m_Card.FirmwareVersion, string.Join(",", cardAvailableProtocols));

                // CardStatus is hooked only after the lookup and logging succeed;
                // InternalDisconnect removes it.
                m_Card.CardStatus += CardStatus;
            }
            catch (Exception e)
            {
                ex = ex ?? e;
                m_Logger.ErrorException("Failed to initiate the card.", e);
                m_Card = null;
            }
        }

        private void InitiateNetworkDataModel(ref Exception ex)
        {
            // Skipped entirely when no card was obtained; the card error is already in ex.
            if (m_Card == null)
            {
                return;
            }

            try
            {
                m_Logger.Trace(Constants.INITIATE_NETWORK_DATA_MODEL);
                // NDM creation and start share one try block, so a protocol the card lacks skips
                // Start. PRIO creation below is still attempted in its own try block.
                CheckFactoryProtocol();
                // Start is called only when the card reports an active network data model.
                Ndm?.Start();
            }
            catch (Exception e)
            {
                m_Logger.ErrorException(Constants.NDM_STARTUP_FAILED_ERROR, e);
                ex = ex ?? e;
            }

            try
            {
                m_Logger.Trace(Constants.INITIALIZE_IO_CARD);
                m_Card.DiscreteIOAccess.CreatePrecisionIO();
            }
            catch (Exception e)
            {
                m_Logger.ErrorException(Constants.FAILED_TO_CREATE_PRIO, e);
                ex = ex ?? e;
            }
        }

        private void ConfigureEvents()
        {
            // Old subscriptions are removed before the registry is cleared, so reconnecting does
            // not leave handlers attached twice.
            UnsubscribeCogNdmEvents();
            this.m_InternalEventMetaInfos.Clear();

            // The registrations, the trigger script point and the camera names must all exist
            // before the two arrays below are built from them.
            this.CustomGetEvents();
            this.CreateInternalEventScriptPoint();

            this.cognexLiveEvenConnectionStrings.Clear();
            this.CreateCameraEventConnectionStrings();

            ConfigureCogNdmEvents();

            // Union appends the trigger script point and drops duplicate entries.
            this.internalScriptPoints = this.m_InternalEventMetaInfos.Where(x => x.IsScriptPoint)
                                        .Select(x => x.ScriptablePoint)
                                        .Union(new ScriptablePoint[] { internalEventScriptPoint })
                                        .ToArray();

            // Event-source ids and camera names are merged without duplicates and sorted with the
            // default string comparison. Each name then becomes a GeneralEvent.
            this.internalEventTypes = this.m_InternalEventMetaInfos
                                        .Where(e => e.IsEventSource)
                                        .Select(e => e.ScriptablePoint.Id)
                                        .Union(this.cognexLiveEvenConnectionStrings)
                                        .OrderBy(x => x)
                                        .Select(n => new GeneralEvent(n))
                                        .ToArray();
        }

        /// <summary>
        /// Appends one name per camera index, from 0 to MaximumNumberOfCameras minus one, in order,
        /// so list position equals camera index.
        /// </summary>
        private void CreateCameraEventConnectionStrings()
        {
            //Configure the DisplayName, Event Name and the Event Label.
            for (int i = 0; i < Cognex.Designer.Devices.IO.Helpers.Constants.MaximumNumberOfCameras; i++)
            {
                this.cognexLiveEvenConnectionStrings.Add(string.Format(Constants.COGNEX_LIVE_EVENT_CONNECTIONS_STRING, i));
            }
        }

        private void ConfigurePrecisionIOEvents()
        {
            // A missing association map is created empty so the cleanup below can run.
            if (EventAssociations == null)
            {
                EventAssociations = new Dictionary<string, string>();
            }

            // When PRIO exists, the device's event collection is pushed to the card, and card-side
            // changes are then followed through prioEvents_Changed.
            if (PrecisionIO != null)
            {
                PrecisionIO.Events = PrioEventCollection;
                PrecisionIO.Changed += prioEvents_Changed;
            }

            PrioEventCollection.Changed += prioCollection_Changed;

            foreach (CogPrioEvent evt in PrioEventCollection)
            {
                // If the event's private m_HostEventNotification field exists and is null, it is
                // set to a new object before SubscribeHostNotification runs for that event.
                var hostEventNotificationInfo = typeof(CogPrioEvent)
                    .GetField("m_HostEventNotification", BindingFlags.Instance | BindingFlags.NonPublic);

                if (hostEventNotificationInfo != null && hostEventNotificationInfo.GetValue(evt) == null)
                {
                    hostEventNotificationInfo.SetValue(evt, new object());
                }

                SubscribeHostNotification(evt);
                // Removing before adding keeps exactly one eventsCollection_Changed subscription
                // per event, even though this method runs on every connect.
                evt.Changed -= eventsCollection_Changed;
                evt.Changed += eventsCollection_Changed;
            }

            // Associations whose key matches no event ID are first collected into a list and then
            // removed, because a dictionary cannot be changed while it is being enumerated. For
            // example, keys A and B with only event A present remove B.
            var unusedAssociations = EventAssociations
                .Where(association => PrioEventCollection.All(evt => evt.ID != association.Key))
                .Select(association => association.Key)
                .ToList();

            foreach (var key in unusedAssociations)
            {
                EventAssociations.Remove(key);
            }
        }

        #endregion

        #region ISimulatorHandler members

        /// <inheritdoc />
        event EventHandler ISimulatorHandler.SimulationDeviceChanged
        {
            add { SimulationDeviceChanged += value; }
            remove { SimulationDeviceChanged -= value; }
        }

        /// <inheritdoc />
        bool ISimulatorHandler.SimulationEnabled => SimulationEnabled;

        /// <inheritdoc />
        string ISimulatorHandler.SimulationDevice => SimulationDevice;

        #endregion

        private bool IsAvailableInputBank(CogPrioBankConstants bank)
        {
            // A bank counts as an available input only when PRIO both classifies it as an input
            // bank and reports it as supported; IsAvailableOutputBank applies the same rule for
            // outputs.
            return PrecisionIO.IsInputBank(bank) && PrecisionIO.IsBankSupported(bank);
        }

        private bool IsAvailableOutputBank(CogPrioBankConstants bank)
        {
            if (PrecisionIO.IsOutputBank(bank))
            {
                return PrecisionIO.IsBankSupported(bank);
            }

            return false;
        }

        private void prioEvents_Changed(object sender, CogChangedEventArgs e)
        {
            // A change on the card replaces the device's collection with the card's Events, which
            // makes EventCollectionWrapper build a new wrapper on its next read. The cause is
            // decoded from the change flags.
            PrioEventCollection = PrecisionIO.Events;
            OnPrioEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = GetCause(e.StateFlags) });
        }

        private void eventsCollection_Changed(object sender, CogChangedEventArgs e)
        {
            // Edits to a single event skip flag decoding and are always reported with cause
            // Anything.
            OnPrioEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = PrioEventChangeCause.Anything });
        }

        private void prioCollection_Changed(object sender, CogChangedEventArgs e)
        {
            // The collection's membership may have changed, so every event is resubscribed before
            // listeners are notified. The remove-then-add pair keeps one subscription per event.
            ResubscribePrioEvents();
            OnPrioEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = GetCause(e.StateFlags) });
        }

        private void ResubscribePrioEvents()
        {
            foreach (CogPrioEvent evt in this.PrioEventCollection)
            {
                evt.Changed -= eventsCollection_Changed;
                evt.Changed += eventsCollection_Changed;
            }
        }

        private void UnsubscribePrioEvents()
        {
            foreach (CogPrioEvent evt in this.PrioEventCollection)
            {
                evt.Changed -= eventsCollection_Changed;
            }
        }

        /// <summary>
        /// Turns VerifyPRIO's status into a thrown exception at the start of each PRIO operation;
        /// CheckNetworkStatus does the same for NetworkAvailable.
        /// </summary>
        private void CheckStatus()
        {
            var status = this.VerifyPRIO();
            if (status != InterfaceStatus.Ok)
            {
                throw status.Exception;
            }
        }

        private void CheckNetworkStatus()
        {
            var status = this.NetworkAvailable();
            if (status != InterfaceStatus.Ok)
            {
                throw status.Exception;
            }
        }

        /// <summary>
        /// Connection is checked before the NDM, so a missing card reports the disconnected message
        /// rather than the NDM message.
        /// </summary>
        private InterfaceStatus NetworkAvailable()
        {
            if (!InternalIsConnected())
            {
                return new InterfaceStatus(new InvalidOperationException(Cognex.Designer.Devices.IO.Helpers.Constants.ERROR_DEVICE_IS_DISCONNECTED));
            }

            if (this.Ndm == null)
            {
                return new InterfaceStatus(new InvalidOperationException(Constants.ERROR_NDM_NOT_INITIALIZED));
            }

            return InterfaceStatus.Ok;
        }
        
        /// <summary>
        /// Uses the same ordering as NetworkAvailable: a missing card reports disconnected, and a
        /// card without PRIO reports PRIO not initialized.
        /// </summary>
        private InterfaceStatus VerifyPRIO()
        {
            if (!InternalIsConnected())
            {
                return new InterfaceStatus(new InvalidOperationException(Cognex.Designer.Devices.IO.Helpers.Constants.ERROR_DEVICE_IS_DISCONNECTED));
            }

            if (PrecisionIO == null)
            {
                return new InterfaceStatus(new InvalidOperationException(Constants.ERROR_PRIO_NOT_INITIALIZED));
            }

            return InterfaceStatus.Ok;
        }
    }
}
