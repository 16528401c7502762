/*
 * Enumerates connection protocol choices; the first seven take implicit values 0 to 6, while
 * Default is fixed at 100.
 */
namespace Cognex.InSight.Controls.Display.Internal {
   public enum DeviceConnectionProtocolType {
      EtherNetIP,
      Profinet,
      MCProtocolScanner,
      ModbusTCPServer,
      CcLink,
      DeviceNet,
      Powerlink,
      Default = 100
   }
}
