/*
 * Wraps one communication card, chosen by Index from CC24Locator.CommCards, and exposes its Ndm
 * protocol object, its PrecisionIO discrete I/O object and its identity data to the designer.
 * Every Notify, read, write and scheduling call first runs a state check, which throws the stored
 * exception when no card is held or the needed object is null. InternalConnect runs these steps in
 * order, even after a failure: card lookup, Ndm and PrecisionIO creation, line descriptors,
 * dynamic event wiring and prio event setup. It keeps the first exception and throws it only after
 * all of them have run. Handlers built by reflection on card and Ndm events send their calls to
 * InvokeClientEvent, which runs scripts and raises framework events, and Ndm trigger acquisitions
 * raise one event per camera. InternalDisconnect undoes this wiring and adds the index to a static
 * list that blocks any later connect to that index.
 */
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.CommCard.Helpers;
using Cognex.Designer.VisionPro.CommCard.VProImplementation;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;
using Cognex.VisionPro.Comm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Concurrent;
using System.Reflection;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using EnumWrapper = Cognex.Designer.Devices.IO.Helpers.EnumWrapper;
using IOConstants = Cognex.Designer.Devices.IO.Helpers.Constants;
using PrioEventChangeCause = Cognex.Designer.Devices.IO.Helpers.PrioEventChangeCause;
using PrecisionIOEventsChangedEventArgs = Cognex.Designer.Devices.IO.Helpers.PrecisionIOEventsChangedEventArgs;
using Cognex.Designer.Core.Internal;
using static Cognex.Designer.VisionPro.CommCard.Helpers.EventInfoExtensions;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.VisionPro.CommCard
{
    /// <summary>
    /// DisabledCardIndexList is static, so it is shared by every instance: once any instance
    /// disconnects from a card index, a connect to that index from any instance fails in
    /// GetCogCardFromIndex.
    /// </summary>
    [Parameter(typeof(Designer.VisionPro.CommCard.Properties.Resources), 1, nameof(Index), nameof(Index), typeof(int), 0)]
    [Parameter(typeof(Designer.VisionPro.CommCard.Properties.Resources), 0, nameof(FFP), "FactoryProtocol", typeof(FFPConstants), FFPConstants.None)]
    public class CC24 : CC24Device, IDIOProviderComponent
    {
        #region Fields

        /// <summary>
        /// Status reported when the network data model is not available.
        /// </summary>
        private const int UnavailableNdmStatus = 4929;

        /// <summary>
        /// Name of the internal field of a prio event that must hold an object.
        /// </summary>
        private const string PrioEventInternalFieldName = "";

        /// <summary>
        /// List of DynamicFileAccess event names exposed by this device.
        /// </summary>
        private readonly List<string> _trigDynamicFileAccessEvents = new List<string>();

        /// <summary>
        /// Collection that holds information about dynamic script points and
        /// events on subscriber objects.
        /// </summary>
        private readonly List<EventMetaInfo> _eventInfoCollection = new List<EventMetaInfo>();

        /// <summary>
        /// The diagnostics logger.
        /// </summary>
        private static readonly ILogger _logger;

        /// <summary>
        /// Script point referencing the acquisition complete event of an Ndm component.
        /// </summary>
        private ScriptablePoint _ndmAcquisitionCompleteEvent;

        /// <summary>
        /// Card associated with this device.
        /// </summary>
        private CogCommCard _card;

        /// <summary>
        /// Collection of VisionPro events wrapped in the framework's wrapper class
        /// </summary>
        private VProEventCollectionWrapper _wrappedPrioEvents;

        /// <summary>
        /// Dynamic events exposed
        /// </summary>
        private IEvent[] _eventNames = new IEvent[] { };

        /// <summary>
        /// Dynamic script points exposed
        /// </summary>
        private ScriptablePoint[] _scriptPoints = new ScriptablePoint[] { };

        /// <summary>
        /// List of card indices that are marked as disabled due to communications issues.
        /// </summary>
        internal static ConcurrentDictionary<int, object> DisabledCardIndexList = new ConcurrentDictionary<int, object>();

        #endregion

        #region Properties

        /// <inheritdoc />
        public override List<CogPrioBankConstants> AvailableInputBanks
        {
            get
            {
                // When no card is held, or the card has no PrecisionIO object, a fixed default
                // list is returned instead of throwing, so AvailableInputBanksWrapper still yields
                // banks while disconnected.
                if (GetPrioEventCollectionValidity() == InterfaceStatus.Ok)
                {
                    // Every value of CogPrioBankConstants is tested, and a bank is kept only if
                    // PrecisionIO reports it both as an input bank and as supported.
                    return GetAvailableBanks().Where(CheckInputBankAvailable).ToList();
                }

                return Constants.DEFAULT_INPUT_BANKS;
            }
        }

        /// <inheritdoc />
        public override List<CogPrioBankConstants> AvailableOutputBanks
        {
            get
            {
                if (GetPrioEventCollectionValidity() == InterfaceStatus.Ok)
                {
                    // Same filtering as for inputs, but a bank must be an output bank and
                    // supported; the fallback list is the vision-controller output default.
                    return GetAvailableBanks().Where(CheckOutputBankAvailable).ToList();
                }

                return Constants.DEFAULT_VISION_CONTROLLER_OUTPUT_BANKS;
            }
        }

        /// <summary>
        ///   Gets the card.
        /// </summary>
        /// <value>
        ///   The card.
        /// </value>
        public CogCommCard Card
        {
            get
            {
                return _card;
            }
        }

        /// <inheritdoc />
        [Published]
        public override string CardName
        {
            get
            {
                // CardName, FirmwareVersion, ProductIdentity and SerialNumber all return null
                // rather than throwing when no card is held.
                if (!InternalIsConnected())
                {
                    return null;
                }
                return _card.Name;
            }
        }

        /// <inheritdoc />
        public override bool EventCollectionValid
        {
            get
            {
                return GetPrioEventCollectionValidity() != InterfaceStatus.Ok || PrecisionIO.Valid;
            }
        }

        /// <summary>
        /// Gets or sets the Factory protocol.
        /// </summary>
        [Saved]
        public FFPConstants FFP { get; set; }

        /// <inheritdoc />
        [Published]
        public override Version FirmwareVersion
        {
            get
            {
                if (!InternalIsConnected())
                {
                    return null;
                }
                return _card.FirmwareVersion;
            }
        }

        /// <summary>
        /// Gets or sets the index of the card.
        /// </summary>
        /// <value>
        /// The index.
        /// </value>
        [Saved]
        public int Index { get; set; }

        /// <summary>
        ///   Gets the network data model.
        /// </summary>
        /// <value>
        ///   The ndm.
        /// </value>
        public CogNdm Ndm
        {
            get
            {
                // Ndm is read from the card on every access and never cached, so it reads as null
                // as soon as _card is cleared; CheckNdmStatus treats a null result as not
                // initialized.
                return _card?.FfpAccess.GetActiveNetworkDataModel();
            }
        }

        /// <inheritdoc />
        [Published]
        public override CogNdmConnectionStatusConstants NdmProtocolStatus
        {
            get
            {
                // Any failed check gives the value of UnavailableNdmStatus cast to the enum
                // instead of an exception, and PlcConnectionUp maps that same value to a bool.
                var status = CheckNdmStatus();
                if (status != InterfaceStatus.Ok)
                {
                    return (CogNdmConnectionStatusConstants)UnavailableNdmStatus;
                }
                return Ndm.GetProtocolConnectionStatus();
            }
        }

        /// <inheritdoc />
        [Published]
        public override bool PlcConnectionUp
        {
            get
            {
                return NdmProtocolStatus.MapToBool();
            }
        }

        /// <summary>
        ///   Gets the precision IO.
        /// </summary>
        /// <value>
        ///   The precision IO.
        /// </value>
        public CogPrio PrecisionIO
        {
            get
            {
                // Like Ndm, this is fetched from the card on each access, which is why teardown
                // must dispose it before _card is set to null.
                return _card?.DiscreteIOAccess.GetActivePrecisionIO();
            }
        }

        /// <inheritdoc />
        [Published]
        public override Version ProductIdentity
        {
            get
            {
                if (!InternalIsConnected())
                {
                    return null;
                }

                return _card.ProductIdentity;
            }
        }

        /// <inheritdoc />
        [Published]
        public override string SerialNumber
        {
            get
            {
                if (!InternalIsConnected())
                {
                    return null;
                }

                return _card.SerialNumber;
            }
        }

        /// <inheritdoc />
        public override string[] ValidationErrorMsg
        {
            get
            {
                // Returns an empty array, not null, while PrecisionIO is unavailable, so callers
                // can always enumerate the result.
                if (GetPrioEventCollectionValidity() != InterfaceStatus.Ok)
                {
                    return new string[0];
                }

                return PrecisionIO.ValidationErrorMsg;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the cause.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns></returns>
        public static PrioEventChangeCause GetCause(long flags)
        {
            PrioEventChangeCause c;
            // The tests run in priority order on the flag bits: bit value 8 wins over all others,
            // then both 2 and 1 together, then 1 alone. For example, 9 gives Unknown, 3 gives
            // Association, 1 gives Validity, and 2 or 0 falls through to Scheduling.
            if (CheckBitsValues(flags, 8))
                c = PrioEventChangeCause.Unknown;
            else if (CheckBitsValues(flags, 2, 1))
                c = PrioEventChangeCause.Association;
            else if (CheckBitsValues(flags, 1))
                c = PrioEventChangeCause.Validity;
            else
                c = PrioEventChangeCause.Scheduling;

            return c;
        }

        /// <inheritdoc />
        public override object GetInternalObject()
        {
            return _card;
        }

        /// <inheritdoc />
        public override int GetNumberOfLines(CogPrioBankConstants bank)
        {
            // Without PrecisionIO, fixed counts are used: 8 input lines on InputBank0, 16 on
            // OutputBank0, 2 on OutputBank1 and 0 on any other bank.
            if (GetPrioEventCollectionValidity() != InterfaceStatus.Ok)
            {
                switch (bank)
                {
                    case CogPrioBankConstants.InputBank0:
                        return 8;
                    case CogPrioBankConstants.OutputBank0:
                        return 16;
                    case CogPrioBankConstants.OutputBank1:
                        return 2;
                    default:
                        return 0;
                }
            }

            int numberOfLines = PrecisionIO.GetNumLines(bank);
            // Counts reported for every bank except OutputBank1 are returned as they are, and so
            // is a zero count on OutputBank1.
            if (bank != CogPrioBankConstants.OutputBank1 || numberOfLines == 0)
            {
                return numberOfLines;
            }

            // On OutputBank1 a reported count of 8 is presented as 2 lines, and any other nonzero
            // count raises ERROR_INVALID_LINE_NUMBER. For example, 8 gives 2, while 4 throws.
            if (numberOfLines == 8)
            {
                return 2;
            }

            throw new Exception(string.Format(Constants.ERROR_INVALID_LINE_NUMBER, bank, numberOfLines));
        }

        /// <inheritdoc />
        public override List<CogPrioEvent> GetPrioEvents()
        {
            CheckState();
            // ToList builds a new list, so callers can add to or remove from it without changing
            // PrecisionIO.Events, though the event objects in it are the same ones.
            return PrecisionIO.Events.AsEnumerable().ToList();
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyAcquisitionComplete(int cameraIndex, int acquisitionID)
        {
            // Each Notify method follows this pattern: CheckNdmState throws when disconnected or
            // when no Ndm exists, and otherwise the arguments are forwarded unchanged to the Ndm
            // method of the same name.
            CheckNdmState();
            Ndm.NotifyAcquisitionComplete(cameraIndex, acquisitionID);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyAcquisitionDisabled(int cameraIndex)
        {
            CheckNdmState();

            Ndm.NotifyAcquisitionDisabled(cameraIndex);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyAcquisitionError(int cameraIndex)
        {
            CheckNdmState();

            Ndm.NotifyAcquisitionError(cameraIndex);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyAcquisitionMovePart(int cameraIndex, int acquisitionID)
        {
            CheckNdmState();

            Ndm.NotifyAcquisitionMovePart(cameraIndex, acquisitionID);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyAcquisitionReady(int cameraIndex)
        {
            CheckNdmState();

            Ndm.NotifyAcquisitionReady(cameraIndex);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyAcquisitionStarted(int cameraIndex, int acquisitionID)
        {
            CheckNdmState();

            Ndm.NotifyAcquisitionStarted(cameraIndex, acquisitionID);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyAsyncSoftEventComplete(long messageID, int softEventNumber)
        {
            CheckNdmState();

            Ndm.NotifyAsyncSoftEventComplete(messageID, softEventNumber);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyError(int errorCode)
        {
            CheckNdmState();

            Ndm.NotifyError(errorCode);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyInspectionComplete(int inspectionIndex,
            CogNdmUsedAcquisitionIDCollection usedAcquisitionIDs, bool inspectionPassed, int resultCode, byte[] resultData, int resultDataOffset)
        {
            CheckNdmState();
            Ndm.NotifyInspectionComplete(inspectionIndex, usedAcquisitionIDs, inspectionPassed, resultCode, resultData, resultDataOffset);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyJobState(params int[] jobIDs)
        {
            CheckNdmState();

            Ndm.NotifyJobState(jobIDs);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifyRunning()
        {
            CheckNdmState();

            Ndm.NotifyRunning();

        }

        /// <inheritdoc />
        [Published]
        public override void NotifyStopped(CogNdmStoppedCodeConstants stoppedCode)
        {
            CheckNdmState();

            Ndm.NotifyStopped(stoppedCode);
        }

        /// <inheritdoc />
        [Published]
        public override void NotifySystemStatus(bool systemReady, bool systemBusy)
        {
            CheckNdmState();

            Ndm.NotifySystemStatus(systemReady, systemBusy);
        }

        /// <inheritdoc />
        [Published]
        public override byte[] ReadPlcUserData(int offset, int size)
        {
            CheckNdmState();

            // offset and size are passed straight to the Ndm, and no range check is done here.
            return Ndm.ReadUserData(offset, size);
        }

        /// <inheritdoc />
        [Published]
        public override CogPrioState ReadPrioState()
        {
            // CheckState throws the stored disconnected or not-initialized exception before
            // PrecisionIO is touched, because PrecisionIO would otherwise be null here.
            CheckState();

            return PrecisionIO.ReadState();
        }

        /// <inheritdoc />
        [Published]
        public override void SetPrioOutput(CogPrioBankConstants outputBank, int outputLineNumber,
            CogPrioOutputLineValueConstants valueToSet)
        {
            CheckState();

            // Bank, line number and value are forwarded without validation; GetNumberOfLines is
            // not consulted.
            PrecisionIO.SetOutput(outputBank, outputLineNumber, valueToSet);
        }

        /// <inheritdoc />
        internal override bool CancelEvent(CogPrioScheduledEventToken eventToken)
        {
            CheckState();

            // The state is checked even though the token does the cancelling itself, so a cancel
            // on a disconnected device throws instead of reaching the token.
            return eventToken.Cancel();
        }

        /// <inheritdoc />
        internal override void ReadBank(CogPrioBankConstants bankType, out bool[] lines, out int bank, out long timeStamp, out CogPrioState prioState)
        {
            // ReadPrioState performs the state check, so this method throws in the same cases.
            var state = ReadPrioState();
            bank = state.Bank(bankType);
            timeStamp = state.TimeStamp;

            var numLines = GetNumberOfLines(bankType);
            lines = new bool[numLines];
            for (int j = 0; j < numLines; j++)
                lines[j] = state.Line(bankType, j);

            prioState = state;
        }

        /// <inheritdoc />
        internal override CogPrioScheduledEventToken ScheduleEvent(string eventID, CogPrioEventScheduleTypeConstants scheduleType,
            double scheduleValue, CogPrioState relativeSource)
        {
            CheckState();

            // A null or empty ID is rejected before any lookup.
            if (String.IsNullOrEmpty(eventID))
            {
                throw new InvalidOperationException(Constants.ERROR_NO_EVENT_SELECTED);
            }

            // The ID must first exist in the configured PrioEventCollection and then in the card's
            // own PrecisionIO.Events. Each of the two lookups has its own error, and the second
            // one names the event.
            var configuredEvent = PrioEventCollection.FirstOrDefault(e => e.ID == eventID);

            if (configuredEvent == null)
            {
                throw new InvalidOperationException(Constants.ERROR_SPECIFIED_EVENT_DOES_NOT_EXIST);
            }

            var evtFound = PrecisionIO.Events.FirstOrDefault(e => e.ID == configuredEvent.ID);

            if (evtFound == null)
            {
                throw new InvalidOperationException(string.Format(Constants.ERROR_EVENT_DOES_NOT_EXIST_IN_THE_CARD, configuredEvent.Name));
            }
            // The overload is chosen by relativeSource: without a source state the schedule is not
            // relative to any captured state.
            if (relativeSource == null)
                return evtFound.Schedule(scheduleType, scheduleValue);
            else
                return evtFound.Schedule(scheduleType, scheduleValue, relativeSource);
        }

        /// <inheritdoc />
        protected override IEnumerable<EnumWrapper> AvailableInputBanksWrapper
        {
            get
            {
                return AvailableInputBanks.Select(p => new EnumWrapper(p));
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<EnumWrapper> AvailableOutputBanksWrapper
        {
            get
            {
                return AvailableOutputBanks.Select(p => new EnumWrapper(p));
            }
        }
      
        /// <inheritdoc />
        protected override IEventCollection EventCollectionWrapper
        {
            get
            {
                // The wrapper is rebuilt whenever PrioEventCollection now refers to a different
                // object than the one wrapped; the cast to object makes this a reference
                // comparison. A collection replaced by OnPrecisionIOChanged is therefore picked up
                // on the next read.
                if (_wrappedPrioEvents == null || _wrappedPrioEvents.WrappedObject != (object)PrioEventCollection)
                {
                    _wrappedPrioEvents = new VProEventCollectionWrapper(PrioEventCollection);
                }

                return _wrappedPrioEvents;
            }
            set
            {
                // When the value is not a VProEventCollectionWrapper, the current wrapper's
                // collection is used instead. The setter throws only if the resulting wrapped
                // object is not a CogPrioEventCollection.
                var v = ((value as VProEventCollectionWrapper ?? _wrappedPrioEvents).WrappedObject as CogPrioEventCollection);
                if (v == null)
                {
                    throw new ArgumentException($"Cannot set value as is not of type {typeof(CogPrioEventCollection)}", nameof(value));
                }
                PrioEventCollection = v;
            }
        }

        /// <inheritdoc />
        protected override IEvent[] GetEventTypes()
        {
            // _eventNames is replaced as a whole by ResubscribeDynamicEvents, and until the first
            // connect it is an empty array.
            return _eventNames;
        }

        /// <inheritdoc />
        protected override ScriptablePoint[] GetScriptPoints()
        {
            return _scriptPoints;
        }

        /// <inheritdoc/>
        protected override string GetUID()
        {
            // The UID is the card-index prefix followed by Index, for example the prefix plus "2"
            // for Index 2.
            return $"{Constants.NAME_SPACE_CARD_INDEX}{Index}";
        }

        /// <inheritdoc />
        protected override void InternalConnect()
        {
            // ex holds only the first failure; later steps run whether or not an earlier one
            // failed, and each step keeps any exception already stored.
            Exception ex = null;

            // When this fails, _card stays null, so InitializeCommunications returns at once and
            // later PrecisionIO-dependent work is skipped by null checks.
            InitializeCard(ref ex);

            InitializeCommunications(ref ex);

            ConfigureIOLineDescriptors();

            // Dynamic events are rebuilt before the prio events are configured, and both run even
            // when the card lookup failed.
            ResubscribeDynamicEvents();

            ConfigurePrioEvents();

            // The first stored failure is thrown only here. A failed connect therefore skips
            // enabling events, the EnabledChanged subscription, the validation log and
            // base.InternalConnect.
            if (ex != null)
            {
                throw ex;
            }

            // Applies the current Enabled value once; after that, OnEnabledChanged keeps
            // PrecisionIO's event state in step with Enabled.
            UpdateEventsEnabledState();

            EnabledChanged += OnEnabledChanged;

            LogPrioValidationErrors();

            base.InternalConnect();
        }

        /// <inheritdoc />
        protected override void InternalDisconnect()
        {
            // Undoes the subscription made at the end of a successful connect.
            EnabledChanged -= OnEnabledChanged;

            if (_card != null)
            {
                // Recording the index here makes every later GetCogCardFromIndex call for this
                // Index throw ERROR_CANNOT_RECONNECT, and the value stored is unused.
                DisabledCardIndexList.TryAdd(Index, null);
                _card.CardStatus -= OnCardStatus;
            }

            // Script and handler unsubscription runs before the card is disposed, while the prio
            // events are still reachable.
            foreach (CogPrioEvent prioEvent in PrioEventCollection)
            {
                UnsubscribeScript(prioEvent);
            }

            UnsubscribePrioEventHandlers();

            PrioEventCollection.Changed -= OnPrioEventCollectionChanged;

            // UnsubscribeDynamicEvents reads Ndm through _card, so it must run before the card is
            // released; otherwise the Ndm handlers could no longer be removed.
            UnsubscribeDynamicEvents();

            _eventInfoCollection.Clear();

            // Ndm and PrecisionIO are disposed before _card is cleared, because both properties
            // return null once _card is null.
            if (Ndm != null)
            {
                Ndm.Stop();

                Ndm.Dispose();
            }

            PrecisionIO?.Dispose();

            if (_card != null)
            {
                _card.Dispose();
                _card = null;
            }

            base.InternalDisconnect();
        }

        /// <inheritdoc />
        protected override Type InternalGetSimulationType()
        {
            return typeof(CC24Simulator);
        }

        /// <inheritdoc />
        protected override bool InternalIsConnected()
        {
            // The connected state is simply whether a card object is held, so a connect that
            // failed after the card was found still counts as connected.
            return _card != null;
        }

        /// <summary>
        /// Finds the event named eventName on T by reflection and creates a scriptable point for
        /// it. It also builds a handler that calls InvokeClientEvent with the point's Id, but the
        /// handler is only attached later by SubscribeDynamicEvents, and entries whose component is
        /// null are skipped there.
        /// </summary>
        private void AddScriptPoint<T>(T component, string eventName, string description, string name, string info, bool isEventSource)
        {
            var eventInfo = typeof(T).GetEvent(eventName);
            var sp = eventInfo.CreateScriptablePoint(name, description, info);
            _eventInfoCollection.Add(new EventMetaInfo
            {
                EventInfo = eventInfo,
                ScriptablePoint = sp,
                Handler = eventInfo.ConstructHandler(sp.Id, this, new Action<string, object[]>(InvokeClientEvent)),
                Target = component,
                IsScriptPoint = true,
                IsEventSource = isEventSource
            });
        }

        /// <summary>
        /// Throws when no card is held or PrecisionIO is null; it guards every PrecisionIO
        /// operation.
        /// </summary>
        private void CheckState()
        {
            var status = GetPrioEventCollectionValidity();
            if (status != InterfaceStatus.Ok)
                throw status.Exception;
        }

        /// <summary>
        /// Throws when no card is held or Ndm is null; it guards every Ndm call.
        /// </summary>
        private void CheckNdmState()
        {
            var status = CheckNdmStatus();

            if (status != InterfaceStatus.Ok)
            {
                throw status.Exception;
            }
        }

        /// <summary>
        /// Checks the connection before Ndm, so a disconnected device reports
        /// ERROR_DEVICE_IS_DISCONNECTED rather than ERROR_NDM_NOT_INITIALIZED.
        /// </summary>
        private InterfaceStatus CheckNdmStatus()
        {
            if (!InternalIsConnected())
            {
                return new InterfaceStatus(new InvalidOperationException(IOConstants.ERROR_DEVICE_IS_DISCONNECTED));
            }
            if (Ndm == null)
            {
                return new InterfaceStatus(new InvalidOperationException(Constants.ERROR_NDM_NOT_INITIALIZED));
            }

            return InterfaceStatus.Ok;
        }

        /// <summary>
        /// Unlike CheckState, this returns the status instead of throwing, which lets properties
        /// fall back to defaults.
        /// </summary>
        private InterfaceStatus GetPrioEventCollectionValidity()
        {
            if (!InternalIsConnected())
            {
                return new InterfaceStatus(new InvalidOperationException(IOConstants.ERROR_DEVICE_IS_DISCONNECTED));
            }
            if (PrecisionIO == null)
            {
                return new InterfaceStatus(new InvalidOperationException(Constants.ERROR_PRIO_NOT_INITIALIZED));
            }

            return InterfaceStatus.Ok;
        }

        /// <summary>
        /// On success _card is set and CardStatus is hooked; OnCardStatus is removed again in
        /// InternalDisconnect.
        /// </summary>
        private void InitializeCard(ref Exception ex)
        {
            try
            {
                _logger.Trace(Constants.INFO_INITIALISING_CC_24);

                // Attempt to retrieve the card via the index.
                _card = GetCogCardFromIndex();

                // Log firmware version & available protocols
                CogFfpProtocolConstants[] protocols = _card.FfpAccess.AvailableProtocols;
                _logger.Info(Constants.INFO_CC_INFO, _card.FirmwareVersion, string.Join(", ", protocols));

                // Hook to the event handler to receive card error notifications
                _card.CardStatus += OnCardStatus;
            }
            catch (Exception e)
            {
                // The exception is stored only if none is stored yet, and _card is reset so that a
                // partly set up card is not treated as connected.
                ex = ex ?? e;
                _logger.ErrorException(Constants.ERROR_COULD_NOT_CONNECT_TO_CARD, e);
                _card = null;
            }
        }

        /// <summary>
        /// Ndm creation and PrecisionIO creation sit in separate try blocks, so a failed Ndm setup
        /// does not prevent discrete I/O from being created.
        /// </summary>
        private void InitializeCommunications(ref Exception ex)
        {
            if (_card == null)
            {
                return;
            }

            try
            {
                _logger.Trace(Constants.INFO_INITIALISING_NDM);

                CreateNetworkDataModel();

                // Start is skipped when CreateNetworkDataModel created no Ndm, for example when
                // FFP matches no case.
                Ndm?.Start();
            }
            catch (Exception e)
            {
                _logger.ErrorException(Constants.ERROR_COULD_NOT_CONNECT_TO_NDM_OR_START_COMMUNICATIONS, e);
                ex = ex ?? e;
            }

            try
            {
                _logger.Trace(Constants.INFO_INITIALISING_DIO);
                _card.DiscreteIOAccess.CreatePrecisionIO();
            }
            catch (Exception e)
            {
                _logger.ErrorException(Constants.ERROR_COULD_NOT_CONNECT_TO_DIO, e);
                ex = ex ?? e;
            }
        }

        /// <summary>
        /// Each supported FFP value first checks that the card lists the matching protocol and
        /// throws if it does not. Any other value, such as None, returns without creating an Ndm.
        /// </summary>
        private void CreateNetworkDataModel()
        {
            switch (FFP)
            {
                case FFPConstants.EthernetIP:
                    {
                        var ffps = _card.FfpAccess.AvailableProtocols;
                        if (ffps == null || !ffps.Contains(CogFfpProtocolConstants.Ethernet_IP))
                        {
                            throw new InvalidOperationException(Constants.ERROR_ETHERNET_IP_NOT_AVAILABLE);
                        }

                        _card.FfpAccess.CreateNetworkDataModel(CogFfpProtocolConstants.Ethernet_IP);
                        return;
                    }

                case FFPConstants.Profinet:
                    {
                        var ffps = _card.FfpAccess.AvailableProtocols;
                        if (ffps == null || !ffps.Contains(CogFfpProtocolConstants.Profinet_IO_RT))
                        {
                            throw new InvalidOperationException(Constants.ERROR_PROFINET_NOT_AVAILABLE);
                        }

                        _card.FfpAccess.CreateNetworkDataModel(CogFfpProtocolConstants.Profinet_IO_RT);
                        return;
                    }

                case FFPConstants.Slmp:
                    {
                        var ffps = _card.FfpAccess.AvailableProtocols;
                        if (ffps == null || !ffps.Contains(CogFfpProtocolConstants.SLMP))
                        {
                            throw new InvalidOperationException(Constants.ERROR_SLMP_NOT_AVAILABLE);
                        }

                        _card.FfpAccess.CreateNetworkDataModel(CogFfpProtocolConstants.SLMP);
                        return;
                    }

                default:
                    return;
            }
        }

        /// <summary>
        /// A null EventAssociations is replaced by an empty dictionary, so the stale-key cleanup
        /// below never sees null.
        /// </summary>
        private void ConfigurePrioEvents()
        {
            if (EventAssociations == null)
            {
                EventAssociations = new Dictionary<string, string>();
            }

            if (PrecisionIO != null)
            {
                // PrecisionIO receives the configured collection, and its Changed event later
                // writes PrecisionIO.Events back into PrioEventCollection.
                PrecisionIO.Events = PrioEventCollection;
                PrecisionIO.Changed += OnPrecisionIOChanged;
            }

            PrioEventCollection.Changed += OnPrioEventCollectionChanged;

            foreach (CogPrioEvent prioEvent in PrioEventCollection)
            {
                // A non-public instance field named by PrioEventInternalFieldName is looked up by
                // reflection; when it exists and holds null, it is given a new object.
                var field = typeof(CogPrioEvent).GetField(PrioEventInternalFieldName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null && field.GetValue(prioEvent) == null)
                {
                    field.SetValue(prioEvent, new object());
                }

                SubscribeHostNotification(prioEvent);
                // Removing the handler before adding it keeps exactly one OnPrioEventChanged
                // subscription per event, even when connect runs repeatedly.
                prioEvent.Changed -= OnPrioEventChanged;
                prioEvent.Changed += OnPrioEventChanged;
            }

            // Associations whose key matches no event ID are collected into a list first, because
            // removing entries while enumerating the dictionary would throw.
            var staleKeys = EventAssociations
                .Where(a => PrioEventCollection.All(e => e.ID != a.Key))
                .Select(a => a.Key)
                .ToList();

            foreach (var key in staleKeys)
            {
                EventAssociations.Remove(key);
            }
        }

        /// <summary>
        /// Runs whenever Enabled changes, but only while connected, since it is subscribed in
        /// InternalConnect and removed in InternalDisconnect.
        /// </summary>
        private void OnEnabledChanged(object sender, EventArgs e)
        {
            UpdateEventsEnabledState();
        }

        private void UpdateEventsEnabledState()
        {
            // When PrecisionIO is unavailable this does nothing, and it does not throw.
            if (GetPrioEventCollectionValidity() == InterfaceStatus.Ok)
            {
                if (Enabled)
                {
                    PrecisionIO.EnableEvents();
                    _logger.Info(Constants.INFO_PRIO_EVENTS_ENABLED);
                }
                else
                {
                    PrecisionIO.DisableEvents();
                    _logger.Info(Constants.INFO_PRIO_EVENTS_DISABLED);
                }
            }
        }

        private void InvokeClientEvent(string id, object[] args)
        {
            // Single throws if no entry, or more than one entry, has this Id. Every entry added by
            // AddScriptPoint is marked as a script point, so the script runs first, and the
            // framework event is raised afterwards only for event sources.
            var evn = _eventInfoCollection.Single(e => e.ScriptablePoint.Id == id);
            if (evn.IsScriptPoint)
            {
                RunScript(id, args);
            }
            if (evn.IsEventSource)
            {
                TriggerEvent(_eventNames.FirstOrDefault(p => p.EventName == id));
            }
        }

        /// <summary>
        /// The four known status codes are logged as errors, and any other code is logged at debug
        /// level.
        /// </summary>
        private void OnCardStatus(object sender, CogCardStatusEventArgs e)
        {
            switch (e.StatusCode)
            {
                case CogCommCardStatusEventConstants.OutOfDelayedEvents:
                    _logger.Error(Constants.CARD_STATUS_OUT_OF_DELAYED_EVENTS_ERROR);
                    break;

                case CogCommCardStatusEventConstants.OutOfPulsedEvents:
                    _logger.Error(Constants.CARD_STATUS_OUT_OF_PULSED_EVENTS_ERROR);
                    break;

                case CogCommCardStatusEventConstants.HostNotificationDropped:
                    _logger.Error(Constants.CARD_STATUS_HOST_NOTIFICATION_DROPPED_ERROR);
                    break;

                case CogCommCardStatusEventConstants.ItemScheduledLate:
                    _logger.Error(Constants.CARD_STATUS_ITEM_SCHEDULED_LATE_ERROR);
                    break;

                default:
                    _logger.Debug(Constants.UNKNOWN_CARD_STATUS_ERROR);
                    break;
            }
        }

        /// <summary>
        /// Old handlers are removed before the list is cleared; clearing first would lose the
        /// delegates needed to detach them.
        /// </summary>
        private void ResubscribeDynamicEvents()
        {
            UnsubscribeDynamicEvents();
            _eventInfoCollection.Clear();
            AddScriptPoints();
            CreateAcquisitionCompleteScriptPoint();
            _trigDynamicFileAccessEvents.Clear();
            BuildTriggerAcquisitionEvents();
            SubscribeDynamicEvents();
            // The script points are all the collected entries plus the separate
            // acquisition-complete point, which is not in _eventInfoCollection.
            _scriptPoints = _eventInfoCollection.Where(p => p.IsScriptPoint).Select(p => (ScriptablePoint)p.ScriptablePoint).Union(new[] { _ndmAcquisitionCompleteEvent }).ToArray();
            // The event names are the IDs of the three event sources (acquisition complete,
            // inspection complete and acquisition disabled) plus one trigger name per camera,
            // sorted by name.
            var evts = _eventInfoCollection.Where(p => p.IsEventSource).Select(p => p.ScriptablePoint.Id).Union(_trigDynamicFileAccessEvents).OrderBy(p => p);
            _eventNames = evts.Select(n => new GeneralEvent(n)).ToArray();
        }

        /// <summary>
        /// One name is added per camera index, from 0 up to MaximumNumberOfCameras - 1, in index
        /// order. OnNdmTriggerAcquisition looks names up by position, so the list index must equal
        /// the camera index.
        /// </summary>
        private void BuildTriggerAcquisitionEvents()
        {
            for (int index = 0; index < IOConstants.MaximumNumberOfCameras; index++)
            {
                _trigDynamicFileAccessEvents.Add(string.Format(Constants.CAMERA_ACQ_TRIG_SUFFIX, index));
            }
        }

        private IEnumerable<CogPrioBankConstants> GetAvailableBanks()
        {
            // Every enum name is parsed back to its value, which yields each declared bank for the
            // availability filters.
            return Enum.GetNames(typeof(CogPrioBankConstants)).Select(s => (CogPrioBankConstants)Enum.Parse(typeof(CogPrioBankConstants), s));
        }

        private bool CheckInputBankAvailable(CogPrioBankConstants bank)
        {
            return PrecisionIO.IsInputBank(bank) && PrecisionIO.IsBankSupported(bank);
        }

        private bool CheckOutputBankAvailable(CogPrioBankConstants bank)
        {
            return PrecisionIO.IsOutputBank(bank) && PrecisionIO.IsBankSupported(bank);
        }

        /// <summary>
        /// Card and Ndm events are registered through AddScriptPoint; when Ndm is null, its entries
        /// get a null target and are never subscribed.
        /// </summary>
        private void AddScriptPoints()
        {
            this.AddScriptPoint<CogCommCard>(_card, "CardStatus", "", Constants.COGCOMMCARD_ON_CARD_EVENT_NAME, Constants.COGCOMMCARD_ON_CARD_EVENT_INFO, false);
            this.AddScriptPoint<CogNdm>(Ndm, "AcquisitionComplete", "", Constants.NDM_ON_ACQ_COMP_NAME, Constants.NDM_ON_ACQ_COMP_INFO, true);
            this.AddScriptPoint<CogNdm>(Ndm, "NetworkErrorOccurred", "", Constants.NDM_ON_ERROR_COMM_EVENT_NAME, Constants.NDM_ON_ERROR_COMM_EVENT_INFO, false);
            this.AddScriptPoint<CogNdm>(Ndm, "InspectionComplete", "", Constants.NDM_ON_INSPECTION_COMPLETE_NAME, Constants.NDM_ON_INSPECTION_COMPLETE_INFO, true);
            this.AddScriptPoint<CogNdm>(Ndm, "AcquisitionDisabled", "", Constants.NDM_ON_ACQ_DISABLED_NAME, Constants.NDM_ON_ACQ_DISABLED_INFO, true);
            this.AddScriptPoint<CogNdm>(Ndm, "DeviceStopped", "", Constants.NDM_ON_STOPPED_NAME, Constants.NDM_ON_STOPPED_INFO, false);
            this.AddScriptPoint<CogNdm>(Ndm, "SoftEvent", "", Constants.NDM_ON_SOFT_EVENT_NAME, Constants.NDM_ON_SOFT_EVENT_INFO, false);
            this.AddScriptPoint<CogNdm>(Ndm, "AcquisitionStarted", "", Constants.NDM_ON_ACQ_START_NAME, Constants.NDM_ON_ACQ_START_INFO, false);
            this.AddScriptPoint<CogNdm>(Ndm, "AcquisitionMovePart", "", Constants.NDM_ON_ACQ_MOVE_PART_NAME, Constants.NDM_ON_ACQ_MOVE_PART_INFO, false);
            this.AddScriptPoint<CogNdm>(Ndm, "DataWriteRequest", "", Constants.NDM_ON_DATA_WRITE_REQUEST_NAME, Constants.NDM_ON_DATA_WRITE_REQUEST_INFO, false);
            this.AddScriptPoint<CogNdm>(Ndm, "AcquisitionError", "", Constants.NDM_ON_ACQ_ERROR_NAME, Constants.NDM_ON_ACQ_ERROR_INFO, false);
        }

        /// <summary>
        /// This point is kept outside _eventInfoCollection and is run directly by
        /// OnNdmTriggerAcquisition rather than through InvokeClientEvent.
        /// </summary>
        private void CreateAcquisitionCompleteScriptPoint()
        {
            var eventInfo = typeof(CogNdm).GetEvent(Constants.ACQUISITION_COMPLETE_EVENT_NAME);
            _ndmAcquisitionCompleteEvent = eventInfo.CreateScriptablePoint(Constants.ACQUISITION_COMPLETE_EVENT_NAME, "", Constants.ACQUISITION_COMPLETE_EVENT_INFO);
        }

        /// <summary>
        /// The checks run in this order: a disconnected index, then a negative index, then an index
        /// past the end of the locator's list. For example, with two cards, Index 2 throws
        /// ERROR_CARD_NOT_FOUND.
        /// </summary>
        private CogCommCard GetCogCardFromIndex()
        {
            if (DisabledCardIndexList.ContainsKey(Index))
            {
                throw new InvalidOperationException(Constants.ERROR_CANNOT_RECONNECT);
            }

            if (Index < 0)
            {
                throw new InvalidOperationException(Constants.ERROR_CARD_NOT_FOUND);
            }

            if (Index < CC24Locator.CommCards.Count)
            {
                return CC24Locator.CommCards[Index];
            }

            throw new InvalidOperationException(Constants.ERROR_CARD_NOT_FOUND);
        }

        /// <summary>
        /// The patterns are ORed into one mask, and the result is true only when every mask bit is
        /// set in a. For example, a = 5 with patterns (2, 1) gives mask 3, and 5 &amp; 3 = 1, so
        /// the result is false.
        /// </summary>
        private static bool CheckBitsValues(long a, params long[] pattern)
        {
            var all = pattern.Aggregate((long)0, (current, currentPattern) => current | currentPattern);

            return (a & all) == all;
        }

        /// <summary>
        /// Does nothing when PrecisionIO or its message list is null; each message is logged as a
        /// separate error.
        /// </summary>
        private void LogPrioValidationErrors()
        {
            var messages = PrecisionIO?.ValidationErrorMsg;
            if (messages == null)
                return;
            foreach (var message in messages)
            {
                _logger.Error(Constants.PRIO_EVENT_VALIDATION_ERROR, message);
            }
        }

        /// <summary>
        /// The acquisition-complete script runs for every trigger, and the per-camera event is
        /// raised only when the camera index is below MaximumNumberOfCameras, which keeps the list
        /// lookup in range.
        /// </summary>
        private void OnNdmTriggerAcquisition(object sender, CogNdmTriggerAcquisitionEventArgs e)
        {
            RunScript(_ndmAcquisitionCompleteEvent.Id, new object[] { sender, e });

            if (e.CameraIndex < IOConstants.MaximumNumberOfCameras)
            {
                var evt = _eventNames.FirstOrDefault(p => p.EventName == _trigDynamicFileAccessEvents[e.CameraIndex]);
                TriggerEvent(evt);
            }
        }

        /// <summary>
        /// PlcConnectionUp is derived from NdmProtocolStatus, so both property notifications are
        /// raised together.
        /// </summary>
        void OnProtocolChanged(object sender, CogNdmProtocolStatusChangedEventArgs e)
        {
            OnPropertyChanged(() => NdmProtocolStatus);
            OnPropertyChanged(() => PlcConnectionUp);
        }

        /// <summary>
        /// The card's event collection is copied back into PrioEventCollection, so the next read of
        /// EventCollectionWrapper wraps the new object. The cause is then decoded from the state
        /// flags by GetCause.
        /// </summary>
        void OnPrecisionIOChanged(object sender, CogChangedEventArgs e)
        {
            PrioEventCollection = PrecisionIO.Events;
            OnPrioEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = GetCause(e.StateFlags) });
        }

        /// <summary>
        /// A change to a single event is always reported as Scheduling, whatever its flags.
        /// </summary>
        void OnPrioEventChanged(object sender, CogChangedEventArgs e)
        {
            OnPrioEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = PrioEventChangeCause.Scheduling });
        }

        /// <summary>
        /// Events added to the collection get their Changed handler here; remove-then-add avoids
        /// double subscriptions on events that already had one.
        /// </summary>
        void OnPrioEventCollectionChanged(object sender, CogChangedEventArgs e)
        {
            ResubscribePrioEventHandlers();
            OnPrioEventsChanged(new PrecisionIOEventsChangedEventArgs() { EventCause = GetCause(e.StateFlags) });
        }
    
        /// <summary>
        /// Attaches the handlers built by AddScriptPoint and skips entries whose component is null.
        /// </summary>
        private void SubscribeDynamicEvents()
        {
            foreach (var item in _eventInfoCollection)
            {
                if (item.Target == null) continue;
                item.EventInfo.AddEventHandler(item.Target, item.Handler);
            }

            // The trigger and protocol-status handlers are attached directly, not through script
            // points, and only when an Ndm exists.
            if (Ndm != null)
            {
                Ndm.TriggerAcquisition += OnNdmTriggerAcquisition;
                Ndm.ProtocolStatusChanged += OnProtocolChanged;
            }
        }

        /// <summary>
        /// Called after every collection change so that all current events, old and new, have
        /// exactly one OnPrioEventChanged handler.
        /// </summary>
        private void ResubscribePrioEventHandlers()
        {
            foreach (CogPrioEvent item in PrioEventCollection)
            {
                item.Changed -= OnPrioEventChanged;
                item.Changed += OnPrioEventChanged;
            }
        }

        /// <summary>
        /// This mirrors SubscribeDynamicEvents and needs the same _eventInfoCollection entries and
        /// the same Ndm instance to detach what was attached.
        /// </summary>
        private void UnsubscribeDynamicEvents()
        {
            foreach (var item in _eventInfoCollection)
            {
                if (item.Target == null)
                    continue;
                item.EventInfo.RemoveEventHandler(item.Target, item.Handler);
            }

            if (Ndm != null)
            {
                Ndm.TriggerAcquisition -= OnNdmTriggerAcquisition;
                Ndm.ProtocolStatusChanged -= OnProtocolChanged;
            }
        }

        /// <summary>
        /// Detaches only the per-event handlers; the collection's own Changed handler is removed
        /// separately in InternalDisconnect.
        /// </summary>
        private void UnsubscribePrioEventHandlers()
        {
            foreach (CogPrioEvent item in PrioEventCollection)
            {
                item.Changed -= OnPrioEventChanged;
            }
        }

        #endregion

        /// <summary>
        /// The logger is created once per type and is shared by all instances.
        /// </summary>
        static CC24()
        {
            _logger = LogManager.GetLogger(typeof(CC24));
        }
    }
}
