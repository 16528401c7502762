/*
 * Pairs a memory tag's state with a dictionary of extension data states. Converting it to a
 * serializable object copies the converted extensions into the model, then returns the model's own
 * serializable form.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Tags.Internal;
namespace Cognex.Designer.ProjectConverter.DataContracts.Implementation.Tags
{
    [DataContract]
    public class MemoryTagItem : ICustomSerializable
    {
        [DataMember(Order = 1)]
        public MemoryTagState Model { get; set; }

        [DataMember(Order = 2)]
        public DataStateDictionary ExtensionDataStateDictionary { get; set; }

        public object ToSerializableObject()
        {
            // Overwrites Model.Extensions on every call. Extensions become null if the
            // dictionary's result is not a Dictionary<string, object>.
            Model.Extensions = ExtensionDataStateDictionary.ToSerializableObject() as Dictionary<string, object>;
            return Model.ToSerializableObject();
        }
    }
}
