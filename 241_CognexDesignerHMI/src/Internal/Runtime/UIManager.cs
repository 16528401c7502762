/*
 * Runs queued UI updates on the WPF dispatcher thread in timed frames. QueueUpdate files each
 * update under a tracker keyed by its update ID and lazily starts a shared DispatcherTimer. Each
 * tick runs ProcessFrame, which executes every tracker with a pending operation, logs slow ones,
 * then retunes the timer interval from recent frame durations. The tracker table is shared between
 * callers and the timer tick, and is read or changed only under mLock.
 */
using Cognex.Designer.Core.Internal.Process;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Threading;

namespace Cognex.Designer.HMI.Internal.Runtime
{
  /// <summary>
  /// Used to execute runtime update requests posted by HMI objects
  /// </summary>
  internal abstract class UIManager
  {
    #region Private Fields
    
    // UI update
    private static readonly object mLock = new object();
    private static readonly ILogger log = LogManager.GetLogger("Cognex.Designer.HMI.UIManager"); //$NON-NLS-1$
    private static readonly Stopwatch oopStopWatch = new Stopwatch();
    /// <summary>
    /// One tracker per update ID, so later updates with the same ID reuse that tracker instead of
    /// adding entries.
    /// </summary>
    private static readonly Dictionary<int, UIUpdateTracker> mRegisteredTrackers = new Dictionary<int, UIUpdateTracker>();
    /// <summary>
    /// Rolling window of the most recent frame durations, used to choose the timer interval.
    /// </summary>
    private static readonly List<double> frameTimesMilliseconds = new List<double>();
    private static DispatcherTimer uiDispatcher = null;
    private static double lastFrameTimeMs = 0.0;
    private static bool enabled = false;
    #endregion

    #region Properties

    /// <summary>
    /// When false, timer ticks still fire but skip ProcessFrame, so queued operations wait until it
    /// is set again.
    /// </summary>
    public static bool Enabled
    {
      get { return enabled; }
      set { enabled = value; }
    }

    #endregion

    #region Private Methods

    public static void QueueUpdate(UIUpdate update)
    {
      UIUpdateTracker updateTracker;
      lock (mLock)
      {
        if (uiDispatcher == null)
        {
          // Created on the first queued update and bound to the current application's dispatcher;
          // the first tick comes after 250 ms, and CalculateTimerResolution sets the interval
          // after that.
          uiDispatcher = new DispatcherTimer(TimeSpan.FromMilliseconds(250), DispatcherPriority.Normal, UIUpdateHandler, System.Windows.Application.Current.Dispatcher);
          uiDispatcher.Start();
        }
        if (!mRegisteredTrackers.ContainsKey(update.UpdateID))
        {
          updateTracker = new UIUpdateTracker();
          mRegisteredTrackers.Add(update.UpdateID, updateTracker);
        }
        else
          updateTracker = mRegisteredTrackers[update.UpdateID];
      }
      // Called after mLock is released, so handing the update to its tracker does not hold up
      // other callers using the table.
      updateTracker.QueueOperation(update);
    }

    public static void QueueUpdateForNextFrame(UIUpdate update)
    {
    }

    /// <summary>
    /// Call the UIUpdate objects queued for the current operator
    /// interface time slice.
    /// </summary>
    private static void UIUpdateHandler(object sender, EventArgs e)
    {
      // Stopping the timer while the frame runs means the next interval is counted from the end of
      // the frame rather than from its start.
      uiDispatcher.Stop();
      if (Enabled)
        ProcessFrame();
      uiDispatcher.Start();
    }

    /// <summary>
    /// Exceptions thrown outside a single operation, such as from logging or the interval update,
    /// are swallowed, so a failing frame never reaches the dispatcher.
    /// </summary>
    internal static void ProcessFrame()
    {
      try
      {
        double frameTime = SystemClock.GetSystemMilliseconds();
        lastFrameTimeMs = frameTime;
        UIUpdateTracker[] uiOperations;
        //Operation pending check
        lock (mLock)
        {
          // Snapshot is taken under the lock so operations run without holding it, and queuing
          // from other threads is not blocked.
          uiOperations = mRegisteredTrackers.Values.Where(u => u.OperationPending).ToArray();
        }

        for (int i = 0; i < uiOperations.Length; i++)
        {
          var u = uiOperations[i];
          string operationName = u.OperationName;
          try
          {
            // The stopwatch is shared and reset in finally, so each elapsed value covers one
            // operation; one that throws stays running until Reset.
            oopStopWatch.Start();
            u.ExecuteOperation();
            oopStopWatch.Stop();
          }
          catch (Exception ex)
          {
            log.TraceException(ex.Message, ex);
          }
          finally
          {
            var elapsedMilliseconds = oopStopWatch.ElapsedMilliseconds;
            // Over one second logs a warning; over 30 seconds logs a fatal entry. Both carry an
            // exception named after the operation with leading '$' removed.
            if (elapsedMilliseconds > 1000)
            {
              StringBuilder traceMessage = new StringBuilder(String.Format(@"UI Update ''{0}'' took {1} milliseconds.{2}{2}", operationName.Trim(), elapsedMilliseconds, Environment.NewLine, Environment.NewLine));
              traceMessage.Append(elapsedMilliseconds > 30000 ? "An abnormally long UI update will cause the Designer interface to be unresponsive and the UI update will be cancelled." : "If you encounter excessive delays, check the tracefile for more details.");
              traceMessage.AppendLine("There may be an issue with a control, if the excessive delays are regular please contact Cognex support.");
              traceMessage.Append(string.Empty);
              var exception = new Core.Internal.ApplicationComponentException(traceMessage.ToString(), null, operationName.TrimStart('$'));
              if (elapsedMilliseconds > 30000)
              {
                log.FatalException(traceMessage.ToString(), exception);
              }
              else
              {
                log.WarnException(traceMessage.ToString(), exception);
              }
            }
            oopStopWatch.Reset();
          }
        }

        double processTime = SystemClock.GetSystemMilliseconds() - frameTime;
        if (uiOperations.Any())
          log.Trace(String.Format(@"Performing UI update on {0} objects. Last frame: {1:0.0}ms, updating every {2:0}ms.", uiOperations.Length, processTime, uiDispatcher.Interval.TotalMilliseconds));

        // The duration passed here covers all executed operations plus their logging.
        CalculateTimerResolution(processTime);
      }
      catch (Exception) { }
    }

    #endregion

    #region Diagnostics

    /// <summary>
    /// Example: recent frames averaging 200 ms give a 300 ms interval, 2000 ms gives 2500 ms, and
    /// any average up to 50 ms gives 50 ms.
    /// </summary>
    private static void CalculateTimerResolution(double processTime)
    {
      frameTimesMilliseconds.Add(processTime);

      // Removes the oldest entries first, keeping only the ten most recent frame times.
      while (frameTimesMilliseconds.Count > 10)
        frameTimesMilliseconds.RemoveAt(0);

      double avgFrameTime = frameTimesMilliseconds.Average();

      //update dispatcher interval based on the average frame time
      if (avgFrameTime > 5000)
        uiDispatcher.Interval = TimeSpan.FromMilliseconds(avgFrameTime + 1000);
      else if (avgFrameTime > 1000)
        uiDispatcher.Interval = TimeSpan.FromMilliseconds(avgFrameTime + 500);
      else if (avgFrameTime > 50)
        uiDispatcher.Interval = TimeSpan.FromMilliseconds(avgFrameTime * 1.5);
      else
        uiDispatcher.Interval = TimeSpan.FromMilliseconds(50);
    }
    #endregion
  }
}
