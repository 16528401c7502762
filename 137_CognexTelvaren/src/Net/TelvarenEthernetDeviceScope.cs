/*
 * Classifies an Ethernet device's network reach. The default value 0 is LinkLocal, not Unknown.
 */
namespace Cognex.Telvaren.Net
{
  public enum TelvarenEthernetDeviceScope
  {
    LinkLocal,
    SubnetLocal,
    RemoteSubnet,
    Unknown
  }
}
