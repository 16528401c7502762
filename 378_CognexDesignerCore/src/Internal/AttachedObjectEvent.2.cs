namespace Cognex.Designer.Core.Internal
{
  /// <summary>
  /// Implements the event interface with an attached payload.
  /// </summary>
  public class AttachedObjectEvent : GeneralEvent, IAttachedObjectEvent
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AttachedObjectEvent"/> class.
    /// </summary>
    /// <param name="eventName">The event name.</param>
    public AttachedObjectEvent(string eventName)
      : base(eventName)
    {
    }

    /// <inheritdoc />
    public object AttachedObject { get; set; }
  }
}
