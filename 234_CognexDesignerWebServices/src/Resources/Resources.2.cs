/*
 * Publishes the resource service as a remote resource named after the service. A Get by name
 * returns a ResourceDescriptor for the matching resource component.
 */
using Cognex.Designer.Resources;
using Cognex.Remoting;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.WebServices.Resources
{
    [Export(typeof(IRemoteResource))]
    internal class Resources : BaseResource
    {
        private readonly ResourceService _resourceService;

        [ImportingConstructor]
        public Resources(ResourceService resourceService)
        {
            _resourceService = resourceService;
            // This name becomes the parentName of every descriptor, so outside design mode each
            // location starts with the service name.
            Name = resourceService.ServiceName;
        }

        public override object Get(string path)
        {
            // Only ResourceComponent children are searched, and the name must match exactly,
            // including case.
            var c = _resourceService.ChildComponents.OfType<ResourceComponent>()
                .FirstOrDefault(child => (string)child.Name == path);

            // A name with no match yields null rather than an error.
            if (c == null)
                return null;
            return new ResourceDescriptor(c, (string)Name);
        }

        public override void Listen(string path)
        {
            throw new System.NotImplementedException();
        }

        public override object Post(string path, object[] args)
        {
            throw new System.NotImplementedException();
        }

        public override void Put(string path, object value)
        {
            throw new System.NotImplementedException();
        }

        public override void Unlisten(string path)
        {
            throw new System.NotImplementedException();
        }
    }
}
