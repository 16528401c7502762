/*
 * Defines the numeric codes for protocol faults as an enum nested in ProtocolErrorCodeString, so
 * callers refer to it as ProtocolErrorCodeString.ProtocolErrorCode. Besides the single low value,
 * the codes fall into three hexadecimal groups: 0x00B71Bxx for general connection and protocol
 * faults, 0x00B790xx for the CIO-Micro and CC-Link faults, and 0x00B7B7xx for MC scanner device
 * faults.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Protocols
{
    /// <summary>
    /// Translates Protocol enumeration values into text strings.
    /// </summary>
    /// <remarks>For customer use.</remarks>
    public class ProtocolErrorCodeString
    {
        /// <summary>
        /// An int base lets a raw code be cast to this enum, and back to int, without changing its
        /// value.
        /// </summary>
        public enum ProtocolErrorCode : int
        { 
            /// <summary>
            /// The only value outside the grouped ranges, and the only one without a trailing
            /// reference comment.
            /// </summary>
            IncompatibleInputArgument                               = 0x00000005,
            /// <summary>
            /// The general connection and protocol codes run consecutively from 0x00B71B02 to
            /// 0x00B71B08.
            /// </summary>
            ConnectionTimeout                                       = 0x00B71B02, // SOLMETOR_ERR_CONNECTION_TIMEOUT                                    12000002
            ProtocolNotStarted                                      = 0x00B71B03, // SOLMETOR_ERR_PROTOCOL_NOT_STARTED                                  12000003
            UnknownProtocolFault                                    = 0x00B71B04, // SOLMETOR_ERR_PROTOCOL_UNKNOWN_ERROR                                12000004
            InvalidUserDataBuffer                                   = 0x00B71B05, // SOLMETOR_ERR_PROTOCOL_INVALID_USER_DATA_BUFFER                     12000005
            ProtocolConnectionIdle                                  = 0x00B71B06, // SOLMETOR_ERR_PROTOCOL_CONNECTION_IDLE                              12000006
            ProtocolConnectionDropped                               = 0x00B71B07, // SOLMETOR_ERR_PROTOCOL_CONNECTION_DROPPED                           12000007
            ProtocolConnectionAttemptFailed                         = 0x00B71B08, // SOLMETOR_ERR_PROTOCOL_CONNECTION_ATTEMPT_FAILED                    12000008
            /// <summary>
            /// The three CIO-Micro and CC-Link codes are consecutive, 0x00B79031 to 0x00B79033.
            /// </summary>
            CIOMicroNotConnected                                    = 0x00B79031, // SOLMETOR_ERR_EIP_CIOMICRO_NOT_CONNECTED                            12030001
            CCLinkNotConfigured                                     = 0x00B79032, // SOLMETOR_ERR_EIP_CCLINK_NOT_CONFIGURED                             12030002
            CCLinkDown                                              = 0x00B79033, // SOLMETOR_ERR_EIP_CCLINK_DOWN                                       12030003
            /// <summary>
            /// The MC scanner codes run consecutively from 0x00B7B747 to 0x00B7B74D, so a new code
            /// in this group would take the next free hexadecimal value.
            /// </summary>
            MCScannerStatusSendingError                             = 0x00B7B747, // SOLMETOR_ERR_MCSCANNER_STATUS_DEVICE_SENDING_ERROR                 12040007
            MCScannerControlReadingError                            = 0x00B7B748, // SOLMETOR_ERR_MCSCANNER_CONTROL_DEVICE_READING_ERROR                12040008
            MCScannerOutputSendingError                             = 0x00B7B749, // SOLMETOR_ERR_MCSCANNER_OUTPUT_DEVICE_SENDING_ERROR                 12040009
            MCScannerInputReadingError                              = 0x00B7B74A, // SOLMETOR_ERR_MCSCANNER_INPUT_DEVICE_READING_ERROR                 12040010
            MCScannerCommandReadingError                            = 0x00B7B74B, // SOLMETOR_ERR_MCSCANNER_COMMAND_DEVICE_READING_ERROR                12040011
            MCScannerCommandResultSendingError                      = 0x00B7B74C, // SOLMETOR_ERR_MCSCANNER_COMMAND_RESULT_DEVICE_SENDING_ERROR         12040012
            MCScannerPollRateTooLow                                 = 0x00B7B74D, // SOLMETOR_ERR_MCSCANNER_POLL_RATE_TOO_LOW                           12040013
        };

    };
}
