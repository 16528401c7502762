using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;

#nullable disable
namespace Cognex.Designer.HMI.Internal.Runtime;

/// <summary>
/// Provides an easier way to callback to the gui thread AND ALLOWS A ONLY ONE UPDATE FOR EACH UNIQUE NAME IN THE UPDATE QUEUE.
/// Example: This allows one update to occur even if there are hundreds or thousands updates queued.
/// </summary>
internal abstract class UIScheduler
{
  private static readonly Random NumberGenerator = new Random();
  private static readonly Dictionary<int, DispatcherOperation> PendingUpdateTable = new Dictionary<int, DispatcherOperation>();

  /// <summary>Generate a new random ID for a new updater instance.</summary>
  public static int GenerateUpdaterID()
  {
    // Random is not thread-safe, so calls are serialized on the instance itself.
    lock (UIScheduler.NumberGenerator)
      return UIScheduler.NumberGenerator.Next();
  }

  /// <summary>Queues an update with the UI manager.</summary>
  internal static void BeginInvoke(
    int id,
    string name,
    Delegate invokeDelegate,
    DispatcherPriority priority,
    params object[] args)
  {
    // The id groups updates into one tracker in UIManager; the priority argument is not forwarded.
    UIUpdate update = new UIUpdate(invokeDelegate, args)
    {
      UpdateID = id,
      UpdateName = name
    };
    UIManager.QueueUpdate(update);
  }
}
