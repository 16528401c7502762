/*
 * Holds a resource path and a format, and at serialization replaces itself with a
 * LargeObjectReference to the large object that the project's ResourceService returns for that
 * path.
 */
using System.Runtime.Serialization;

using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    [DataContract]
    public class ResourceReference : ICustomSerializable
    {
        [DataMember(Order = 1)]
        public string ResourcePath { get; set; }
        [DataMember(Order = 2)]
        public string ResourceFormat { get; set; }
        public object ToSerializableObject()
        {
            var resourceService = Project.GetService<ResourceService>();

            // The format "vpp_resource_reference" is written as "pfar_ref". Every other format,
            // including null, passes through unchanged.
            return new LargeObjectReference(resourceService.GetById(ResourcePath).LargeObject, ResourceFormat == "vpp_resource_reference" ? "pfar_ref" : ResourceFormat);
        }
    }
}
