// The rest of HttpServerService (its request lookup; no part holds it): a request names a project resource the way
// the remote ResourceDescriptor writes its location (Address + name + "Resources/"), and is answered with the
// resource's bytes.
using System;
using System.Linq;
using System.Net;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebServices.Remote
{
    internal partial class HttpServerService
    {
        private const string LocationSuffix = "Resources/";

        /// <summary>
        /// The data of the resource the request's path names (with or without its file type), or null when the
        /// project holds none of that name.
        /// </summary>
        private static BinaryObject GetRequestData(HttpListenerRequest request)
        {
            string name = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
            if (name.EndsWith(LocationSuffix, StringComparison.OrdinalIgnoreCase))
            {
                name = name.Substring(0, name.Length - LocationSuffix.Length);
            }

            var resources = Locator.Current.GetInstance<ResourceService>();
            var component = resources?.ChildComponents.OfType<ResourceComponent>().FirstOrDefault(r =>
                name.Equals(r.Name + r.ResourceType, StringComparison.OrdinalIgnoreCase) ||
                name.Equals(r.Name, StringComparison.OrdinalIgnoreCase));
            return component?.DataObject?.RawData == null ? null : component.DataObject;
        }
    }
}
