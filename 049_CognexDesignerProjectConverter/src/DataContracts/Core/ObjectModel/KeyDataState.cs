/*
 * Extends DataState with a Name, so that ToSerializableObject returns a pair of Name and the
 * deserialized value instead of the bare value.
 */
using System;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel
{
    [DataContract]
    public class KeyDataState : DataState, ICustomSerializable
    {
        private string m_Name;

        [DataMember(Order = 5)]
        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        public override object ToSerializableObject()
        {
            return ToTuple();
        }

        public Tuple<string, object> ToTuple()
        {
            var key = Name;
            // GetValue yields null when DataIsNull is set or Data is absent, which gives a pair
            // whose second item is null.
            var value = GetValue();

            return new Tuple<string, object>(key, value);
        }
    }
}
