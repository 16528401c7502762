/*
 * Pairs a memory tag model with its extension data. Conversion folds the extensions into the model
 * and then returns the model's own serializable form.
 */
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
            // The cast yields null when the dictionary's result is not a Dictionary<string,
            // object>, leaving Extensions null. The assignment has to come before the model is
            // converted on the next line.
            Model.Extensions = ExtensionDataStateDictionary.ToSerializableObject() as System.Collections.Generic.Dictionary<string, object>;
            return Model.ToSerializableObject();
        }
    }
}
