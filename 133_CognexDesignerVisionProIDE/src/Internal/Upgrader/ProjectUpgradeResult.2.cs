namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
  using System.Linq;

  using static Cognex.Designer.VisionPro.IDE.Internal.Upgrader.ActionResult;

  /// <summary>
  /// The result of applying an upgrade to a project.
  /// </summary>
  public class ProjectUpgradeResult
  {
    private ProjectUpgradeAction[] actions;

    private readonly string message;

    /// <summary>
    /// Gets or sets the actions taken.
    /// </summary>
    /// <value>
    /// The actions.
    /// </value>
    public ProjectUpgradeAction[] Actions
    {
      get
      {
        return this.actions;
      }
      set
      {
        this.actions = value;
      }
    }

    /// <summary>
    /// Gets a message that describes the actions taken.
    /// </summary>
    /// <value>
    /// The message.
    /// </value>
    public string Message
    {
      get
      {
        return this.message;
      }
    }

    /// <summary>
    /// Gets the overall result from the individual action results.
    /// </summary>
    /// <value>
    /// The overall result.
    /// </value>
    public ActionResult OverallResult
    {
      get
      {
        // A null or empty action list gives Unknown.
        if (this.Actions != null && this.Actions.Any())
        {
          // Severity wins regardless of order: any Failed gives Failed, else any Warning gives
          // Warning, else any Success gives Success. For example, Success, Warning and Success
          // together give Warning.
          if (this.Actions.Any(a => a.Result == Failed))
          {
            return Failed;
          }

          if (this.Actions.Any(a => a.Result == Warning))
          {
            return Warning;
          }

          if (this.Actions.Any(a => a.Result == Success))
          {
            return Success;
          }
        }
        // Also reached when every action is Unknown.
        return Unknown;
      }
    }
  }
}
