using System.Composition;
using System.Linq;
using Cognex.Designer.Resources;
using Cognex.Remoting;

namespace Cognex.Designer.WebServices.Resources
{
    /// <summary>
    /// This class represents the ResourceService within the
    /// remoting component.  It allows us to override base functionality
    /// to service the requests at the ResourceService level.
    /// </summary>
    [Export(typeof(IRemoteResource))]
    internal class Resources : BaseResource
    {
        private readonly ResourceService resourceService;

        /// <summary>
        /// Initializes a new instance of the <see cref="Resources"/> class.
        /// </summary>
        /// <param name="resourceService">The resource service.</param>
        [ImportingConstructor]
        public Resources(ResourceService resourceService)
        {
            this.resourceService = resourceService;
            // The service name also becomes the parent segment of every descriptor location built
            // in Get.
            this.Name = this.resourceService.ServiceName;
        }

        /// <summary>
        /// Gets the resource at this level (if any).  For example, the root returns itself.
        /// The DataModel service returns all data objects.
        /// </summary>
        /// <param name="path">The path to the object being requested.</param>
        /// <returns>A JSON serializable object that will be
        /// sent back to the calling XHR.</returns>
        public override object Get(string path)
        {
            // Path must equal the component name exactly and is case-sensitive; the type suffix is
            // not part of the match, and the first of duplicate names wins.
            ResourceComponent match = this.resourceService.ChildComponents
                .OfType<ResourceComponent>()
                .FirstOrDefault(c => c.Name == path);
            // No match yields null instead of a descriptor.
            return match == null ? null : new ResourceDescriptor(match, this.Name);
        }
    }
}
