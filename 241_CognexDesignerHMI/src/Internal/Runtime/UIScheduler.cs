using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace Cognex.Designer.HMI.Internal.Runtime
{
  internal abstract class UIScheduler
  {
    #region Private Fields

    private static readonly Random NumberGenerator = new Random();
    private static readonly Dictionary<int, DispatcherOperation> PendingUpdateTable = new Dictionary<int, DispatcherOperation>();

    #endregion

    #region Public Methods

    /// <summary>
    /// Generate a new ID identifying a stream of UI updates.
    /// </summary>
    /// <returns>ID corresponding to a new stream of UI updates</returns>
    public static int GenerateUpdaterID()
    {
      int result;
      // Random is not thread-safe, so calls are serialized by locking the generator itself.
      lock (NumberGenerator)
      {
        // IDs are random non-negative ints. Two streams that draw the same value share one tracker
        // in UIManager.
        result = NumberGenerator.Next();
      }
      return result;
    }

    /// <summary>
    /// Schedule a function to be called on the UI thread
    /// </summary>
    /// <param name="id">Identifies the stream of events holding the specified priority of evaluation</param>
    /// <param name="name">Qualifies a reason for holding the priority of evaluation</param>
    /// <param name="invokeDelegate">Function to be invoked by the dispatcher</param>
    /// <param name="priority">WPF dispatcher priority</param>
    /// <param name="args">Parameter list for dispatched call</param>
    internal static void BeginInvoke(int id, string name, Delegate invokeDelegate, DispatcherPriority priority, params object[] args)
    {
      // The call is queued for UIManager's timer instead of being dispatched at once. Updates with
      // the same id share one tracker.
      UIUpdate update = new UIUpdate(invokeDelegate, args);
      update.UpdateID = id;
      update.UpdateName = name;
      UIManager.QueueUpdate(update);
    }
  #endregion
  }
}
