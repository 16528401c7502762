namespace Cognex.VisionPro.ToolGroup;

/// <summary>Base class for any script run by a 
/// <see cref="CogToolGroup">CogToolGroup</see>
///.</summary>
public class CogToolGroupBaseScript : ICogToolGroupScript
{
  /// <summary>
  /// The 
  /// <see cref="T:Cognex.VisionPro.ToolGroup.CogToolGroup" />
  /// that created this script.
  /// </summary>
  public CogToolGroup toolGroup;

  /// <summary>
  /// Returning true with no change to message or result lets the group run as usual; a derived
  /// script overrides this to run the tools itself.
  /// </summary>
  public virtual bool GroupRun(ref string message, ref CogToolResultConstants result) => true;

  public virtual void ModifyCurrentRunRecord(ICogRecord currentRecord)
  {
  }

  public virtual void ModifyLastRunRecord(ICogRecord lastRecord)
  {
  }

  /// <summary>
  /// Called with the group that owns the script; the reference is kept in toolGroup for use by
  /// overrides.
  /// </summary>
  public virtual void Initialize(CogToolGroup host) => this.toolGroup = host;
}
