/*
 * Wraps another tag proxy and passes through its value, source, type, connection events and
 * high-priority changes, while raising low-priority value changes at most once per filter
 * interval. The private TagToFilter setter subscribes to the wrapped proxy's events. Each change
 * then goes through a virtual raise hook that a subclass can override. The stopwatch, started at
 * construction, is the only state kept between low-priority notifications.
 */
namespace Cognex.Designer.HMI.Internal.Bindings;

using System;
using System.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;

internal class TagFilterProxy : ITagProxy
{
    /// <summary>
    /// Milliseconds, compared with the stopwatch's elapsed time; zero or a negative value lets
    /// every low-priority change through.
    /// </summary>
    private readonly int _filterRate;
    private readonly Stopwatch _stopwatch;

    private ITagProxy _tagToFilter;

    public TagFilterProxy(ITagProxy tagToFilter, int filterRate)
    {
        // Assigned through the property, not the field, so the handlers on the wrapped proxy get
        // subscribed.
        TagToFilter = tagToFilter;
        _filterRate = filterRate;

        // Started here, so a low-priority change arriving within the filter rate after
        // construction is dropped.
        _stopwatch = Stopwatch.StartNew();
    }

    public event EventHandler Connected;
    public event EventHandler Disconnected;
    public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;
    public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

    public bool IsConnected => _tagToFilter.IsConnected;

    public bool IsReadOnly => _tagToFilter.IsReadOnly;

    public ITag Source
    {
        get => _tagToFilter.Source;
        set => _tagToFilter.Source = value;
    }

    public Handle SourceHandle
    {
        get => _tagToFilter.SourceHandle;

        // There is no need for this setter since everything flows through the
        // primary tag proxy.
        set { }
    }

    public Type Type => _tagToFilter.Type;

    public object Value
    {
        get => _tagToFilter.Value;
        set => _tagToFilter.Value = value;
    }

    private ITagProxy TagToFilter
    {
        get => _tagToFilter;
        set
        {
            // Reassigning the same proxy would otherwise subscribe the handlers a second time and
            // raise each event twice.
            if (_tagToFilter == value)
            {
                return;
            }

            // Unsubscribing first stops the replaced proxy from still calling into this one.
            if (_tagToFilter != null)
            {
                _tagToFilter.Connected -= TagToFilter_Connected;
                _tagToFilter.Disconnected -= TagToFilter_Disconnected;
                _tagToFilter.HighPriorityValueChanged -= TagToFilter_HighPriorityValueChanged;
                _tagToFilter.LowPriorityValueChanged -= TagToFilter_LowPriorityValueChanged;
            }

            _tagToFilter = value;

            if (_tagToFilter != null)
            {
                _tagToFilter.Connected += TagToFilter_Connected;
                _tagToFilter.Disconnected += TagToFilter_Disconnected;
                _tagToFilter.HighPriorityValueChanged += TagToFilter_HighPriorityValueChanged;
                _tagToFilter.LowPriorityValueChanged += TagToFilter_LowPriorityValueChanged;
            }
        }
    }

    protected void RaiseEventHigh(object sender, ValueChangedEventArgs e)
    {
        // Copying to a local keeps an unsubscribe between the null check and the call from
        // invoking null.
        var handler = HighPriorityValueChanged;
        handler?.Invoke(sender, e);
    }

    protected void RaiseEventLow(object sender, ValueChangedEventArgs e)
    {
        var handler = LowPriorityValueChanged;
        handler?.Invoke(sender, e);
    }

    /// <summary>
    /// Override points for subclasses that change how forwarded changes are raised.
    /// </summary>
    protected virtual void RaiseHighPriorityEvent(object sender, ValueChangedEventArgs e)
    {
        RaiseEventHigh(sender, e);
    }

    protected virtual void RaiseLowPriorityEvent(object sender, ValueChangedEventArgs e)
    {
        RaiseEventLow(sender, e);
    }

    // Pass connect event straight through
    private void TagToFilter_Connected(object sender, EventArgs e)
    {
        var handler = Connected;
        if(handler == null)
        {
            return;
        }

        handler(sender, e);
    }

    // Pass disconnect event straight through
    private void TagToFilter_Disconnected(object sender, EventArgs e)
    {
        var handler = Disconnected;
        if(handler == null)
        {
            return;
        }

        handler(sender, e);
    }

    // Pass high priority event straight through
    private void TagToFilter_HighPriorityValueChanged(object sender, ValueChangedEventArgs e)
    {
        RaiseHighPriorityEvent(sender, e);
    }

    private void TagToFilter_LowPriorityValueChanged(object sender, ValueChangedEventArgs e)
    {
        // These elapsed times are never going to be accurate, so I don't care if they overflow.
        if(_stopwatch.Elapsed.TotalMilliseconds >= _filterRate)
        {
            // With a rate of 100, changes at 40 and 120 ms after the last restart: the first is
            // discarded, not deferred, and the second is raised and restarts the clock.
            _stopwatch.Restart();

            RaiseLowPriorityEvent(sender, e);
        }
    }
}
