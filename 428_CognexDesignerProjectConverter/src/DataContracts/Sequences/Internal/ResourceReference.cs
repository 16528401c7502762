using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    /// <summary>
    /// Reference to a stored resource, converted into a LargeObjectReference that points at the
    /// resource's large object under its format name.
    /// </summary>
    [DataContract]
    public class ResourceReference : ICustomSerializable
    {
        /// <summary>
        /// Path that identifies resource
        /// </summary>
        [DataMember(Order = 1)]
        public string ResourcePath { get; set; }

        /// <summary>
        /// ResourceFormat name
        /// </summary>
        [DataMember(Order = 2)]
        public string ResourceFormat { get; set; }

        public object ToSerializableObject()
        {
            var resources = Project.GetService<ResourceService>();
            // Looks the resource up by its path, so ResourcePath serves as the resource id in the
            // resource service.
            var oldLoh = resources.GetById(this.ResourcePath).LargeObject;
            
            string resourceFormat;
            // Binary3D is renamed to "NORBELOR" for the newer format; every other format name passes
            // through unchanged, null included.
            switch (this.ResourceFormat)
            {
                case ConverterResourceFormatNames.Binary3D:
                    resourceFormat = "NORBELOR";
                    break;
                default:
                    resourceFormat = ResourceFormat;
                    break;
            }

            return new LargeObjectReference(oldLoh, resourceFormat);
        }
    }
}
