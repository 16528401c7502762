/*
 * Connection states numbered from Disconnected at 0. Established is another name for Connected,
 * which is 2.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public enum TelvarenConnectionState
  {
    Disconnected = 0,
    Connecting,
    Connected,
    WaitingToReconnect,
    Disposed = -1,
    Retrying,
    Established = Connected,
    Pending = 4,
    Changing = 5
  }
}
