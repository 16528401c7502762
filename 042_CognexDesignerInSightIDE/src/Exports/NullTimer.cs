/*
 * Implements ITimer as a timer that never fires: Start and Stop do nothing, the private tick
 * delegate is never invoked, and IsRunning stays false. Interval is only stored and read back, and
 * Tick subscribers are kept with a lock-free update.
 */
using System;
using System.Threading;
using Cognex.Designer.Core.Internal.Process;
using System.Collections.Generic;
using System.Composition;
namespace Cognex.Designer.InSight.IDE.Exports
{
  internal class NullTimer : ITimer
  {
    private EventHandler<EventArgs> tick;
    private int interval;
    /// <summary>
    /// Readonly and never assigned, so it keeps its default of false.
    /// </summary>
    private readonly bool isRunning;

    public event EventHandler<EventArgs> Tick
    {
      add
      {
        EventHandler<EventArgs> eventHandler = this.tick;
        EventHandler<EventArgs> comparand;
        do
        {
          comparand = eventHandler;
          EventHandler<EventArgs> obj = (EventHandler<EventArgs>) Delegate.Combine((Delegate) comparand, (Delegate) value);
          // The swap succeeds only if tick still equals the copy that was read; if another thread
          // changed it, the loop retries with the new value, so concurrent adds or removes are not
          // lost.
          eventHandler = Interlocked.CompareExchange(ref this.tick, obj, comparand);
        }
        while ((object) eventHandler != (object) comparand);
      }
      remove
      {
        EventHandler<EventArgs> eventHandler = this.tick;
        EventHandler<EventArgs> comparand;
        do
        {
          comparand = eventHandler;
          EventHandler<EventArgs> obj = (EventHandler<EventArgs>) Delegate.Remove((Delegate) comparand, (Delegate) value);
          eventHandler = Interlocked.CompareExchange(ref this.tick, obj, comparand);
        }
        while ((object) eventHandler != (object) comparand);
      }
    }

    public int Interval
    {
      get => this.interval;
      set => this.interval = value;
    }

    public bool IsRunning => this.isRunning;

    public void Start()
    {
    }

    public void Stop()
    {
    }
  }
}
