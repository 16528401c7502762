/*
 * Keeps the current system events as an array that is replaced, never edited, on each add, remove
 * or clear. Subscribers are notified through the SynchronizationContext given at construction.
 * Readers of CurrentEvents therefore hold a snapshot that later changes do not alter.
 */
using Cognex.Telvaren.ComponentModel;
using System;
using System.Threading;
using System.Collections.Generic;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
  public class TelvarenSystemEventNotificationService : ITelvarenSystemEventNotificationService
  {
    private readonly SynchronizationContext _operation;

    public TelvarenSystemEventNotificationService(SynchronizationContext context)
    {
      _operation = context;
      // An empty handler keeps _eventListChanged non-null, so the posted callback can invoke it
      // without a check even after every subscriber has left.
      _eventListChanged += delegate { };
    }

    #region ITelvarenSystemEventNotificationService Members

    ITelvarenSystemEvent[] ITelvarenSystemEventNotificationService.CurrentEvents
    {
      get { return _events; }
    }

    event EventHandler ITelvarenSystemEventNotificationService.CurrentEventsChange
    {
      add { _eventListChanged += value; }
      remove { _eventListChanged -= value; }
    }

    void ITelvarenSystemEventNotificationService.AddEvent(ITelvarenSystemEvent newEvent)
    {
      List<ITelvarenSystemEvent> list = new List<ITelvarenSystemEvent>();

      if (_events.Length > 0)
      {
        // Copies at most the last 100 existing entries in their current order, then appends the new
        // event. With 150 events, entries 50 to 149 are kept, giving 101 items, and entries 0
        // to 49 are dropped.
        for (int i = System.Math.Max(0, _events.Length - 100); i < _events.Length; i++)
          list.Add(_events[i]);
      }
      list.Add(newEvent);
      _events = list.ToArray();

      FireEventListChanged();
    }

    void ITelvarenSystemEventNotificationService.Clear(Guid id)
    {
      List<ITelvarenSystemEvent> list = new List<ITelvarenSystemEvent>();
      list.AddRange(_events);

      // Only the first event with a matching ID is removed; when none matches, the array is still
      // replaced and subscribers are still notified.
      int index = list.FindIndex(delegate(ITelvarenSystemEvent e)
      {
        return (e.EventID == id);
      });
      if (index >= 0)
        list.RemoveAt(index);

      _events = list.ToArray();

      FireEventListChanged();
    }

    void ITelvarenSystemEventNotificationService.ClearAll()
    {
      _events = new ITelvarenSystemEvent[0];
      FireEventListChanged();
    }
    #endregion

    private event EventHandler _eventListChanged;
    private ITelvarenSystemEvent[] _events = new ITelvarenSystemEvent[0];

    private void FireEventListChanged()
    {
      try
      {
        SendOrPostCallback method = delegate(object state)
        {
          _eventListChanged(this, EventArgs.Empty);
        };

        // Subscribers run when and where the context dispatches the callback. The try covers only
        // the Post call, so exceptions thrown later by handlers are not logged here.
        _operation.Post(method, null);
      }
      catch (Exception e)
      {
        TelvarenApplication.LogCriticalException("TelvarenSystemEventNotifier.FireEventListChanged", e);
      }
    }
  }
}
