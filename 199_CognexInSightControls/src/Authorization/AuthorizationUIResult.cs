namespace Cognex.InSight.Controls.Authorization
{
  /// <summary>
  /// Outcome of a log-on dialog: dismissed, logged on or logged off.
  /// </summary>
  public enum AuthorizationUIResult
  {
    Cancel,
    LogOn,
    LogOff,
    /// <summary>The sign-in was given up (value not in the sources: the next free one).</summary>
    Abort
  }
}
