using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using Stopwatch = System.Diagnostics.Stopwatch;

#nullable disable
namespace Cognex.Designer.HMI.Internal.Runtime;

// "Abstract update manager" that uses a predictable update strategy to perform UI work.
//
// Method summary:
//
//  Enabled - Whether or not the UI manager that is currently registered to handle
//            pending updates is enabled.
//  QueueUpdate - Initiates a UI update to be performed by UIManager as soon as possible.
//  QueueUpdateForNextFrame - Reserved for updates on the next update cycle; currently does nothing.
//
internal abstract class UIManager
{
  private static readonly object SyncLock = new object();
  private static readonly ILogger Logger = LogManager.GetLogger("Cognex.Designer.UI.Updates");
  private static readonly Stopwatch FrameTimer = new Stopwatch();
  private static readonly Dictionary<int, UIUpdateTracker> WorkItems = new Dictionary<int, UIUpdateTracker>();
  private static readonly List<double> FrameRateHistory = new List<double>();
  private static DispatcherTimer _updateTimer;
  private static double _lastFrame;

  /// <summary>
  /// Whether or not the UI manager that is currently registered to handle pending
  /// updates is currently enabled or disabled.
  /// </summary>
  public static bool Enabled { get; set; }

  /// <summary>
  /// Initiates a UI update as soon as possible via a dispatcher call scheduled for the
  /// default update frequency.
  /// </summary>
  public static void QueueUpdate(UIUpdate update)
  {
    // The tracker is used outside the lock, so QueueOperation runs without SyncLock held.
    UIUpdateTracker updateTracker;
    lock (UIManager.SyncLock)
    {
      // The timer is created lazily on the first queued update and bound to the application
      // dispatcher; Application.Current must exist by then.
      if (UIManager._updateTimer == null)
      {
        UIManager._updateTimer = new DispatcherTimer(TimeSpan.FromMilliseconds(250.0), DispatcherPriority.Normal, new EventHandler(UIManager.OnTimerCallback), Application.Current.Dispatcher);
        UIManager._updateTimer.Start();
      }
      // One tracker per UpdateID: repeated updates with the same ID share a tracker instead of
      // adding entries.
      if (UIManager.WorkItems.ContainsKey(update.UpdateID))
      {
        updateTracker = UIManager.WorkItems[update.UpdateID];
      }
      else
      {
        updateTracker = new UIUpdateTracker();
        UIManager.WorkItems.Add(update.UpdateID, updateTracker);
      }
    }
    updateTracker.QueueOperation(update);
  }

  /// <summary>
  /// Reserved for initiating a UI update on the next update cycle.  NOTE: This method is not
  /// yet implemented and does nothing.
  /// </summary>
  public static void QueueUpdateForNextFrame(UIUpdate update)
  {
  }

  /// <summary>
  /// Forces any pending updates to be applied to the UI managed by this instance of the class.
  /// </summary>
  internal static void ProcessFrame()
  {
    try
    {
      double systemMilliseconds = SystemClock.GetSystemMilliseconds();
      UIManager._lastFrame = systemMilliseconds;
      UIUpdateTracker[] array;
      // Pending trackers are snapshotted under the lock so operations run without holding it and
      // new queueing is not blocked.
      lock (UIManager.SyncLock)
        array = UIManager.WorkItems.Values.Where<UIUpdateTracker>(u => u.OperationPending).ToArray<UIUpdateTracker>();
      foreach (UIUpdateTracker uiUpdateTracker in array)
      {
        string operationName = uiUpdateTracker.OperationName;
        try
        {
          // FrameTimer is shared and reset after each operation, so it times one operation at a
          // time; this relies on running only on the dispatcher thread.
          UIManager.FrameTimer.Start();
          uiUpdateTracker.ExecuteOperation();
          UIManager.FrameTimer.Stop();
        }
        catch (Exception ex)
        {
          UIManager.Logger.TraceException(ex.Message, ex);
        }
        finally
        {
          long elapsedMilliseconds = UIManager.FrameTimer.ElapsedMilliseconds;
          // Operations over 1 second are logged as a warning, over 30 seconds as fatal; a throwing
          // operation is still timed here.
          if (elapsedMilliseconds > 1000L)
          {
            StringBuilder stringBuilder = new StringBuilder(string.Format("The GUI Thread encountered an operation named of {0}, which took {1} milliseconds to run. This may cause an application stall, animation lag or result in you not being able to interact with UI against the HMI.{2}Stack Trace for Operation Execution:{3}", (object) operationName.Trim(), (object) elapsedMilliseconds, (object) Environment.NewLine, (object) Environment.NewLine));
            stringBuilder.Append(elapsedMilliseconds <= 30000L ? "This is caused by unexpected long running operations in the GUI Thread." : "<B>This is considered a severe stall as of this point:</B> It is suggested that you simply terminate your application and permit the JobSetup to Restart it.");
            stringBuilder.AppendLine("UI_STALL_NOTE");
            stringBuilder.Append("UI_STALL_ADVICE");
            // The component name given to the exception is the operation name without leading '$'
            // characters.
            Exception exception = (Exception) new ApplicationComponentException(stringBuilder.ToString(), (Exception) null, operationName.TrimStart('$'));
            if (elapsedMilliseconds > 30000L)
              UIManager.Logger.FatalException(stringBuilder.ToString(), exception);
            else
              UIManager.Logger.WarnException(stringBuilder.ToString(), exception);
          }
          UIManager.FrameTimer.Reset();
        }
      }
      // Duration of the whole frame, including logging, feeds the interval adjustment.
      double milliseconds = SystemClock.GetSystemMilliseconds() - systemMilliseconds;
      if (array.Any<UIUpdateTracker>())
        UIManager.Logger.Trace(string.Format("[UIManager] Work operations: {0} complete, took {1}ms to run. Timer is set to interval of {2}ms.", (object) array.Length, (object) milliseconds, (object) UIManager._updateTimer.Interval.TotalMilliseconds));
      UIManager.AdjustUpdateFrequency(milliseconds);
    }
    catch (Exception)
    {
    }
  }

  /// <summary>
  /// Callback for Windows Dispatcher Timer for queued update status.
  /// </summary>
  private static void OnTimerCallback(object sender, EventArgs e)
  {
    // The timer is stopped while a frame runs so ticks cannot pile up behind a slow frame; the
    // next interval counts from after processing.
    UIManager._updateTimer.Stop();
    if (UIManager.Enabled)
      UIManager.ProcessFrame();
    UIManager._updateTimer.Start();
  }

  /// <summary>
  /// Analyzes the timer callback change and adjusts the rate at which updating of the queue
  /// occurs based on the availability or length of pending updates to be processed.
  /// </summary>
  private static void AdjustUpdateFrequency(double currentFrame)
  {
    // Keeps a moving average over the last 10 frame durations.
    UIManager.FrameRateHistory.Add(currentFrame);
    while (UIManager.FrameRateHistory.Count > 10)
      UIManager.FrameRateHistory.RemoveAt(0);
    double num = UIManager.FrameRateHistory.Average();
    // Interval grows with frame cost. Examples: average 20 ms gives 50 ms, 100 ms gives 150 ms,
    // 2000 ms gives 2500 ms, 6000 ms gives 7000 ms.
    if (num > 5000.0)
      UIManager._updateTimer.Interval = TimeSpan.FromMilliseconds(num + 1000.0);
    else if (num > 1000.0)
      UIManager._updateTimer.Interval = TimeSpan.FromMilliseconds(num + 500.0);
    else if (num > 50.0)
      UIManager._updateTimer.Interval = TimeSpan.FromMilliseconds(num * 1.5);
    else
      UIManager._updateTimer.Interval = TimeSpan.FromMilliseconds(50.0);
  }
}
