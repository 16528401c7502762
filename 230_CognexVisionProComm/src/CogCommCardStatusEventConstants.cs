/*
 * Lists four consecutive card status event codes, all of them negative integers.
 */
namespace Cognex.VisionPro.Comm {
  public enum CogCommCardStatusEventConstants {
    HostNotificationDropped = -2147475423,
    OutOfPulsedEvents = -2147475422,
    OutOfDelayedEvents = -2147475421,
    ItemScheduledLate = -2147475420,
  }
}
