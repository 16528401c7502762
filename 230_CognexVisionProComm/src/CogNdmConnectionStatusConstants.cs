/*
 * Lists connection status codes; only ConnectReject and ConnectionFaulted are negative, and all
 * the others are positive.
 */
namespace Cognex.VisionPro.Comm {
  public enum CogNdmConnectionStatusConstants {
    ConnectionIdle = 4929,
    Connecting = 4930,
    Connected = 4931,
    ConnectReject = -2147478716,
    ConnectionFaulted = -2147478715,
    PollRateTooLow = 4934,
    NormalOperationRestored = 4935,
  }
}
