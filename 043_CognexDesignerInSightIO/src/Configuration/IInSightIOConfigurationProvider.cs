/*
 * Exposes the whole I/O configuration and a debounce duration, both readable and writable, to
 * implementers.
 */
using Cognex.Designer.InSight.IO.Configuration;
using Cognex.Designer.InSight.IO.Enumerations;

namespace Cognex.Designer.InSight.IO.Configuration
{
    public interface IInSightIOConfigurationProvider
    {
        InSightIOConfiguration InSightIOConfiguration { get; set; }

        double DebounceDuration { get; set; }
    }
}
