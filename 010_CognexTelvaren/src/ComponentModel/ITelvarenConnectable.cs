using System;

namespace Cognex.Telvaren.ComponentModel
{
  public delegate void TelvarenConnectedSystemStateChangedEventHandler(object sender, TelvarenConnectedSystemStateChangedEventArgs args);

  public interface ITelvarenConnectable
  {
    bool Connected { get; }

    /// <summary>
    /// Begin a connection to the Connectable object.
    /// </summary>
    /// <param name="credentials">The credentials the connectable object should use when connecting.</param>
    /// <returns>An asynchronous method that can be used to monitor the progress of connecting</returns>
    ITelvarenAsyncMethod Connect(ITelvarenCredentials credentials);

    /// <summary>
    /// Connecting runs through the returned async method, so Connected can still be false when
    /// Connect returns; this event marks the change.
    /// </summary>
    event EventHandler ConnectedChanged;
  }
}
