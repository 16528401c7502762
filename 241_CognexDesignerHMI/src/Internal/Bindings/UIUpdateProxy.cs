namespace Cognex.Designer.HMI.Internal.Bindings;

using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.HMI.Internal.Runtime;

// Helper proxy class to prevent ui from being updated too often.
internal class UIUpdateProxy : TagFilterProxy
{
    private readonly DataReadyDelegate _onDataReady;
    private readonly string _sourceName;
    private readonly int _updaterId;

    private bool _enabled;

    public UIUpdateProxy(ITagProxy tagToFilter, int filterRate, string sourceName)
        : base(tagToFilter, filterRate)
    {
        // Points at the base raiser, not the override, so the dispatched call reaches subscribers
        // instead of being queued again.
        _onDataReady = RaiseEventLow;
        _updaterId = UIScheduler.GenerateUpdaterID();
        _sourceName = sourceName;
    }

    // sometimes our binding will disconnect but the proxy will be kept in place to manage the
    // thread safety. to ensure the UI isn't updated before the fitlering rate has elapsed, this
    // property allows the proxy to freeze the updates.
    public bool Enabled
    {
        get => _enabled;
        set => _enabled = value;
    }

    /// <summary>
    /// High-priority changes are never raised to this proxy's subscribers.
    /// </summary>
    protected override void RaiseHighPriorityEvent(object sender, ValueChangedEventArgs e)
    {
        //any high priority updates are pushed thru by the filter proxy.
    }

    protected override void RaiseLowPriorityEvent(object sender, ValueChangedEventArgs e)
    {
        // Enabled starts false. A change that arrives while disabled is dropped, and the base has
        // already restarted its window.
        if (Enabled)
        {
            UIScheduler.BeginInvoke(_updaterId, _sourceName, _onDataReady, DispatcherPriority.DataBind, sender, e);
        }
    }

    //need a DataReadyDelegate of our own since RaiseEventHigh/RaiseEventLow are protected.
    private delegate void DataReadyDelegate(object sender, ValueChangedEventArgs e);
}
