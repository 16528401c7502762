using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// Manages connections to databases
    /// </summary>
    [TypeName("DatabaseManagerService")]
    [Layer(ApplicationLayer.InSight, -500000)]
    public class DatabaseManagerService : ProjectComponentContainerService
    {
        /// <summary>
        /// Gets the service localized name
        /// </summary>
        protected override string GetServiceName()
        {
            // The leading "$" marks this as a resource key to be localized, not display text; the
            // name shown in the explorer comes from resolving it.
            return "$DatabaseManagerServiceKey";
        }
    }
}
