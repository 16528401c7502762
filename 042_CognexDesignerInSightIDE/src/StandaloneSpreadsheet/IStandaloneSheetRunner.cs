using System;
using System.Threading.Tasks;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet;

/// <inheritdoc />
public interface IStandaloneSheetRunner : IComponentRunner, IDisposable
{
    /// <summary>
    /// Forwards the event.
    /// </summary>
    /// <param name="eventId">The event identifier.</param>
    Task ForwardEvent(int eventId);
}
