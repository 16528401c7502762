namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// Interface for credentials.  This interface is passed to <see cref="ITelvarenConnectable.Connect"/> to ensure
  /// that the caller has permission to establish a connection.
  /// </summary>
  public interface ITelvarenCredentials
  {
    /// <summary>
    /// Read-only here, unlike the settable pair in ITelvarenConnectionParameters.
    /// </summary>
    string Username { get; }
    string Password { get; }
  }
}
