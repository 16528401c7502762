using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Diagnostics;
using Cognex.Diagnostics.EntryLog;
using Cognex.VisionPro;
using Cognex.VisionPro.Comm;
using Cognex.VisionPro.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.VisionPro.CommCard
{
    /// <summary>
    /// Base class that implements the common functions of the CC24 communication card devices.
    /// </summary>
    public abstract class CC24Device : ScriptableDevice, IFactoryProtocolDevice, INDMProvider, ICommunicationDevice, ISimulatorHandler, IApplicationComponent, IInternalObjectAccess, IPrecisionIOEventProvider, IPrecisionIOItemCreatorStategy, IReferencingComponent, IDiscreteIODevice, IDIOProvider
    {
    #region Fields
        /// <summary>
        /// The lines this card has: the family list, minus the Lb lines unless the Output bank has
        /// two lines.
        /// </summary>
        private List<IOLineDescriptor> _deviceIOLines;
        private List<IOLineDescriptor> _deviceFamilyIOLines;

        /// <summary>
        /// Maps a line name to its position among readable lines (inputs) or writable lines
        /// (outputs). ReadLines and WriteLines rely on these positions.
        /// </summary>
        private Dictionary<string, int> _inputsIndexer;
        private Dictionary<string, int> _outputsIndexer;

        /// <summary>
        /// The key is a precision IO event ID and the value is the name of the user script it runs.
        /// An empty value means the event has no script.
        /// </summary>
        private Dictionary<string, string> _eventAssociation;

        private EventHandler<PrecisionIOEventsChangedEventArgs> _eventsChangedEventHandler;

        private CogPrioEventCollection _eventCollection;
#endregion

#region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CC24Device"/> class.
        /// </summary>
        protected CC24Device()
        {
            _eventAssociation = new Dictionary<string, string>();
            PrioEventCollection = new CogPrioEventCollection();
            // Removing an event from this collection also drops its script association, through
            // PrioEventCollection_RemovedItem.
            PrioEventCollection.RemovedItem -= PrioEventCollection_RemovedItem;
            PrioEventCollection.RemovedItem += PrioEventCollection_RemovedItem;
            // This runs from the base constructor, so GetNumberOfLines is called on the derived
            // type before the derived constructor body has run. Overrides must answer from state
            // that is already available at that point.
            ConfigureIOLineDescriptors();
        }
#endregion

#region Device Information Properties
        /// <summary>
        /// Gets the card name.
        /// </summary>
        /// <value>
        /// The card name.
        /// </value>
        [Published]
        public abstract string CardName { get; }

        /// <summary>
        /// Gets the firmware version.
        /// </summary>
        /// <value>
        /// The firmware version.
        /// </value>
        [Published]
        public abstract Version FirmwareVersion { get; }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        [Published]
        public abstract string SerialNumber { get; }
#endregion

#region IPrecisionIOEventProvider Properties
        /// <summary>
        /// Returns an enumerator that iterates through the available input banks.
        /// </summary>
        /// <value>
        /// An enumerator that iterates through the available input banks.
        /// </value>
        IEnumerable<EnumWrapper> IPrecisionIOEventProvider.AvailableInputBanks
        {
            get { return AvailableInputBanksWrapper; }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the available output banks.
        /// </summary>
        /// <value>
        /// An enumerator that iterates through the available output banks.
        /// </value>
        IEnumerable<EnumWrapper> IPrecisionIOEventProvider.AvailableOutputBanks
        {
            get { return AvailableOutputBanksWrapper; }
        }

        /// <summary>
        /// Gets the input/output lines of the whole device family.
        /// </summary>
        IList<IOLineDescriptor> IDIOProvider.DeviceFamilyIOLines
        {
            get { return _deviceFamilyIOLines; }
        }

        /// <summary>
        /// Gets the input/output lines of this device.
        /// </summary>
        IList<IOLineDescriptor> IDIOProvider.DeviceIOLines
        {
            get { return _deviceIOLines; }
        }

        /// <summary>
        /// Gets or sets the event collection.
        /// </summary>
        /// <value>
        /// The event collection.
        /// </value>
        IEventCollection IPrecisionIOEventProvider.EventCollection
        {
            get { return EventCollectionWrapper; }
            set { EventCollectionWrapper = value; }
        }

        /// <summary>
        /// Occurs when the precision IO events change.
        /// </summary>
        public event EventHandler<PrecisionIOEventsChangedEventArgs> EventsChanged
        {
            add { _eventsChangedEventHandler += value; }
            remove { _eventsChangedEventHandler -= value; }
        }

        /// <summary>
        /// Gets the enumerable over cause line transitions.
        /// </summary>
        /// <value>
        /// The cause line transitions.
        /// </value>
        public IEnumerable<EnumWrapper> CauseLineTransitions
        {
            get
            {
                yield return new EnumWrapper(CogPrioLineTransitionConstants.HighToLow);
                yield return new EnumWrapper(CogPrioLineTransitionConstants.LowToHigh);
                yield return new EnumWrapper(CogPrioLineTransitionConstants.HighToLowToHigh);
            }
        }

        /// <summary>
        /// Gets an enumeration over the Delay type constants.
        /// </summary>
        /// <value>
        /// The delay type constants.
        /// </value>
        public IEnumerable<EnumWrapper> DelayTypeConstants
        {
            get
            {
                yield return new EnumWrapper(CogPrioDelayTypeConstants.None);
                yield return new EnumWrapper(CogPrioDelayTypeConstants.RelativeToInspectionFinished);
            }
        }

        /// <summary>
        /// Gets or sets the event associations.
        /// </summary>
        /// <value>
        /// The event associations.
        /// </value>
        [Saved]
        public Dictionary<string, string> EventAssociations
        {
            get { return _eventAssociation; }
            set
            {
                // A null assignment is ignored, so EventAssociations never returns null.
                if (value == null)
                    return;
                _eventAssociation = value;
            }
        }

        /// <summary>
        /// Gets the host notification arguments.
        /// </summary>
        /// <value>
        /// The host notification arguments.
        /// </value>
        public ArgumentDescriptor[] HostNotificationArguments
        {
            get
            {
                // A new array is returned on each call. Its order matches the arguments
                // PrioEvent_HostNotification fills.
                return new ArgumentDescriptor[]
                { 
                    new ArgumentDescriptor("Sender", typeof(object)),
                    new ArgumentDescriptor("EventArgs", typeof(CogPrioEventArgs))
                };
            }
        }

        /// <summary>
        /// Gets an enumeration over the line transitions.
        /// </summary>
        /// <value>
        /// The line transitions.
        /// </value>
        public IEnumerable<EnumWrapper> LineTransitionConstants
        {
            get
            {
                yield return new EnumWrapper(CogPrioLineTransitionConstants.HighToLowToHigh);
                yield return new EnumWrapper(CogPrioLineTransitionConstants.HighToLow);
                yield return new EnumWrapper(CogPrioLineTransitionConstants.LowToHigh);
            }
        }

        /// <summary>
        /// Indicates whether Ndm causes are enabled or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if Ndm causes are enabled (will be taken into account by the device).
        /// <c>false</c> if Ndm causes are disabled (will be ignored by the device).
        /// </value>
        public bool NdmCausesEnabled
        {
            // Always true, so this device never ignores NDM causes.
            get { return true; }
        }

        /// <summary>
        /// Returns an enumeration of all the supported NDM signals.
        /// </summary>
        /// <value>
        /// The NDM signal values.
        /// </value>
        public IEnumerable<EnumWrapper> NdmSignalValues
        {
            get
            {
                yield return new EnumWrapper(CogPrioNdmSignalConstants.AcquisitionMovePart);
                yield return new EnumWrapper(CogPrioNdmSignalConstants.SystemIsReady);
            }
        }

        /// <summary>
        /// Gets an enumeration over the output line value constants.
        /// </summary>
        /// <value>
        /// The output line value constans.
        /// </value>
        public IEnumerable<EnumWrapper> OutputLineValueConstans
        {
            get
            {
                yield return new EnumWrapper(CogPrioOutputLineValueConstants.High);
                yield return new EnumWrapper(CogPrioOutputLineValueConstants.Low);
                yield return new EnumWrapper(CogPrioOutputLineValueConstants.HighThenLow);
            }
        }

        /// <summary>
        /// Gets or sets the prio event collection.
        /// </summary>
        /// <value>
        /// The prio event collection.
        /// </value>
        [Saved]
        public CogPrioEventCollection PrioEventCollection
        {
            get { return this._eventCollection; }
            set
            {
                if (this._eventCollection != null)
                    this._eventCollection.RemovedItem -= PrioEventCollection_RemovedItem;
                this._eventCollection = value;
                if (value != null)
                {
                    value.RemovedItem -= PrioEventCollection_RemovedItem;
                    value.RemovedItem += PrioEventCollection_RemovedItem;
                }
            }
        }

        /// <summary>
        /// Gets an enumerable of types that this device is referencing
        /// </summary>
        /// <value>
        /// The References.
        /// </value>
        public IEnumerable<ReferencedComponent> References
        {
            get
            {
                // One reference per associated event, so a script used by two events appears
                // twice.
                return from p in EventAssociations
                       select new ReferencedComponent(p.Value, typeof(Cognex.Designer.Scripting.Internal.Model.UserScriptItem), AllowedAccess.Read | AllowedAccess.Write);
            }
        }

        /// <summary>
        /// Gets the available input banks.
        /// </summary>
        /// <value>
        /// The available input banks.
        /// </value>
        public abstract List<CogPrioBankConstants> AvailableInputBanks { get; }

        /// <summary>
        /// Gets the available output banks.
        /// </summary>
        /// <value>
        /// The available output banks.
        /// </value>
        public abstract List<CogPrioBankConstants> AvailableOutputBanks { get; }

        /// <summary>
        /// Gets the NDM protocol status.
        /// </summary>
        /// <value>
        /// The NDM protocol status.
        /// </value>
        [Published]
        public abstract CogNdmConnectionStatusConstants NdmProtocolStatus { get; }

        /// <summary>
        /// Gets a value indicating whether plc connection is up.
        /// </summary>
        /// <value>
        ///   <c>true</c> if plc connection is up; otherwise, <c>false</c>.
        /// </value>
        [Published]
        public abstract bool PlcConnectionUp { get; }

        /// <summary>
        /// Gets the product identity.
        /// </summary>
        /// <value>
        /// The product identity.
        /// </value>
        [Published]
        public abstract Version ProductIdentity { get; }

        /// <summary>
        /// Gets the device's validation error messages.
        /// </summary>
        /// <value>
        /// The device's validation error messages.
        /// </value>
        public abstract string[] ValidationErrorMsg { get; }

        /// <summary>
        /// Gets the available input banks.
        /// </summary>
        /// <value>
        /// The available input banks.
        /// </value>
        protected abstract IEnumerable<EnumWrapper> AvailableInputBanksWrapper { get; }

        /// <summary>
        /// Gets the available output banks.
        /// </summary>
        /// <value>
        /// The available output banks.
        /// </value>
        protected abstract IEnumerable<EnumWrapper> AvailableOutputBanksWrapper { get; }

        /// <summary>
        /// Gets a value indicating whether event collection is valid or not.
        /// Usefull when validating IOPrecision event that can use host notification 
        /// </summary>
        /// <value>
        ///   <c>true</c> if event collection valid; otherwise, <c>false</c>.
        /// </value>
        public abstract bool EventCollectionValid { get; }

        /// <summary>
        /// Gets or sets the event collection.
        /// </summary>
        /// <value>
        /// The event collection.
        /// </value>
        protected abstract IEventCollection EventCollectionWrapper { get; set; }
#endregion

#region IPrecisionIOEventProvider Methods
        /// <summary>
        /// Creates a IPrioCauseLine instance.
        /// </summary>
        /// <returns></returns>
        public ICauseLine CreateCauseLine()
        {
            return new CommCard.VProImplementation.VProCauseLineWrapper(new CogPrioEventCauseLine());
        }

        /// <summary>
        /// Creates a IPrioCauseLineCollection instance.
        /// </summary>
        /// <returns></returns>
        public ICauseLineCollection CreateCauseLineCollection()
        {
            return new CommCard.VProImplementation.VProCauseLineCollectionWrapper(new CogPrioEventCauseLineCollection());
        }

        /// <summary>
        /// Creates a IPrioCauseNdm instance.
        /// </summary>
        /// <returns></returns>
        public ICauseNdm CreateCauseNdm()
        {
            return new CommCard.VProImplementation.VProCauseNdmWrapper(new CogPrioEventCauseNdm());
        }

        /// <summary>
        /// Creates a IPrioCauseNdm instance.
        /// </summary>
        /// <returns></returns>
        public ICauseNdmCollection CreateCauseNdmCollection()
        {
            return new CommCard.VProImplementation.VProCauseNdmCollectionWrapper(new CogPrioEventCauseNdmCollection());
        }

        /// <summary>
        /// Creates a IPrioEvent instance.
        /// </summary>
        /// <returns></returns>
        public IPrioEvent CreatePrecisionIOEvent()
        {
            return new CommCard.VProImplementation.VProPrioEventWrapper(new CogPrioEvent());
        }

        /// <summary>
        /// Creates a IPrioResponseLine instance.
        /// </summary>
        /// <returns></returns>
        public IResponseLine CreateResponseLine()
        {
            return new CommCard.VProImplementation.VProResponseLineWrapper(new CogPrioEventResponseLine());
        }

        /// <summary>
        /// Creates a IPrioResponseLine instance.
        /// </summary>
        /// <returns></returns>
        public IResponseLineCollection CreateResponseLineCollection()
        {
            return new CommCard.VProImplementation.VProResponseLineCollectionWrapper(new CogPrioEventResponseLineCollection());
        }

        /// <summary>
        /// Gets the line numbers that match the specified value. 
        /// If value is one of the constants of the CogPrioBankConstants enum
        /// then all the line numbers of the specified enum are returned. 
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns></returns>
        public IEnumerable<int> GetLineNumbers(EnumWrapper value)
        {
            // Because this is an iterator, the cast and the line count run on first enumeration,
            // not when GetLineNumbers is called.
            var bank = (CogPrioBankConstants) value.Value;
            var lastBank = GetNumberOfLines(bank) + ((bank == CogPrioBankConstants.Output) ? 2 : 0);

            // Output bank numbers start at 2 so they match the line numbers WriteLines uses. A
            // 2-line Output bank yields 2 and 3, while a 16-line Factory bank yields 0 to 15.
            var i = (bank == CogPrioBankConstants.Output) ? 2 : 0;
            while (i < lastBank)
                yield return i++;
        }

        /// <summary>
        /// Resolves the simulation device, if simulation is enabled.
        /// </summary>
        /// <returns></returns>
        public IPrecisionIOEventProvider ResolveSimulation()
        {
            if (SimulationEnabled)
            {
                // With simulation enabled, the device named by SimulationDevice is resolved again
                // on every call. Otherwise this device handles the call.
                var simulationDevice = new Reference<CC24Device>((IRegister)null);
                simulationDevice.Address = SimulationDevice;
                return simulationDevice.Source;
            }
            return this;
        }
#endregion

#region Protected Methods
        /// <summary>
        /// Configures the input/output line descriptors.
        /// </summary>
        protected void ConfigureIOLineDescriptors()
        {
            _deviceFamilyIOLines = new List<IOLineDescriptor>();

            // Order matters here. ReadLines treats readable positions 0-7 as these lines and 8-10
            // as the three PLC values that follow, so inserting or moving a readable line shifts
            // what those positions return.
            for (int i = 0; i < 8; i++)
            {
                _deviceFamilyIOLines.Add(new IOLineDescriptor()
                {
                    Name = string.Format("F{0}", i),
                    Characteristic = LineCharacteristicType.Reading,
                    Type = typeof(bool)
                });
            }

            _deviceFamilyIOLines.Add(new IOLineDescriptor()
            {
                Name = "PlcCount",
                Characteristic = LineCharacteristicType.Reading,
                Type = typeof(int)
            });

            _deviceFamilyIOLines.Add(new IOLineDescriptor()
            {
                Name = "PlcTimestamp",
                Characteristic = LineCharacteristicType.Reading,
                Type = typeof(long)
            });

            _deviceFamilyIOLines.Add(new IOLineDescriptor()
            {
                Name = "PlcState",
                Characteristic = LineCharacteristicType.Reading,
                Type = typeof(CogPrioState)
            });

            // Out lines take writable positions 0-15, ahead of Lb1 and Lb2 at 16 and 17.
            // WriteLines turns those positions into bank and line numbers.
            for (int i = 0; i < 16; i++)
            {
                _deviceFamilyIOLines.Add(new IOLineDescriptor()
                {
                    Name = string.Format("Out{0}", i),
                    Characteristic = LineCharacteristicType.Writing,
                    Type = typeof(bool)
                });
            }

            // Lb lines are named from 1, not 0.
            for (int i = 0; i < 2; i++)
            {
                _deviceFamilyIOLines.Add(
                    new IOLineDescriptor()
                    {
                        Name = string.Format("Lb{0}", i + 1),
                        Characteristic = LineCharacteristicType.Writing,
                        Type = typeof(bool)
                    });
            }

            // Positions are counted within each filtered list, not the family list. F0 is input 0
            // and Out0 is output 0, although Out0 is the twelfth family entry.
            _inputsIndexer = GetLineIndexer(_deviceFamilyIOLines
                .Where(line => line.Characteristic == LineCharacteristicType.Reading || line.Characteristic == LineCharacteristicType.Mixed)
                .ToList());

            _outputsIndexer = GetLineIndexer(_deviceFamilyIOLines
                .Where(line => line.Characteristic == LineCharacteristicType.Writing || line.Characteristic == LineCharacteristicType.Mixed)
                .ToList());

            // Lb lines are listed only when the Output bank has exactly two lines. The indexers
            // keep them either way, so WriteLines still accepts Lb names on other cards and checks
            // their positions against the Output line count.
            _deviceIOLines = (GetNumberOfLines(CogPrioBankConstants.Output) == 2) ?
                _deviceFamilyIOLines :
                _deviceFamilyIOLines.Where(line => !line.Name.Contains("Lb")).ToList();
        }

        /// <summary>
        /// Check this instance.
        /// </summary>
        /// <returns></returns>
        protected override bool InternalCheck()
        {
            // The check passes exactly when the device reports itself connected.
            return InternalIsConnected();
        }

        /// <summary>
        /// Called when prio events changed.
        /// </summary>
        /// <param name="e">The <see cref="PrecisionIOEventsChangedEventArgs"/> instance containing the event data.</param>
        protected void OnPrioEventsChanged(PrecisionIOEventsChangedEventArgs e)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave it null.
            var handler = _eventsChangedEventHandler;
            if (handler == null)
                return;

            handler(this, e);
        }

        /// <summary>
        /// Called when Register complete.
        /// </summary>
        protected override void OnRegisterComplete()
        {
            base.OnRegisterComplete();
            // Associations restored from saved data carry no NameChanged subscriptions, so they
            // are attached here once registration is complete. Names that no longer resolve to a
            // script are skipped.
            foreach (var script in EventAssociations)
            {
                var userCommand = Cognex.Designer.Devices.IO.Helpers.Utils.FindUserScript(script.Value);
                if (userCommand?.Handle != null)
                    userCommand.Handle.NameChanged += new EventHandler<NameChangedEventArgs>(Handle_NameChanged);
            }
        }

        /// <summary>
        /// Subscribes the host notification.
        /// </summary>
        /// <param name="prioEvent">The prio event.</param>
        protected void SubscribeHostNotification(CogPrioEvent prioEvent)
        {
            // Events without a script association are never subscribed.
            if (!EventAssociations.ContainsKey(prioEvent.ID))
                return;
            // Removing before adding keeps at most one subscription, so the script runs once per
            // notification even if this is called repeatedly.
            prioEvent.HostNotification -= PrioEvent_HostNotification;
            prioEvent.HostNotification += new CogPrioEventHandler(PrioEvent_HostNotification);
        }

        /// <summary>
        /// Unsubscribes the script.
        /// </summary>
        /// <param name="prioEvent">The prio event.</param>
        protected void UnsubscribeScript(CogPrioEvent prioEvent)
        {
            // A new delegate for the same method and target removes the existing one, since
            // delegates compare by target and method.
            prioEvent.HostNotification -= new CogPrioEventHandler(PrioEvent_HostNotification);
        }
#endregion

#region Private Methods
        /// <summary>
        /// Gets the line indexer.
        /// </summary>
        /// <param name="lines">The io lines.</param>
        /// <returns></returns>
        private Dictionary<string, int> GetLineIndexer(IEnumerable<IOLineDescriptor> lines)
        {
            // Duplicate line names would make ToDictionary throw ArgumentException. Each value is
            // the line's position in the given list.
            return lines.Select((line, index) => new KeyValuePair<string, int>(line.Name, index)).ToList().ToDictionary(keyValuePair => keyValuePair.Key, keyValuePair => keyValuePair.Value);
        }
        #endregion

        #region Host Notification Events
        /// <summary>
        /// Gets the host notification action string for the specified Prio Event
        /// </summary>
        /// <param name="prioEvent">The prio event.</param>
        /// <returns></returns>
        private string GetHostNotificationAction(CogPrioEvent prioEvent)
        {
            return GetHostNotificationForPrioEventID(prioEvent.ID);
        }

        /// <summary>
        /// Gets the Host Notification action for the prio event id
        /// </summary>
        private string GetHostNotificationForPrioEventID(string prioEventID)
        {
            if (EventAssociations.ContainsKey(prioEventID))
                return EventAssociations[prioEventID];
            else
                return null;
        }

        /// <summary>
        /// Gets the host notification action.
        /// </summary>
        /// <param name="evt">The event.</param>
        /// <returns></returns>
        string IPrecisionIOEventProvider.GetHostNotification(IPrioEvent evt)
        {
            return GetHostNotificationForPrioEventID(evt.ID);
        }

        /// <summary>
        /// Handles the NameChanged event of the Handle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="NameChangedEventArgs"/> instance containing the event data.</param>
        private void Handle_NameChanged(object sender, NameChangedEventArgs eventArgs)
        {
            // get all entries that reference the changing command
            var changes = EventAssociations.Where(p => p.Value == eventArgs.PreviousName).ToList();
            // The matches are copied to a list first because the dictionary cannot change while it
            // is being enumerated. Every event bound to the old name moves to the new one.
            foreach (var change in changes)
                EventAssociations.Remove(change.Key); // remove old value
            foreach (var change in changes)
                EventAssociations.Add(change.Key, eventArgs.CurrentName); // add new value
        }

        /// <summary>
        /// Handle user script change (remove dictionary entry)
        /// </summary>
        private void PrioEventCollection_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            var prio = e.Value as CogPrioEvent;
            if (prio == null)
                return;

            string script;
            // An event with no script association needs no cleanup.
            if (!EventAssociations.TryGetValue(prio.ID, out script))
                return;

            EventAssociations.Remove(prio.ID); // remove from dictionary
            var userScript = Cognex.Designer.Devices.IO.Helpers.Utils.FindUserScript(script);
            if (userScript?.Handle != null && !EventAssociations.ContainsValue(script))
                userScript.Handle.NameChanged -= new EventHandler<NameChangedEventArgs>(Handle_NameChanged);
        }

        /// <summary>
        /// Handles the HostNotification event of the CogPrioEvent control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="CogPrioEventArgs"/> instance containing the event data.</param>
        private void PrioEvent_HostNotification(object sender, CogPrioEventArgs eventArgs)
        {
            // The script that runs is whichever one is associated with the sender's event ID at
            // the moment of firing.
            var evt = sender as CogPrioEvent;
            var action = GetHostNotificationAction(evt);

            try
            {
                var userCommand = (UserScriptItem)Cognex.Designer.Devices.IO.Helpers.Utils.FindUserScript(action);
                if (userCommand != null)
                {
                    // Arguments follow HostNotificationArguments: the sender goes first when the
                    // script takes any arguments, and the event args go second only when it takes
                    // exactly two. Any other slots stay null.
                    var args = new object[userCommand.Arguments.Length];
                    if (userCommand.Arguments.Any())
                        args[0] = sender;
                    if (userCommand.Arguments.Length == 2)
                        args[1] = eventArgs;
                    userCommand.Execute(args);
                }
            }
            catch 
            { }           
        }
        #endregion

        #region IDIOProvider methods
        /// <summary>
        /// Reads the current states of the device's lines specified by the given names.
        /// </summary>
        /// <param name="names">
        /// Line names to read.
        /// <seealso cref="IIODevice.IOLines"/>
        /// </param>
        /// <returns>
        /// A collection of the same length as the given line names, each item specifing the
        /// current value for the corresponding item in the given names collection.
        /// <seealso cref="IIODevice.IOLines"/>
        /// </returns>
        object[] IDIOProvider.ReadLines(string[] names)
        {
            bool[] lines;
            int bank;
            long timeStamp;
            CogPrioState prioState;

            // The Input bank is read once, so all values returned by one call come from the same
            // snapshot.
            ReadBank( CogPrioBankConstants.Input, out lines, out bank, out timeStamp, out prioState);

            var values = new object[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // An unknown name, or one that names an output, throws KeyNotFoundException,
                // because this indexer holds only readable lines.
                var inputIndex = _inputsIndexer[names[i]];
                object value = null;
                var numberOfInputs = GetNumberOfLines(CogPrioBankConstants.Input);

                switch (inputIndex)
                {
                    // Readable position 8 (PlcCount) returns the bank value read by ReadBank, and
                    // positions 9 and 10 (PlcTimestamp, PlcState) return the timestamp and state.
                    // These numbers hold only while ConfigureIOLineDescriptors adds exactly eight
                    // F lines ahead of them.
                    case 0 + 8:
                        value = bank;
                        break;
                    case 1 + 8:
                        value = timeStamp;
                        break;
                    case 2 + 8:
                        value = prioState;
                        break;
                    default:
                        // An F line past the card's Input line count reads as null rather than
                        // throwing. For example, with 4 inputs, F5 yields null.
                        if (inputIndex < numberOfInputs)
                            value = lines[inputIndex];
                        break;
                }
                values[i] = value;
            }
            return values;
        }

        /// <summary>
        /// Writes the given values into the respective lines.
        /// <seealso cref="IIODevice.IOLines"/>
        /// </summary>
        /// <param name="valuesToWrite">
        /// The values to write and the respective line.
        /// The devices only needs to write the each value to the specified output line.
        /// <seealso cref="IIODevice.IOLines"/>
        /// </param>
        void IDIOProvider.WriteLines(List<KeyValuePair<string, object>> valuesToWrite)
        {
            // Lines are written one at a time, so an exception partway through leaves earlier
            // lines already set.
            foreach (var valueToWrite in valuesToWrite)
            {
                var name = valueToWrite.Key;
                var value = valueToWrite.Value;
                // Unknown names, including input names, throw KeyNotFoundException.
                var index = _outputsIndexer[name];
                
                CogPrioBankConstants type;
                int lineNumber;

                var bankSize = GetNumberOfLines(CogPrioBankConstants.Factory);
                var outputSize = GetNumberOfLines(CogPrioBankConstants.Output);

                if (index < bankSize)
                {
                    type = CogPrioBankConstants.Factory;
                    lineNumber = index;
                }
                else if (index < bankSize + outputSize)
                {
                    type = CogPrioBankConstants.Output;
                    lineNumber = (index - bankSize) == 0 ? 2 : 3;
                }
                else
                    throw new InvalidOperationException(string.Format(Constants.ERROR_INVALID_PIN, name));

                // Each value must be a boxed bool; anything else fails the cast. Only High or Low
                // is written, never HighThenLow.
                var valueToSet = (bool)value == true ? CogPrioOutputLineValueConstants.High : CogPrioOutputLineValueConstants.Low;
                SetPrioOutput(type, lineNumber, valueToSet);
            }
        }
        #endregion

        #region IDiscreteIODevice methods
        /// <summary>
        /// Gets the current state of the device.
        /// </summary>
        /// <returns></returns>
        object IDiscreteIODevice.ReadPrioState()
        {
            return ReadPrioState();
        }

        /// <summary>
        /// Sets the PRIO output.
        /// </summary>
        /// <param name="outputBank">The output bank.</param>
        /// <param name="outputLineNumber">The output line number.</param>
        /// <param name="valueToSet">The value to set.</param>
        void IDiscreteIODevice.SetPrioOutput(EnumWrapper outputBank, int outputLineNumber, EnumWrapper valueToSet)
        {
            SetPrioOutput((CogPrioBankConstants)outputBank.Value, outputLineNumber, (CogPrioOutputLineValueConstants)valueToSet.Value);
        }
        #endregion

        #region Precision EventProvider
        /// <summary>
        /// Cancels the event.
        /// </summary>
        /// <param name="eventToken">The event token.</param>
        /// <returns></returns>
        bool IPrecisionIOEventProvider.CancelEvent(object eventToken)
        {
            // The token must be a CogPrioScheduledEventToken, the type ScheduleEvent returns.
            return CancelEvent((CogPrioScheduledEventToken)eventToken);
        }

        /// <summary>
        /// Schedules the event.
        /// </summary>
        /// <param name="eventId">The event id.</param>
        /// <param name="scheduleType">Type of the schedule.</param>
        /// <param name="scheduleValue">The schedule value.</param>
        /// <param name="relativeSource">The relative source.</param>
        /// <returns></returns>
        object IPrecisionIOEventProvider.ScheduleEvent(string eventId, PrioEventScheduleType scheduleType, double scheduleValue, object relativeSource)
        {
            // relativeSource must be a CogPrioState.
            return ScheduleEvent(eventId, (CogPrioEventScheduleTypeConstants)scheduleType, scheduleValue, (CogPrioState)relativeSource);
        }

        /// <summary>
        /// Sets the host notification.
        /// </summary>
        /// <param name="prioEventWrapper">The prio event.</param>
        /// <param name="p">The host notification action.</param>
        void IPrecisionIOEventProvider.SetHostNotification(IPrioEvent prioEventWrapper, string p)
        {
            // The event must be a VProPrioEventWrapper around a CogPrioEvent; other IPrioEvent
            // implementations fail the cast.
            SetHostNotification(((CommCard.VProImplementation.VProPrioEventWrapper)prioEventWrapper).WrappedObject as CogPrioEvent, p);
        }

        /// <summary>
        /// Sets the host notification action for the specified prio event.
        /// </summary>
        private void SetHostNotification(CogPrioEvent prioEvent, string NewAction)
        {
            // When no script of that name is found, the name is still stored but no rename
            // tracking is set up.
            var NewUserScriptItem = Cognex.Designer.Devices.IO.Helpers.Utils.FindUserScript(NewAction);
            if (NewUserScriptItem != null) // the script is valid  
            {
                // Removing first keeps at most one NameChanged handler per script, even when
                // several events share the same script.
                NewUserScriptItem.Handle.NameChanged -= new EventHandler<NameChangedEventArgs>(Handle_NameChanged);
                NewUserScriptItem.Handle.NameChanged += new EventHandler<NameChangedEventArgs>(Handle_NameChanged);
            }

            // The old action is read before the dictionary entry is overwritten, because
            // UpdateHostNotificationSubscription needs it to tell setting from clearing.
            var prioAction = GetHostNotificationAction(prioEvent);
            // A cleared action is stored as given rather than removed. The key stays, so
            // SubscribeHostNotification can attach again later.
            EventAssociations[prioEvent.ID] = NewAction; // add to list
            UpdateHostNotificationSubscription(prioEvent, prioAction, NewAction);
        }

        /// <summary>
        /// Subscribes or unsubscribes the host notification when an action is set or cleared.
        /// </summary>
        /// <param name="prioEvent">The prio event.</param>
        /// <param name="previousAction">The previous action.</param>
        /// <param name="newAction">The new action.</param>
        private void UpdateHostNotificationSubscription(CogPrioEvent prioEvent, string previousAction, string newAction)
        {
            // Switching from one script to another leaves the subscription as it is, because
            // PrioEvent_HostNotification looks up the script by event ID each time it fires.
            // Whitespace-only names count as empty.
            if (string.IsNullOrWhiteSpace(previousAction) && !string.IsNullOrWhiteSpace(newAction))
                SubscribeHostNotification(prioEvent);
            else if (!string.IsNullOrWhiteSpace(previousAction) && string.IsNullOrWhiteSpace(newAction))
                UnsubscribeScript(prioEvent);
        }
        #endregion

        #region INDMProvider Methods
        EnumWrapper INDMProvider.NdmProtocolStatus { get { return new EnumWrapper(NdmProtocolStatus); } }

        void INDMProvider.NotifyInspectionComplete(int inspectionIndex, List<UsedAcquisitionID> usedAcquisitionIDs, bool inspectionPassed, int resultCode, byte[] resultData, int resultDataOffset)
        {
            var ids = new CogNdmUsedAcquisitionIDCollection();
            // Each acquisition ID is converted to int for the NDM collection. An empty list sends
            // an empty collection.
            foreach (var usedAcquisitionID in usedAcquisitionIDs)
                ids.Add(new CogNdmUsedAcquisitionID((int)usedAcquisitionID.AcquisitionId, usedAcquisitionID.CameraIndex));
            NotifyInspectionComplete(inspectionIndex, ids, inspectionPassed, resultCode, resultData, resultDataOffset);
        }

        /// <summary>
        /// Calls NotifyStopped on the device.
        /// </summary>
        /// <param name="stoppedCode">The code for why the job was stopped.</param>
        void INDMProvider.NotifyStopped(EnumWrapper stoppedCode)
        {
            NotifyStopped((CogNdmStoppedCodeConstants)stoppedCode.Value);
        }
        #endregion

        #region ISimulatorHandler
        event EventHandler ISimulatorHandler.SimulationDeviceChanged
        {
            add { base.SimulationDeviceChanged += value; }
            remove { this.SimulationDeviceChanged -= value; }
        }

        bool ISimulatorHandler.SimulationEnabled { get { return base.SimulationEnabled; } }

        string ISimulatorHandler.SimulationDevice { get { return base.SimulationDevice; } }
#endregion

#region Abstract Methods
        /// <summary>
        /// Gets the internal object.
        /// </summary>
        /// <returns></returns>
        public abstract object GetInternalObject();

        /// <summary>
        /// Gets the number of lines.
        /// </summary>
        /// <param name="bank">The bank.</param>
        /// <returns></returns>
        public abstract int GetNumberOfLines(CogPrioBankConstants bank);

        /// <summary>
        /// Gets the prio events from the collection.
        /// </summary>
        /// <returns></returns>
        public abstract List<CogPrioEvent> GetPrioEvents();

        /// <summary>
        /// Notifies the acquisition complete.
        /// </summary>
        /// <param name="cameraIndex">The camera index.</param>
        /// <param name="acquisitionID">The acquisition ID.</param>
        [Published]
        public abstract void NotifyAcquisitionComplete(int cameraIndex, int acquisitionID);

        /// <summary>
        /// Notifies the acquisition disabled.
        /// </summary>
        /// <param name="cameraIndex">The camera index.</param>
        [Published]
        public abstract void NotifyAcquisitionDisabled(int cameraIndex);

        /// <summary>
        /// Notifies the acquisition error.
        /// </summary>
        /// <param name="cameraIndex">The camera index.</param>
        [Published]
        public abstract void NotifyAcquisitionError(int cameraIndex);

        /// <summary>
        /// Notifies the acquisition move part.
        /// </summary>
        /// <param name="cameraIndex">The camera index.</param>
        /// <param name="acquisitionID">The acquisition ID.</param>
        [Published]
        public abstract void NotifyAcquisitionMovePart(int cameraIndex, int acquisitionID);

        /// <summary>
        /// Notifies the acquisition ready.
        /// </summary>
        /// <param name="cameraIndex">The camera index.</param>
        [Published]
        public abstract void NotifyAcquisitionReady(int cameraIndex);

        /// <summary>
        /// Notifies the acquisition started.
        /// </summary>
        /// <param name="cameraIndex">The camera index.</param>
        /// <param name="acquisitionID">The acquisition ID.</param>
        [Published]
        public abstract void NotifyAcquisitionStarted(int cameraIndex, int acquisitionID);

        /// <summary>
        /// Notifies the async soft event complete.
        /// </summary>
        /// <param name="messageID">The message ID.</param>
        /// <param name="softEventNumber">The soft event number.</param>
        [Published]
        public abstract void NotifyAsyncSoftEventComplete(long messageID, int softEventNumber);

        /// <summary>
        /// Notifies the error.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        [Published]
        public abstract void NotifyError(int errorCode);

        /// <summary>
        /// Notifies the inspection complete.
        /// </summary>
        /// <param name="inspectionIndex">Index of the inspection.</param>
        /// <param name="usedAcquisitionIDs">The used acquisition i ds.</param>
        /// <param name="inspectionPassed">if set to <c>true</c> [inspection passed].</param>
        /// <param name="resultCode">The result code.</param>
        /// <param name="resultData">The result data.</param>
        /// <param name="resultDataOffset">The result data offset.</param>
        [Published]
        public abstract void NotifyInspectionComplete(int inspectionIndex, CogNdmUsedAcquisitionIDCollection usedAcquisitionIDs, bool inspectionPassed, int resultCode, byte[] resultData, int resultDataOffset);

        /// <summary>
        /// Notifies the state of the job.
        /// </summary>
        /// <param name="jobIDs">The job IDs.</param>
        [Published]
        public abstract void NotifyJobState(params int[] jobIDs);

        /// <summary>
        /// Notifies the running.
        /// </summary>
        [Published]
        public abstract void NotifyRunning();

        /// <summary>
        /// Notifies the stopped.
        /// </summary>
        /// <param name="stoppedCode">The code for why the job was stopped.</param>
        [Published]
        public abstract void NotifyStopped(CogNdmStoppedCodeConstants stoppedCode);

        /// <summary>
        /// Notifies the system status.
        /// </summary>
        /// <param name="systemReady">if set to <c>true</c> [system ready].</param>
        /// <param name="systemBusy">if set to <c>true</c> [system busy].</param>
        [Published]
        public abstract void NotifySystemStatus(bool systemReady, bool systemBusy);

        /// <summary>
        /// Reads the user data storage area memory of the PLC
        /// </summary>
        /// <param name="offset">The offset in D (in words).</param>
        /// <param name="size">The size (in words).</param>
        /// <returns>
        /// The data read.
        /// </returns>
        [Published]
        public abstract byte[] ReadPlcUserData(int offset, int size);

        /// <summary>
        /// Gets the current state of the device.
        /// </summary>
        /// <returns></returns>
        [Published]
        public abstract CogPrioState ReadPrioState();

        /// <summary>
        /// Sets the prio output.
        /// </summary>
        /// <param name="outputBank">The output bank.</param>
        /// <param name="outputLineNumber">The output line number.</param>
        /// <param name="valueToSet">The value to set.</param>
        [Published]
        public abstract void SetPrioOutput(CogPrioBankConstants outputBank, int outputLineNumber, CogPrioOutputLineValueConstants valueToSet);

        /// <summary>
        /// Cancels the event.
        /// </summary>
        /// <param name="eventToken">The event token.</param>
        /// <returns></returns>
        internal abstract bool CancelEvent(CogPrioScheduledEventToken eventToken);

        /// <summary>
        /// Gets the current state of the bank.
        /// </summary>
        /// <param name="bankType">Type of the bank.</param>
        /// <param name="lines">The lines.</param>
        /// <param name="bank">The bank.</param>
        /// <param name="timeStamp">The time stamp (in ns).</param>
        /// <param name="prioState">State of the prio.</param>
        internal abstract void ReadBank(CogPrioBankConstants bankType, out bool[] lines, out int bank, out long timeStamp, out CogPrioState prioState);

        /// <summary>
        /// Schedules the event.
        /// </summary>
        /// <param name="eventID">The event ID.</param>
        /// <param name="scheduleType">Type of the schedule.</param>
        /// <param name="scheduleValue">The schedule value.</param>
        /// <param name="relativeSource">The relative source.</param>
        /// <returns></returns>
        internal abstract CogPrioScheduledEventToken ScheduleEvent(string eventID, CogPrioEventScheduleTypeConstants scheduleType, double scheduleValue, CogPrioState relativeSource);
        #endregion
    }
}
