namespace Cognex.Telvaren.Diagnostics
{
  /// <summary>
  /// Ordered from widest to narrowest audience. Each member's value is its position, so inserting
  /// one shifts all that follow.
  /// </summary>
  public enum TelvarenTraceVisibility
  {
    /// <summary>
    /// An end user tracing channel.
    /// </summary>
    Public,

    /// <summary>
    /// For advanced PC users, though the average camera user might see some in the diagnostic viewer.
    /// Intensive data channels, off by default.
    /// </summary>
    Advanced,

    /// <summary>
    /// For super humans - people who understands the CVP system intimately.  They'll see it only in
    /// the internal viewer, and it could be confusing without detailed knowledge.
    /// </summary>
    Internal,

    /// <summary>
    /// Special very fine tracing - like the Telvaren.ChannelHidden channel.  In the internal viewer it is
    /// filtered by default.
    /// </summary>
    Hidden
  }
}
