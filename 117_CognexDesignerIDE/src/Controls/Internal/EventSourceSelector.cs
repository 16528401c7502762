/*
 * Builds the list of events a user can pick from: one empty entry, then one entry per event of
 * each component that Host.Register returns for IEventSource. The list is shown through its
 * default collection view, sorted by Address. The chosen entry lives in the SourceData dependency
 * property, and OnSelectionChanged raises SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using System.ComponentModel;
using System.Windows.Data;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Controls.Internal
{
  /// <summary>
  /// Interaction logic for EventSourceSelector.xaml
  /// </summary>
  public partial class EventSourceSelector : UserControl
  {
    /// <summary>
    /// The default is a single empty entry object, shared by every control instance that has not
    /// set SourceData.
    /// </summary>
    public static readonly DependencyProperty SourceDataProperty =
       DependencyProperty.Register("SourceData", typeof(EventSourceData), typeof(EventSourceSelector), new PropertyMetadata(new EventSourceData(null, null)));

    readonly ICollection<EventSourceData> _sourceData = new ObservableCollection<EventSourceData>();

    public event EventHandler SelectionChanged;

    public EventSourceSelector()
    {
      // This entry has a null Event, EventSource and Address and stands for no event.
      _sourceData.Add(new EventSourceData(null, null));

      foreach (var component in (IApplicationComponent[])Host.Register.FindComponents(typeof(IEventSource)))
      {
        foreach (var @event in ((IEventSource)component).Events)
        {
          _sourceData.Add(new EventSourceData(component.Handle.Name, @event));
        }
      }

      _sourceDataView = CollectionViewSource.GetDefaultView(_sourceData);

      InitializeComponent();

      // The sort is set on the view, so the underlying collection keeps its insertion order.
      EventsView.SortDescriptions.Add(new SortDescription("Address", ListSortDirection.Ascending)); 
    }

    public ICollectionView EventsView
    {
      get { return _sourceDataView; }
    }

    readonly ICollectionView _sourceDataView;

    public EventSourceData SourceData
    {
      get { return (EventSourceData)GetValue(SourceDataProperty); }
      set { SetValue(SourceDataProperty, value); }
    }

    protected virtual void OnSelectionChanged(EventArgs e)
    {
      // Copying to a local keeps an unsubscribe between the null check and the call from causing a
      // null invoke.
      var handler = SelectionChanged;
      if (handler == null)
        return;

      handler(this, e);
    }

    public class EventSourceData
    {
      public EventSourceData(string eventSource, IEvent @event)
      {
        EventSource = eventSource;
        Event = @event;
        // For example, source "Camera1" with an event named "Done" gives "Camera1.Done". If either
        // part is null, Address is null.
        Address = (eventSource == null || @event == null) ?
                    null : $"{EventSource}.{Event.EventName}";
      }

      public string EventSource { get; }
      public IEvent Event { get; }
      public string Address { get; }

      public override string ToString() => Address;

      /// <summary>
      /// Entries match when their events are equal and their sources are equal. With a null Event,
      /// an entry matches only another entry whose event and source are both null.
      /// </summary>
      public override bool Equals(object obj)
      {
        if (this == obj)
          return true;
        var data = obj as EventSourceData;
        if (data == null)
          return false;
        if (data.Event != null) return data.Event.Equals(Event) && data.EventSource == EventSource;
        if (Event != null) return false;
        if (data.EventSource != null) return false;
        return EventSource == null;
      }

      /// <summary>
      /// The hash uses only Event, so equal entries always hash alike.
      /// </summary>
      public override int GetHashCode() => Event?.GetHashCode() ?? 0;
    }
  }
}
