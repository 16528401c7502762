using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
  /// <summary>
  /// UndoEvent arguments
  /// </summary>
  [GuidAttribute("82648753-BB8A-4490-A8A9-488207BA0922")]
  public class UndoEventArgs
  {
    #region Member Declarations
    /// <summary>
    /// The event type is set only through the constructor.
    /// </summary>
    private readonly UndoEventType mEventType;
    #endregion
    #region Public Methods
    public UndoEventArgs(UndoEventType type)
    {
      this.mEventType = type;
    }
    #endregion
    
    #region Public Properties
    /// <summary>
    /// Gets the type of the Undo event.
    /// </summary>
    public UndoEventType EventType
    {
      get { return mEventType; }
    }
    #endregion
  }
}
