/*
 * Finds installed comm cards and offers each one as a connectable device, and also provides a
 * simulated card that needs no hardware. The locator reads the shared static card collection,
 * skips any index listed in CC24.DisabledCardIndexList, and builds one DeviceAddress per remaining
 * card, carrying the card's index as an extended parameter. GetDefaultConnections and InternalScan
 * both rebuild the same instance list before returning or announcing it. The simulator reports
 * fixed line counts and output banks chosen by SimulatorType, tracks its connection with a local
 * flag, and answers most hardware queries with null, false or empty values.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.VisionPro.CommCard.Helpers;
using Cognex.Designer.VisionPro.CommCard.Properties;
using Cognex.VisionPro.Comm;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.CommCard
{
    // ReSharper disable once InconsistentNaming
    [Shared]
    [Export(typeof(IDeviceScanner))]
    public class CC24Locator : DeviceScanner
    {
        /// <summary>
        /// Created once in the static constructor and shared by every locator instance; indices
        /// into it are the card numbers used for UIDs and the index parameter.
        /// </summary>
        private static readonly CogCommCards _commCards;

        /// <summary>
        /// Cleared and refilled by every UpdateList call, so it holds only the results of the most
        /// recent pass.
        /// </summary>
        private readonly List<DeviceAddress> DeviceAddresses;

        public CC24Locator()
        {
            DeviceAddresses = new List<DeviceAddress>();
        }

        static CC24Locator()
        {
            _commCards = new CogCommCards();
        }

        internal static CogCommCards CommCards => _commCards;

        public override DeviceAddress[] GetDefaultConnections()
        {
            UpdateList();

            // ToArray hands the caller its own array; a later rescan builds new address objects
            // rather than changing the ones already returned.
            return DeviceAddresses.ToArray();
        }

        protected override string GetCategory()
        {
            return Constants.COMMCARD_NAME;
        }

        protected override void InternalScan()
        {
            UpdateList();

            NotifyDevicesFound(DeviceAddresses.ToArray());
        }

        private void UpdateList()
        {
            // Clearing first matters because the unique-name step below checks against whatever
            // addresses are already in the list.
            DeviceAddresses.Clear();

            for (var i = 0; i < CommCards.Count; i++)
            {
                // Skipped cards still use up their index, so UIDs are not renumbered: with cards
                // 0, 1 and 2 and card 1 disabled, the UIDs end in _0 and _2.
                if (CC24.DisabledCardIndexList.ContainsKey(i))
                {
                    continue;
                }

                var cardInfo = CommCards[i];
                var address = CreateNewDeviceAddress();
                address.DisplayName = $"{Constants.CARD_DISPLAY_NAME} #{cardInfo.SerialNumber}";
                // Passes the auto-connect names already assigned in this pass, so the generator
                // can avoid them for the new address.
                address.AutoConnectName =
                    ObjectRegister.GenerateUniqueName(Constants.COMMCARD_NAME,
                        DeviceAddresses.Select(d => d.AutoConnectName), true);
                address.DeviceCategory = Constants.COMMCARD_NAME;
                address.DefaultDriverName = Constants.DEFAULT_DRIVER_NAME;
                // The UID comes from the card's position in the collection, not its serial number,
                // so it changes if the enumeration order changes.
                address.UID = $"{Constants.COMMCARD_NAME}_{i}";
                // Stores the collection index so code that connects to this address can find the
                // matching card in CommCards.
                address.ExtendedParameters.Add(Constants.COMMCARD_LOCATOR_DEVICE_INDEX_PARAM, i);

                DeviceAddresses.Add(address);
            }
        }
    }

    /// <summary>
    /// Declares SimulatorType as a configurable parameter whose default is VisionController.
    /// </summary>
    [Parameter(typeof(Resources), 0.0f, "SimulatorType", "SimulatorType", typeof(SimulatorTypeConstants), SimulatorTypeConstants.VisionController)]
    public class CC24Simulator : CC24Device
    {
        // Each instance has a unique uid.
        private readonly Guid _guid;

        private bool _connected;

        // Private variable to hold the property values.
        private SimulatorTypeConstants _simulatorType;

        /// <summary>
        /// Only stored and returned through EventCollectionWrapper; the simulator never builds or
        /// reads it.
        /// </summary>
        private IEventCollection _simulatedSignalSet;

        public CC24Simulator()
        {
            // A fresh GUID per instance keeps GetUID distinct for each simulator, even when
            // several share a configuration.
            _guid = Guid.NewGuid();
        }

        public override List<CogPrioBankConstants> AvailableInputBanks => Constants.DEFAULT_INPUT_BANKS;

        public override List<CogPrioBankConstants> AvailableOutputBanks
        {
            get
            {
                // The output banks follow the simulated hardware type; any unlisted type gets a
                // new empty list, so no output banks are offered.
                switch (SimulatorType)
                {
                    case SimulatorTypeConstants.VisionController:
                        return Constants.DEFAULT_VISION_CONTROLLER_OUTPUT_BANKS;
                    case SimulatorTypeConstants.PC:
                        return Constants.DEFAULT_PC_OUTPUT_BANKS;
                    default:
                        return new List<CogPrioBankConstants>();
                }
            }
        }

        [Published]
        public override string CardName => Constants.SIMULATED_CARD_NAME;

        /// <summary>
        /// Always reports valid, because there is no real event configuration to check.
        /// </summary>
        public override bool EventCollectionValid => true;

        [Published]
        public override Version FirmwareVersion => null;

        [Published]
        public override CogNdmConnectionStatusConstants NdmProtocolStatus
        {
            get { return CogNdmConnectionStatusConstants.e_NdmConnectionUp; }
        }

        [Published]
        public override bool PlcConnectionUp => false;

        [Published]
        public override Version ProductIdentity => null;

        [Published]
        public override string SerialNumber => null;

        [Saved]
        public SimulatorTypeConstants SimulatorType
        {
            get { return _simulatorType; }
            set { _simulatorType = value; }
        }

        /// <summary>
        /// Returns an empty array, so the simulator never reports validation errors.
        /// </summary>
        public override string[] ValidationErrorMsg => new string[] { };

        protected override IEnumerable<EnumWrapper> AvailableInputBanksWrapper
        {
            get { return AvailableInputBanks.Select(x => new EnumWrapper(x)).ToList(); }
        }

        protected override IEnumerable<EnumWrapper> AvailableOutputBanksWrapper
        {
            get { return AvailableOutputBanks.Select(x => new EnumWrapper(x)).ToList(); }
        }

        protected override IEventCollection EventCollectionWrapper
        {
            get { return _simulatedSignalSet; }
            set { _simulatedSignalSet = value; }
        }

        public override object GetInternalObject()
        {
            return null;
        }

        /// <summary>
        /// Counts depend on bank and type: a VisionController simulator has 2 SoftStrobe lines, a
        /// PC simulator has 0, both have 8 SoftInp and 16 SoftOut1 lines, and every other bank has
        /// 0.
        /// </summary>
        public override int GetNumberOfLines(CogPrioBankConstants bank)
        {
            switch (bank)
            {
                case CogPrioBankConstants.SoftStrobe:
                    return (SimulatorType == SimulatorTypeConstants.VisionController) ? 2 : 0;
                case CogPrioBankConstants.SoftInp:
                    return 8;
                case CogPrioBankConstants.SoftOut1:
                    return 16;
                default:
                    return 0;
            }
        }

        public override List<CogPrioEvent> GetPrioEvents()
        {
            return null;
        }

        /// <summary>
        /// This and the notification overrides that follow accept the call and do nothing, since
        /// there is no card to send the notification to.
        /// </summary>
        [Published]
        public override void NotifyAcquisitionComplete(int cameraIndex, int acquisitionID)
        {
        }

        [Published]
        public override void NotifyAcquisitionDisabled(int cameraIndex)
        {
        }

        [Published]
        public override void NotifyAcquisitionError(int cameraIndex)
        {
        }

        [Published]
        public override void NotifyAcquisitionMovePart(int cameraIndex, int acquisitionID)
        {
        }

        [Published]
        public override void NotifyAcquisitionReady(int cameraIndex)
        {
        }

        [Published]
        public override void NotifyAcquisitionStarted(int cameraIndex, int acquisitionID)
        {
        }

        [Published]
        public override void NotifyAsyncSoftEventComplete(long messageID, int softEventNumber)
        {
        }

        [Published]
        public override void NotifyError(int errorCode)
        {
        }

        [Published]
        public override void NotifyInspectionComplete(int inspectionIndex, CogNdmUsedAcquisitionIDCollection usedAcquisitionIDs,
            bool inspectionPassed, int resultCode, byte[] resultData, int resultDataOffset)
        {
        }

        [Published]
        public override void NotifyJobState(params int[] jobIDs)
        {
        }

        [Published]
        public override void NotifyRunning()
        {
        }

        [Published]
        public override void NotifyStopped(CogNdmStoppedCodeConstants stoppedCode)
        {
        }

        [Published]
        public override void NotifySystemStatus(bool systemReady, bool systemBusy)
        {
        }

        [Published]
        public override byte[] ReadPlcUserData(int offset, int size)
        {
            // With no card to read from, both PLC data and PRIO state reads return null.
            return null;
        }

        [Published]
        public override CogPrioState ReadPrioState()
        {
            return null;
        }

        [Published]
        public override void SetPrioOutput(CogPrioBankConstants outputBank, int outputLineNumber, CogPrioOutputLineValueConstants valueToSet)
        {
        }

        internal override bool CancelEvent(CogPrioScheduledEventToken eventToken)
        {
            return false;
        }

        internal override void ReadBank(CogPrioBankConstants bankType, out bool[] lines, out int bank, out long timeStamp, out CogPrioState prioState)
        {
            // The array is sized from GetNumberOfLines and left all false; for example, SoftOut1
            // yields 16 false entries, and an unlisted bank yields an empty array.
            var numLines = GetNumberOfLines(bankType);
            lines = new bool[numLines];
            bank = 0;
            timeStamp = 0;
            prioState = null;
        }

        internal override CogPrioScheduledEventToken ScheduleEvent(string eventID, CogPrioEventScheduleTypeConstants scheduleType, double scheduleValue, CogPrioState relativeSource)
        {
            return null;
        }

        protected override string GetUID()
        {
            // Combines the simulator category with the per-instance GUID, unlike the locator's
            // index-based UIDs for real cards.
            return $"{Constants.SIMULATOR_CATEGORY}_{_guid}";
        }

        protected override void InternalConnect()
        {
            // The flag is set before the base call, so InternalIsConnected already reports the new
            // state while the base logic runs; disconnect follows the same order.
            _connected = true;

            base.InternalConnect();
        }

        protected override void InternalDisconnect()
        {
            _connected = false;

            base.InternalDisconnect();
        }

        protected override Type InternalGetSimulationType()
        {
            return null;
        }

        protected override bool InternalIsConnected()
        {
            return _connected;
        }

        protected override bool InternalIsSimulation()
        {
            // Marks the device as a simulation; InternalGetSimulationType returns null, so no
            // separate simulation type is supplied.
            return true;
        }
    }
}
