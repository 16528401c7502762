using System.Runtime.Serialization;
using Cognex.Designer.Resources;
using Cognex.Designer.WebServices.Remote;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebServices.Resources
{
    /// <summary>
    /// Resource descriptor used to describe the location
    /// and name of a resource for remoting purposes.
    /// </summary>
    [DataContract(Name = "resourcedescriptor")]
    internal class ResourceDescriptor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceDescriptor"/> class.
        /// </summary>
        /// <param name="component">The resource component.</param>
        /// <param name="parentName">Name of the parent.</param>
        public ResourceDescriptor(ResourceComponent component, string parentName)
        {
            this.Name = component.Name;

            // In design mode the location is an absolute URL on the local HTTP server;
            // otherwise it is relative to the parent service name.
            if (Locator.Current.GetInstance<IRuntime>().Mode == RuntimeMode.Design)
            {
                string address = Locator.Current.GetInstance<IIdeResourceHttpServer>().Address;
                // Address ends with a slash, so name and type are appended directly after it.
                this.Location = address + this.Name + component.ResourceType;
            }
            else
            {
                // Example: parent "P", name "a" and type "b" give "P/ab".
                this.Location = $"{parentName}/{this.Name}{component.ResourceType}";
            }
        }

        /// <summary>
        /// Gets or sets the location of the resource on the server.
        /// </summary>
        [DataMember(Order = 2)]
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the name of the resource component.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }
    }
}
