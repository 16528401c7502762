using System.Collections;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// Implemented by components that queue delegates while their subject is in use.
  /// </summary>
  public interface ICogMultithreadedComponent
  {
    /// <summary>
    /// Gets or sets the queue of pending delegates.
    /// </summary>
    Queue DelegateQueue {get; set;}

    /// <summary>
    /// Gets or sets the queue of pending loop-safe delegates.
    /// </summary>
    Queue LoopSafeDelegateQueue {get; set;}

    /// <summary>
    /// Gets or sets the in-use flag guarding the subject.
    /// </summary>
    Cognex.VisionPro.CogInUseFlag SafeFlag {get; set;}

    /// <summary>
    /// Gets or sets whether the subject is in use.
    /// </summary>
    bool SubjectInUse {get; set;}

    /// <summary>
    /// Gets or sets whether delegates are queued.
    /// </summary>
    bool EnableDelegateQueuing {get; set;}
  }
}
