using System.Collections.Generic;
using Cognex.Designer.Devices.Globalization;
using Cognex.Diagnostics;
using Cognex.VisionPro.Comm;
using Cognex.VisionPro.Comm.Implementation.Internal;

namespace Cognex.Designer.VisionPro.CommCard
{
    #region Constants class

    /// <summary>
    /// Contains constants used throught this assembly.
    /// </summary>
    internal class Constants
    {        
        #region Constructor
        
        #endregion

        #region Constant variables

        /// <summary>
        /// Contains the constant number of input banks for the card model example.
        /// </summary>
        internal static readonly List<CogPrioBankConstants> DEFAULT_INPUT_BANKS = new List<CogPrioBankConstants>() { CogPrioBankConstants.A };

        /// <summary>
        /// Contains the constant number of output banks for the card model example. PC can communicate with Bank I only.
        /// </summary>
        internal static readonly List<CogPrioBankConstants> DEFAULT_PC_OUTPUT_BANKS = new List<CogPrioBankConstants>() { CogPrioBankConstants.I };

        /// <summary>
        /// Contains the constant number of output banks for the card model example. Vision Controller can communicate with only Bank I and Bank J.
        /// </summary>
        internal static readonly List<CogPrioBankConstants> DEFAULT_VISION_CONTROLLER_OUTPUT_BANKS = new List<CogPrioBankConstants>() { CogPrioBankConstants.I, CogPrioBankConstants.J };

        /// <summary>
        /// Contains the constants representing the default input lines in est banks created for this device.
        /// </summary>
        internal const int DEFAULT_INPUT0_LINE_COUNT = 8; // DA0-CRD-001, DA0-CRD-002

        /// <summary>
        /// Contains the constant representing the default output lines in est banks created for this device.
        /// </summary>
        internal const int DEFAULT_OUTPUT0_LINE_COUNT = 16; // DA0-CRD-001, DA0-CRD-002

        /// <summary>
        /// Contains the constants representing the default output lines in est banks created for this device.
        /// </summary>
        internal const int DEFAULT_DS1000_OUTPUT0_LINE_COUNT = 2; // DA0-CRD-001, DA0-CRD-002

        /// <summary>
        /// Contains the default network device manager connection status.
        /// </summary>
        internal const CogNdmConnectionStatusConstants DEFAULT_NDM_STATUS = (CogNdmConnectionStatusConstants)4929;

        /// <summary>
        /// Contains the line index of the first sensor.
        /// </summary>
        internal const int SENSOR_1_LINE_INDEX = 2;

        /// <summary>
        /// Contains the line index of the second sensor.
        /// </summary>
        internal const int SENSOR_2_LINE_INDEX = 3;

        /// <summary>
        /// Contains the category of simualted model hardware cards
        /// </summary>
        internal static readonly string SIMULATOR_CATEGORY = "CC24"; //DA0-CRD-001, DA0-CRD-002

        /// <summary>
        /// Contains the device category
        /// </summary>
        internal const string DEVICE_CATEGORY = "CC24"; // DA0-CRD-001, DA0-CRD-002

        /// <summary>
        /// Contains the device path
        /// </summary>
        internal const string DEVICE_PATH = @"Communications.Cognex Communication Cards";

        /// <summary>
        /// Contains the constants representing simulated models.
        /// </summary>
        internal static readonly string SIMULATED_CARD_NAME = Cognex.Designer.VisionPro.CommCard.Properties.Resources.SimulatedCognexCommunicationCard;

        /// <summary>
        /// Contains the constants representing the Cognex driver(that is supported).
        /// </summary>
        internal static readonly string DEFAULT_DRIVER_NAME = @"CommunicationCard"; // DA0-CRD-001, DA0-CRD-002

        /// <summary>
        /// Represents the No Card error string.
        /// </summary>
        internal static readonly string ERROR_CARD_NOT_FOUND = Cognex.Designer.VisionPro.CommCard.Properties.Resources.CouldNotFindTheCardWithTheSpecifiedIndex; // DA0-TYP-001, DR0-GEN-174, DA0-COZ-155, DA0-CHZ-016, DA0-COZ-011, DA0-COZ-013

        /// <summary>
        /// Represents the no NDM initialized string.
        /// </summary>
        internal static readonly string ERROR_NDM_NOT_INITIALIZED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.NDMIsNotInitialized;

        /// <summary>
        /// Represents the no PRIO initialized string.
        /// </summary>
        internal static readonly string ERROR_PRIO_NOT_INITIALIZED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PrecisionIOIsNotInitialized;

        /// <summary>
        /// Represents the string with the valid range for line numbers.
        /// </summary>
        internal static readonly string ERROR_INVALID_LINE_NUMBER = Cognex.Designer.VisionPro.CommCard.Properties.Resources.UnexpectedNumberOfLinesOn01;

        /// <summary>
        /// Represents the string that is shown when the card model does not have the specified pin.
        /// </summary>
        internal static readonly string ERROR_INVALID_PIN = Cognex.Designer.VisionPro.CommCard.Properties.Resources.TheUnderlyingCardModelDoesNotHaveTheSpecifiedPin;

        /// <summary>
        /// Represents the Etherent IP protocol type not avaiable string.
        /// </summary>
        internal static readonly string ERROR_ETHERNET_IP_NOT_AVAILABLE = Cognex.Designer.VisionPro.CommCard.Properties.Resources.EtherNetIPProtocolTypeIsNotAvailable;

        /// <summary>
        /// Represents the PROFINET protocol type is not available string.
        /// </summary>
        internal static readonly string ERROR_PROFINET_NOT_AVAILABLE = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PROFINETProtocolTypeIsNotAvailable;

        /// <summary>
        /// Represents the MC/SLMP protocol is not available string.
        /// </summary>
        internal static readonly string ERROR_SLMP_NOT_AVAILABLE = Cognex.Designer.VisionPro.CommCard.Properties.Resources.SLMPProtocolTypeIsNotAvailable;

        /// <summary>
        /// Represents the cannot re-connect to dis-connected cards string.
        /// </summary>
        internal static readonly string ERROR_CANNOT_RECONNECT = Cognex.Designer.VisionPro.CommCard.Properties.Resources.CannotReconnectToADisconnectedCard;

        /// <summary>
        /// Represents the string that is shown when the PRIO schedule item is late error string.
        /// </summary>
        internal static readonly string CARD_STATUS_ITEM_SCHEDULED_LATE_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.APrecisionIOEventOrResponseWasDroppedByThe;

        /// <summary>
        /// Represents the string that is shown when the event stopped firing.
        /// </summary>
        internal static readonly string CARD_STATUS_OUT_OF_DELAYED_EVENTS_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.APrecisionIODelayedOutputLineResponseWasDropped;

        /// <summary>
        /// Represents the string that is shown when the event stopped firing.
        /// </summary>
        internal static readonly string CARD_STATUS_OUT_OF_PULSED_EVENTS_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.APrecisionIOPulsedOutputLineResponseWasDropped;

        /// <summary>
        /// Represents the string that is shown when the host notification is dropped.
        /// </summary>
        internal static readonly string CARD_STATUS_HOST_NOTIFICATION_DROPPED_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.SomeOfTheCommunicationCardsPrecisionIO;

        /// <summary>
        /// Represents the string that is shown when the card status event reports an unknown status.
        /// </summary>
        internal static readonly string UNKNOWN_CARD_STATUS_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.CardStatusEventFiredWithUnknownCardStatus;

        /// <summary>
        /// Represents the info that indicates the Precision IO events are enabled.
        /// </summary>
        internal static readonly string INFO_PRIO_EVENTS_ENABLED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PrecisionIOEventsAreEnabled;

        /// <summary>
        /// Represents the info that indicates the Precision IO events are disabled.
        /// </summary>
        internal static readonly string INFO_PRIO_EVENTS_DISABLED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PrecisionIOEventsAreDisabled;

        /// <summary>
        /// Represents the precision IO event constraint validation error string.
        /// </summary>
        internal static readonly string PRIO_EVENT_VALIDATION_ERROR = Cognex.Designer.VisionPro.CommCard.Properties.Resources.PrecisionIOValidationError0;

        /// <summary>
        /// Represents the error that is shown when the specified event does not exist for this card.
        /// </summary>
        internal static readonly string ERROR_SPECIFIED_EVENT_DOES_NOT_EXIST = Cognex.Designer.VisionPro.CommCard.Properties.Resources.TheSpecifiedEventDoesNotExist;

        /// <summary>
        /// Represents the error that indicates the event to wait on has not been selected from the list(when it is not ready)
        /// </summary>
        internal static readonly string ERROR_NO_EVENT_SELECTED = Cognex.Designer.VisionPro.CommCard.Properties.Resources.NoEventSelected;

        /// <summary>
        /// Represents the specified event Id does not exsist in the underlying hardware.
        /// </summary>
        internal static readonly string ERROR_EVENT_DOES_NOT_EXIST_IN_THE_CARD = Cognex.Designer.VisionPro.CommCard.Properties.Resources.Event0DoesNotExistsInTheUnderlyingHardware;

            #endregion
    }
    #endregion
}
