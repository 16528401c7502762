namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
  /// <summary>
  /// An upgrade action taken by an upgrader.
  /// </summary>
  public class ProjectUpgradeAction
  {
    private string category;

    private string details;

    private string message;

    private ActionResult result;

    /// <summary>
    /// Readonly with no initializer or setter, so State is always null.
    /// </summary>
    private readonly object state;

    /// <summary>
    /// Holds a free-form category name; it is not used by OverallResult.
    /// </summary>
    public string Category
    {
      get { return this.category; }
      set { this.category = value; }
    }

    /// <summary>
    /// Gets or sets a detailed description of the action.
    /// </summary>
    /// <value>
    /// The details.
    /// </value>
    public string Details
    {
      get
      {
        return this.details;
      }
      set
      {
        this.details = value;
      }
    }

    /// <summary>
    /// Gets or sets a message that describes the action taken.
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
      set 
      {
        this.message = value; 
      }
    }

    /// <summary>
    /// Gets or sets the result of the upgrade.
    /// </summary>
    /// <value>
    /// The result.
    /// </value>
    public ActionResult Result
    {
      get
      {
        return this.result;
      }
      set 
      {
        this.result = value;
      }
    }
    
    /// <summary>
    /// Gets the state of the project after the action is applied.
    /// </summary>
    /// <value>
    /// The state.
    /// </value>
    public object State { get { return this.state; } }
  }
}
