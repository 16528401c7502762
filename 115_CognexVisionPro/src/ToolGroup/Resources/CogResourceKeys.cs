/*
 * Holds resource key names as string constants, each with the same text as its own name.
 * CogToolGroup passes this type, together with the same key texts written as literals, to
 * CogLocalizer.GetString to fetch messages for upgrade errors and notices. The keys then select
 * localized text rather than being shown to the user themselves.
 */
namespace Cognex.VisionPro.ToolGroup.Resources;

public class CogResourceKeys
{
  public const string RkUpgrade11 = "RkUpgrade11";
  public const string RkUpgrade12 = "RkUpgrade12";
  public const string RkUpgrade13 = "RkUpgrade13";
  public const string RkUpgrade14 = "RkUpgrade14";
  public const string RkUpgrade15 = "RkUpgrade15";
  public const string RkUpgrade16 = "RkUpgrade16";
  public const string RkUpgrade17 = "RkUpgrade17";
  public const string RkGetCOMTerminalData11 = "RkGetCOMTerminalData11";
  public const string RkUpgradeToNetTerminals11 = "RkUpgradeToNetTerminals11";
  public const string RkterminalUpgradeFailure = "RkterminalUpgradeFailure";
  public const string RkGetCOMLinksToDestinationTool = "RkGetCOMLinksToDestinationTool";
  public const string RkmTools_InsertingItem = "RkmTools_InsertingItem";
  public const string RkmTools_ReplacingItem = "RkmTools_ReplacingItem";
  public const string RkGetView11 = "RkGetView11";
  public const string RkGetView12 = "RkGetView12";
  public const string RkTBNotSupportedMsg = "RkTBNotSupportedMsg";
  public const string RkScritptAdapterMemberAccessError = "RkScritptAdapterMemberAccessError";
}
