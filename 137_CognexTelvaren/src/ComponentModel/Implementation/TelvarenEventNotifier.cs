using System;
using System.Threading;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
  /// <summary>
  /// Captures the creating thread and its SynchronizationContext so that handlers can be run on
  /// that thread.
  /// </summary>
  public class TelvarenEventNotifier
  {
    public TelvarenEventNotifier()
    {
      _currentSyncContext = SynchronizationContext.Current;
      _threadId = Thread.CurrentThread.ManagedThreadId;
    }

    private readonly SynchronizationContext _currentSyncContext;
    private readonly int _threadId;

    public event EventHandler Notify;

    public void OnNotifyAsync(EventArgs e, bool wait)
    {
      try
      {
        // From any other thread the event is sent when wait is set, else posted to run later. If
        // the creating thread had no context, no handler is raised.
        if (_threadId != Thread.CurrentThread.ManagedThreadId)
        {
          SendOrPostCallback callback = o =>
          {
            if (Notify != null)
            {
              Notify(this, e);
            }
          };

          if (_currentSyncContext != null)
          {
            if (wait)
            {
              _currentSyncContext.Send(callback, this);
            }
            else
            {
              _currentSyncContext.Post(callback, this);
            }
          }
        }
        else
        {
          if (Notify != null)
          {
            Notify(this, e);
          }
        }
      }
      catch (Exception ex)
      {
        // Handler exceptions on the direct or sent path land here. A posted callback throws on the
        // context's thread instead.
        Diagnostics.TelvarenTrace.LogCriticalException("OnNotifyAsync", ex);
      }
    }

    public void OnNotify(EventArgs e, bool wait)
    {
      OnNotifyAsync(e, wait);
    }
  }
}
