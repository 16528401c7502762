#region Using directives
using System.Runtime.InteropServices;
#endregion Using directives

namespace Cognex.Explorer.InSight.JobView
{
  /// <summary>
  /// The mode the filmstrip operates in.
  /// </summary>
  [ComVisible(false)]
  public enum SolmetorFilmstripMode
  {
    /// <summary>
    /// No filmstrip.
    /// </summary>
    None = 0,

    /// <summary>
    /// Playback of recorded results.
    /// </summary>
    Playback = 1,

    /// <summary>
    /// Results queue.
    /// </summary>
    ResultsQueue = 2,
  }

  /// <summary>
  /// The state of the filmstrip.
  /// </summary>
  public enum SolmetorFilmstripState
  {
    /// <summary>
    /// Connected.
    /// </summary>
    Connected = 0,

    /// <summary>
    /// Not connected.
    /// </summary>
    NotConnected = 1,

    /// <summary>
    /// Loading.
    /// </summary>
    Loading = 2,

    /// <summary>
    /// Stopped on a reject.
    /// </summary>
    StoppedOnReject = 3,

    /// <summary>
    /// Frozen.
    /// </summary>
    Frozen = 4,
  }

  /// <summary>
  /// The action the display takes upon a results queue event.
  /// </summary>
  public enum SolmetorResultsQueueDisplayAction
  {
    /// <summary>
    /// Freeze the display.
    /// </summary>
    Freeze = 0,

    /// <summary>
    /// Pause the display.
    /// </summary>
    Pause = 1,

    /// <summary>
    /// Take no action.
    /// </summary>
    Nothing = 2,
  }
}
