/*
 * Describes one resource component as a name and a location, serialized as "resourcedescriptor"
 * with Name first and Location second. The location depends on whether the runtime is in design
 * mode.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.WebServices.Remote;
using Cognex.ServiceLocator;
using System.Runtime.Serialization;

namespace Cognex.Designer.WebServices.Resources
{
    [DataContract(Name = "resourcedescriptor")]
    internal class ResourceDescriptor
    {
        public ResourceDescriptor(ResourceComponent component, string parentName)
        {
            Name = component.Name;

            // In design mode the location starts with the IDE resource server's address, joined
            // with no separator added.
            if (Locator.Current.GetInstance<IRuntime>(null).Mode == RuntimeMode.Design)
            {
                var imagesServer = Locator.Current.GetInstance<IIdeResourceHttpServer>(null);
                string locationBase = imagesServer.Address;
                Location = locationBase + Name + component.ResourceType;
                return;
            }

            // Otherwise the location is relative to the parent. For example, parent "Resources",
            // name "logo" and type ".png" give "Resources/logo.png".
            Location = parentName + '/' + Name + component.ResourceType;
        }

        /// <summary>
        /// Gets or sets the URI of the images
        /// </summary>
        [DataMember(Order = 2)]
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets name of the referenced image resource
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }
    }
}
