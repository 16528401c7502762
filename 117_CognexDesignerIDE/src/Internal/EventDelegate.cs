/*
 * Bridges a plain EventHandler to the typed CauseFired event. FireCauseEvent hands out a handler;
 * when any source raises it, CauseFired is raised with an EventDelegateEventArgs carrying
 * CallbackValueProvider and the original sender and arguments. CallbackValueProvider is read when
 * the event fires, not when the handler is obtained. DevEnvDispatcher adapts a WPF Dispatcher to
 * IDispatcher: it queues asynchronous calls at Normal priority and runs synchronous ones through
 * Dispatcher.Invoke.
 */
namespace Cognex.Designer.IDE.Internal
{
  using System;
  using System.Windows.Threading;
  using Cognex.Designer.Core.Internal.Process;

  /// <summary>
  /// Предоставляет обработчик <see cref="FireCauseEvent"/>, вызов которого поднимает событие <see cref="CauseFired"/> для всех подписчиков.
  /// </summary>
  public class EventDelegate
  {
    private Delegate valueProvider;

    public event System.EventHandler<EventDelegateEventArgs> CauseFired;

    public Delegate CallbackValueProvider
    {
      get
      {
        return this.valueProvider;
      }
      set
      {
        this.valueProvider = value;
      }
    }

    public EventHandler FireCauseEvent
    {
      get
      {
        // Each get builds a new delegate, but all of them target this instance and the same
        // method. Delegate equality compares target and method, so unsubscribing with a fresh copy
        // still removes the earlier one.
        return new EventHandler(this.OnFireCauseEvent);
      }
    }

    public EventDelegate()
    {
    }

    private void OnFireCauseEvent(object sender, EventArgs e)
    {
      // Copying the event to a local before the null check stops a concurrent unsubscribe from
      // nulling it between the check and the call.
      System.EventHandler<EventDelegateEventArgs> handler = this.CauseFired;
      if (handler == null)
        return;
      // Subscribers see this instance as the sender; the original sender survives only as
      // OriginalSource.
      handler(this, new EventDelegateEventArgs(this.CallbackValueProvider, e, sender));
    }
  }
  public class EventDelegateEventArgs : EventArgs
  {
    public EventDelegateEventArgs(
      Delegate enableProvider,
      EventArgs original,
      object originalSource)
    {
      EnableProvider = enableProvider;
      OriginalSource = originalSource;
      OriginalEventArgs = original;
    }

    public Delegate EnableProvider { get; private set; }

    public EventArgs OriginalEventArgs { get; private set; }

    public object OriginalSource { get; private set; }
  }
}
namespace Cognex.Designer.IDE.Internal
{
  using System;
  using System.Windows.Threading;
  using Cognex.Designer.Core.Internal.Process;
  using JetBrains.Annotations;

  internal class DevEnvDispatcher : IDispatcher
  {
    private readonly Dispatcher _dispatcher;

    public DevEnvDispatcher([NotNull] Dispatcher dispatcher)
    {
      _dispatcher = dispatcher;
    }

    public void BeginInvoke(Delegate method, params object[] args)
    {
      _dispatcher.BeginInvoke(method, DispatcherPriority.Normal, args);
    }

    public object Invoke(Delegate method, params object[] args)
    {
      return _dispatcher.Invoke(method, args);
    }
  }
}
