/*
 * Signature for handlers receiving TelvarenPacketReceivedEventArgs along with the raising object.
 */
namespace Cognex.Telvaren.Net.Implementation
{
  public delegate void TelvarenPacketReceivedEventHandler(object sender, TelvarenPacketReceivedEventArgs e);
}
