using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Resources
{
    /// <summary>
    /// The project's container of embedded resources (images, videos, icons).
    /// </summary>
    [TypeName("ResourceService")]
    public class ResourceService : ProjectComponentContainerService
    {
        /// <summary>
        /// The name the service is registered and stored under.
        /// </summary>
        public const string DisplayName = "Resources";

        private static ResourceService service;

        /// <summary>
        /// The registered resource service, looked up in the register on first use.
        /// </summary>
        public static ResourceService GetService()
        {
            // A failed lookup is not kept, so the next call asks the register again.
            if (service == null)
                service = Host.Register.GetComponent(DisplayName) as ResourceService;
            return service;
        }

        protected override string GetServiceName()
        {
            return DisplayName;
        }
    }
}
