namespace Cognex.Designer.Core.Internal
{
  /// <summary>
  /// TriggeredObjectEventArgs.
  /// </summary>
  public class TriggeredObjectEventArgs : TriggeredEventArgs
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TriggeredObjectEventArgs"/> class.
    /// </summary>
    /// <param name="event">The payload.</param>
    public TriggeredObjectEventArgs(IAttachedObjectEvent @event)
      : base(@event)
    {
      // Reads AttachedObject once at construction, so Data keeps that value even if the event's
      // AttachedObject is later changed; a null event throws here.
      this.Data = @event.AttachedObject;
    }

    /// <summary>
    /// Gets the data.
    /// </summary>
    public object Data { get; }
  }
}
