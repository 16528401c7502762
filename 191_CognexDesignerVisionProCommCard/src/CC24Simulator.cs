/*
 * Stands in for a communication card when no hardware is present. Connection is only a flag
 * toggled by InternalConnect and InternalDisconnect, status properties return fixed constants or
 * null, and the notification and output methods do nothing. The saved SimulatorType is the only
 * setting that changes behaviour. AvailableOutputBanks, GetNumberOfLines and, through it, ReadBank
 * all read it, so switching it changes which banks exist and how many lines Output1 reports.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.VisionPro.CommCard.Helpers;
using Cognex.VisionPro.Comm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.VisionPro.CommCard {
    [Parameter(typeof(Properties.Resources), 0f, "SimulatorType", "SimulatorType", typeof(SimulatorTypeConstants), SimulatorTypeConstants.VisionController)]
    public class CC24Simulator : CC24Device {
        private bool connected = false;
        /// <summary>
        /// Created once per instance and used only in GetUID, so two separately created simulators
        /// get different UIDs.
        /// </summary>
        private readonly Guid guid = Guid.NewGuid();
        /// <summary>
        /// Backing field for SimulatorType; it starts as VisionController, matching the Parameter
        /// attribute's default.
        /// </summary>
        private SimulatorTypeConstants simTypeConstants = SimulatorTypeConstants.VisionController;
        private IEventCollection eventCollection;

        [Published]
        public override string CardName => Constants.SIMULATED_CARD_NAME;

        public override bool EventCollectionValid => true;

        [Published]
        public override Version FirmwareVersion => null;

        [Published]
        public override CogNdmConnectionStatusConstants NdmProtocolStatus => Constants.DEFAULT_NDM_STATUS;

        [Published]
        public override bool PlcConnectionUp => false;

        [Published]
        public override Version ProductIdentity => null;

        [Published]
        public override string SerialNumber => null;

        [Saved]
        public SimulatorTypeConstants SimulatorType {
            get { return simTypeConstants; }
            set { simTypeConstants = value; }
        }

        /// <summary>
        /// An empty array, so the simulator never reports validation errors.
        /// </summary>
        public override string[] ValidationErrorMsg => new string[0];


        public override List<CogPrioBankConstants> AvailableInputBanks => Constants.DEFAULT_INPUT_BANKS;

        /// <summary>
        /// VisionController exposes Output0 and Output1, and PC only Output0; any other value
        /// yields a new empty list, so no output banks are offered.
        /// </summary>
        public override List<CogPrioBankConstants> AvailableOutputBanks {
            get {
                switch (SimulatorType) {
                    case SimulatorTypeConstants.VisionController:
                        return Constants.DEFAULT_VISION_CONTROLLER_OUTPUT_BANKS;
                    case SimulatorTypeConstants.PC:
                        return Constants.DEFAULT_PC_OUTPUT_BANKS;
                    default:
                        return new List<CogPrioBankConstants>();
                }
            }
        }
        /// <summary>
        /// Both wrappers are rebuilt on every read, so they follow a SimulatorType change without
        /// any caching.
        /// </summary>
        protected override IEnumerable<EnumWrapper> AvailableInputBanksWrapper { get => AvailableInputBanks.Select(x => new EnumWrapper(x)).ToList(); }
        protected override IEnumerable<EnumWrapper> AvailableOutputBanksWrapper { get => AvailableOutputBanks.Select(x => new EnumWrapper(x)).ToList(); }
        /// <summary>
        /// Plain storage for whatever collection is assigned; the simulator itself never reads or
        /// fills it.
        /// </summary>
        protected override IEventCollection EventCollectionWrapper { get => eventCollection; set => eventCollection = value; }


        public override object GetInternalObject() => null;

        /// <inheritdoc/>
        public override int GetNumberOfLines(CogPrioBankConstants bank) {
            // Example: Input0 gives 8 lines and Output0 gives 16 in both simulator types; Output1
            // gives 2 lines as VisionController and 0 as PC.
            if (bank == CogPrioBankConstants.Input0) {
                return Constants.DEFAULT_INPUT0_LINE_COUNT;
            }

            if (bank == CogPrioBankConstants.Output0) {
                return Constants.DEFAULT_OUTPUT0_LINE_COUNT;
            }

            // Output1 corresponds to DS-1000's output 0.
            if (bank == CogPrioBankConstants.Output1) {
                return SimulatorType == SimulatorTypeConstants.VisionController ? Constants.DEFAULT_DS1000_OUTPUT0_LINE_COUNT : 0;
            }

            // default
            return 0;
        }


        public override List<CogPrioEvent> GetPrioEvents() => null;

        [Published]
        public override void NotifyAcquisitionComplete(int cameraIndex, int acquisitionID) {
        }

        [Published]
        public override void NotifyAcquisitionDisabled(int cameraIndex) {
        }

        [Published]
        public override void NotifyAcquisitionError(int cameraIndex) {
        }

        [Published]
        public override void NotifyAcquisitionMovePart(int cameraIndex, int acquisitionID) {
        }

        [Published]
        public override void NotifyAcquisitionReady(int cameraIndex) {
        }

        [Published]
        public override void NotifyAcquisitionStarted(int cameraIndex, int acquisitionID) {
        }

        [Published]
        public override void NotifyAsyncSoftEventComplete(long messageID, int softEventNumber) {
        }

        [Published]
        public override void NotifyError(int errorCode) {
        }

        [Published]
        public override void NotifyInspectionComplete(
            int inspectionIndex,
            CogNdmUsedAcquisitionIDCollection usedAcquisitionIDs,
            bool inspectionPassed,
            int resultCode,
            byte[] resultData,
            int resultDataOffset) {
        }

        [Published]
        public override void NotifyJobState(params int[] jobIDs) {
        }

        [Published]
        public override void NotifyRunning() {
        }

        [Published]
        public override void NotifyStopped(CogNdmStoppedCodeConstants stoppedCode) {
        }

        [Published]
        public override void NotifySystemStatus(bool systemReady, bool systemBusy) {
        }

        /// <summary>
        /// Reads return null rather than data, so callers must handle a null buffer and a null
        /// state.
        /// </summary>
        [Published]
        public override byte[] ReadPlcUserData(int offset, int size) => null;

        [Published]
        public override CogPrioState ReadPrioState() => null;

        [Published]
        public override void SetPrioOutput(CogPrioBankConstants outputBank, int outputLineNumber, CogPrioOutputLineValueConstants valueToSet) {
        }

        /// <inheritdoc/>
        internal override bool CancelEvent(CogPrioScheduledEventToken eventToken) => false;

        /// <inheritdoc/>
        internal override void ReadBank(
          CogPrioBankConstants bankType,
          out bool[] lines,
          out int bank,
          out long timeStamp,
          out CogPrioState prioState) {
            // Returns an all-false array whose length comes from GetNumberOfLines, e.g. 8 for
            // Input0, and an empty array for banks the simulator does not report; bank, timestamp
            // and state carry no data.
            int numLines = GetNumberOfLines(bankType);
            lines = new bool[numLines];
            bank = 0;
            timeStamp = 0L;
            prioState = null;
        }

        /// <inheritdoc/>
        internal override CogPrioScheduledEventToken ScheduleEvent(
          string eventID,
          CogPrioEventScheduleTypeConstants scheduleType,
          double scheduleValue,
          CogPrioState relativeSource) => null;

        /// <summary>
        /// Category prefix plus the instance GUID, e.g. SimulatorNoHardware- followed by the
        /// 36-character GUID text.
        /// </summary>
        protected override string GetUID() =>
            $"{Constants.SIMULATOR_CATEGORY}-{guid}";

        /// <summary>
        /// The flag is set before the base call, so any InternalIsConnected query made during it
        /// already returns true.
        /// </summary>
        protected override void InternalConnect() {
            connected = true;
            base.InternalConnect();
        }

        /// <summary>
        /// Cleared before the base call, mirroring InternalConnect.
        /// </summary>
        protected override void InternalDisconnect() {
            connected = false;
            base.InternalDisconnect();
        }

        protected override Type InternalGetSimulationType() => null;

        /// <summary>
        /// Reflects only the flag; no device is polled.
        /// </summary>
        protected override bool InternalIsConnected() => connected;

        protected override bool InternalIsSimulation() => true;
    }
}
