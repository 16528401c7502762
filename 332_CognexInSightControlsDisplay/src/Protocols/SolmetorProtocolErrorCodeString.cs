using Cognex.InSight.Controls.Display.Resources;


namespace Cognex.InSight.Controls.Display.Protocols
{
   public class SolmetorProtocolErrorCodeString
   {
      /// <summary>
      /// Fault codes that protocol status can report. Most share a high word, with the low part
      /// telling the protocol family apart, for example B71B for generic connection faults and B7B7
      /// for MC scanner transfer faults.
      /// </summary>
      public enum SolmetorProtocolErrorCode
      {
         /// <summary>
         /// This is the only code outside the shared high word.
         /// </summary>
         IncompatibleInputArgument = 0x00000005,            // E.g. Miswired Parallel protocol cable (>32bits)
         InvalidUserDataBuffer = 0x00B71B05,                // Only applies to InSight protocol
         ConnectionTimeout = 0x00B71B02,                    // Connection terminated due to inactivity
         ProtocolNotStarted = 0x00B71B03,                   // Protocol was not started properly
         UnknownProtocolFault = 0x00B71B04,                 // Generic error
         ProtocolConnectionIdle = 0x00B71B06,               // Protocol Connection is Idle
         ProtocolConnectionDropped = 0x00B71B07,            // Protocol connection was dropped.
         ProtocolConnectionAttemptFailed = 0x00B71B08,      // Protocol connection attempt failed.
         CIOMicroNotConnected = 0x00B79031,                 // CC-Link Fieldbus interface not connected.
         CCLinkNotConfigured = 0x00B79032,                  // CC-Link Partner device reports that the In-Sight ExplorerTM 3.11-4.4 CC-Link interface is not configured.
         CCLinkDown = 0x00B79033,                           // CC-Link Fieldbus is not in online state.
         MCScannerStatusSendingError = 0x00B7B747,          // Error in Status data output to PLC
         MCScannerControlReadingError = 0x00B7B748,         // Error in Control data input from PLC
         MCScannerOutputSendingError = 0x00B7B749,          // Error in Output data output to PLC
         MCScannerInputReadingError = 0x00B7B74A,           // Error in Input data input from PLC
         MCScannerCommandReadingError = 0x00B7B74B,         // Error in Command data input from PLC
         MCScannerCommandResultSendingError = 0x00B7B74C,   // Error in Command result data output to PLC
         /// <summary>
         /// This is a warning that communication is too slow, not a failed transfer.
         /// </summary>
         MCScannerPollRateTooLow = 0x00B7B74D,              // PLC might be missing messages due to slow communication rate
      }
   }
}
