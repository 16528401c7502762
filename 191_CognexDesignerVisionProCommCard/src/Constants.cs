/*
 * Gathers shared values for the card module. These are user-facing messages read from the resource
 * class during type initialization, the category and driver names the locator stamps on each
 * DeviceAddress, and the fixed bank lists and line counts the simulator reports. Nothing here is
 * computed, so changing a value changes every reader at once.
 */
using Cognex.Diagnostics;
using Cognex.VisionPro.Comm;
using System.Collections.Generic;

namespace Cognex.Designer.VisionPro.CommCard {
    internal class Constants {
        /// <summary>
        /// These message fields are static readonly rather than const because their text comes from
        /// resources at run time; each keeps the value read when the type was initialized.
        /// </summary>
        internal static readonly string CARD_STATUS_HOST_NOTIFICATION_DROPPED_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.SomeOfTheCommunicationCardsPrecisionIO;
        internal static readonly string CARD_STATUS_ITEM_SCHEDULED_LATE_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.APrecisionIOEventOrResponseWasDroppedByThe;
        internal static readonly string CARD_STATUS_OUT_OF_DELAYED_EVENTS_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.APrecisionIODelayedOutputLineResponseWasDropped;
        internal static readonly string CARD_STATUS_OUT_OF_PULSED_EVENTS_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.APrecisionIOPulsedOutputLineResponseWasDropped;
        /// <summary>
        /// Equals the "CC24" category literal used by the locator and DEVICE_CATEGORY.
        /// </summary>
        internal static readonly string DEFAULT_DRIVER_NAME = "CC24";
        /// <summary>
        /// Readonly fixes only the reference. The simulator returns these same List instances to
        /// callers, so they must not be modified, or every simulator would see the change.
        /// </summary>
        internal static readonly List<CogPrioBankConstants> DEFAULT_INPUT_BANKS = new List<CogPrioBankConstants> { CogPrioBankConstants.Input0 };
        internal static readonly List<CogPrioBankConstants> DEFAULT_PC_OUTPUT_BANKS = new List<CogPrioBankConstants> { CogPrioBankConstants.Output0 };
        /// <summary>
        /// VisionController simulators expose both banks; PC simulators use
        /// DEFAULT_PC_OUTPUT_BANKS, which holds only Output0.
        /// </summary>
        internal static readonly List<CogPrioBankConstants> DEFAULT_VISION_CONTROLLER_OUTPUT_BANKS = new List<CogPrioBankConstants> { CogPrioBankConstants.Output0, CogPrioBankConstants.Output1 };
        /// <summary>
        /// Line count for Output1 in VisionController mode; PC mode reports 0 for that bank.
        /// </summary>
        internal const int DEFAULT_DS1000_OUTPUT0_LINE_COUNT = 2;
        /// <summary>
        /// Input0 has 8 lines in every simulator type, so ReadBank on Input0 returns an 8-element
        /// array.
        /// </summary>
        internal const int DEFAULT_INPUT0_LINE_COUNT = 8;
        /// <summary>
        /// A raw integer cast to the enum; the simulator returns it unchanged as its NDM protocol
        /// status.
        /// </summary>
        internal const CogNdmConnectionStatusConstants DEFAULT_NDM_STATUS = (CogNdmConnectionStatusConstants)0x1341;
        /// <summary>
        /// Output0 has 16 lines in both simulator types.
        /// </summary>
        internal const int DEFAULT_OUTPUT0_LINE_COUNT = 16;
        internal static readonly string ERROR_CANNOT_RECONNECT = Cognex.Designer.VisionPro.CommCard.Properties.Resources.CannotReconnectToADisconnectedCard;
        internal static readonly string ERROR_CARD_NOT_FOUND = Cognex.Designer.VisionPro.CommCard.Properties.Resources.CouldNotFindTheCardWithTheSpecifiedIndex;
        internal static readonly string ERROR_ETHERNET_IP_NOT_AVAILABLE = Cognex.Designer.VisionPro.CommCard.Properties.Resources.EtherNetIPProtocolTypeIsNotAvailable;
        internal static readonly string ERROR_EVENT_DOES_NOT_EXIST_IN_THE_CARD = Cognex.Designer.VisionPro.CommCard.Properties.Resources.Event0DoesNotExistsInTheUnderlyingHardware;
        internal static readonly string ERROR_INVALID_LINE_NUMBER = Cognex.Designer.VisionPro.CommCard.Properties.Resources.UnexpectedNumberOfLinesOn01;
        internal static readonly string ERROR_INVALID_PIN = Cognex.Designer.VisionPro.CommCard.Properties.Resources.TheUnderlyingCardModelDoesNotHaveTheSpecifiedPin;
        internal static readonly string ERROR_NDM_NOT_INITIALIZED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.NDMIsNotInitialized;
        internal static readonly string ERROR_NO_EVENT_SELECTED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.NoEventSelected;
        internal static readonly string ERROR_PRIO_NOT_INITIALIZED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PrecisionIOIsNotInitialized;
        internal static readonly string ERROR_PROFINET_NOT_AVAILABLE = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PROFINETProtocolTypeIsNotAvailable;
        internal static readonly string ERROR_SLMP_NOT_AVAILABLE = Cognex.Designer.VisionPro.CommCard.Properties.Resources.SLMPProtocolTypeIsNotAvailable;
        internal static readonly string ERROR_SPECIFIED_EVENT_DOES_NOT_EXIST = Cognex.Designer.VisionPro.CommCard.Properties.Resources.TheSpecifiedEventDoesNotExist;
        internal static readonly string INFO_PRIO_EVENTS_DISABLED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PrecisionIOEventsAreDisabled;
        internal static readonly string INFO_PRIO_EVENTS_ENABLED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PrecisionIOEventsAreEnabled;
        /// <summary>
        /// Same "CC24" text as the literals in the locator's category and UID; a change here does
        /// not reach those literals.
        /// </summary>
        internal const string DEVICE_CATEGORY = "CC24";
        internal const string DEVICE_PATH = "Communications.Cognex Communication Cards";
        internal static readonly string PRIO_EVENT_VALIDATION_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PrecisionIOValidationError0;
        internal static readonly string SIMULATED_CARD_NAME = Cognex.Designer.VisionPro.CommCard.Properties.Resources.SimulatedCognexCommunicationCard;
        /// <summary>
        /// Prefix of every simulator UID, followed by a hyphen and the instance GUID.
        /// </summary>
        internal static readonly string SIMULATOR_CATEGORY = "SimulatorNoHardware";
        internal const int SENSOR_1_LINE_INDEX = 2;
        internal const int SENSOR_2_LINE_INDEX = 3;
        internal static readonly string UNKNOWN_CARD_STATUS_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.CardStatusEventFiredWithUnknownCardStatus;
    }
}
