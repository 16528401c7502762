namespace Cognex.Filmstrip
{
    using System.Collections.Generic;

    /// <summary>
    /// The acquisition sources a filmstrip target offers now; Changed is raised when the list changes.
    /// </summary>
    public interface IAcquisitionSources : INotifyValue<IEnumerable<IAcquisitionSource>>
    {
    }
}
