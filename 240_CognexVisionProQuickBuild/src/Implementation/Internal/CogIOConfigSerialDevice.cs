namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
  /// <summary>
  /// The I/O explorer's page of a serial device. No part holds it, and the I/O layer has no serial device model
  /// (the serial devices page only lists ports), so the page shows its help text: the explorer's job manager and
  /// subject are kept by the base page.
  /// </summary>
  public class CogIOConfigSerialDevice : CogIOBaseControl
  {
    public CogIOConfigSerialDevice()
    {
      ChangeHelpTextMessage = CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkCogIOShowTCPIPCreateDevice");
    }
  }
}
