// The root of the remote resource tree that a web-socket server serves (part 234's servers fill it with every
// exported IRemoteResource; no part holds it): its children are the resources added, found by their names.
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Remoting
{
    public class RootResource : BaseResourceTree
    {
        private readonly Dictionary<string, IRemoteResource> resources = new Dictionary<string, IRemoteResource>();

        /// <summary>Adds the resource under its name; a later one of the same name takes its place.</summary>
        public void AddResource(IRemoteResource resource)
        {
            lock (resources)
            {
                resources[resource.Name ?? string.Empty] = resource;
            }
        }

        /// <summary>The root itself (an empty path) answers with the names of its resources.</summary>
        public override object Get(string path)
        {
            if (string.IsNullOrEmpty((path ?? string.Empty).Trim('/')))
            {
                lock (resources)
                {
                    return resources.Keys.ToArray();
                }
            }

            return base.Get(path);
        }

        protected override IRemoteResource CreateChildResource(string path)
        {
            lock (resources)
            {
                IRemoteResource resource;
                return resources.TryGetValue(path, out resource) ? resource : null;
            }
        }
    }
}
