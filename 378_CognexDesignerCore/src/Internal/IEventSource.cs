using System;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// A component that offers events the designer can start actions from, and raises Triggered
    /// when one of them fires.
    /// </summary>
    public interface IEventSource : IApplicationComponent
    {
        IEvent[] Events { get; }

        event EventHandler<TriggeredEventArgs> Triggered;
    }
}
