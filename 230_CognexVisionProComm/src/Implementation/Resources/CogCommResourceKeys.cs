namespace Cognex.VisionPro.Comm.Implementation.Resources
{
  /// <summary>
  /// Names of the comm library's string resources (no part held the class; the Ethernet port settings look
  /// their messages up through it). Each constant's value equals its own name, as in the other libraries'
  /// resource key classes.
  /// </summary>
  public class CogCommResourceKeys
  {
    public const string RkEthernetPortSettingsHostNameInvalid = "RkEthernetPortSettingsHostNameInvalid";
    public const string RkEthernetPortSettingsHostNameTooLong = "RkEthernetPortSettingsHostNameTooLong";
    public const string RkEthernetPortSettingsDomainNameInvalid = "RkEthernetPortSettingsDomainNameInvalid";
    public const string RkEthernetPortSettingsDomainNameTooLong = "RkEthernetPortSettingsDomainNameTooLong";
  }
}
