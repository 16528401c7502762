using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// An ordered collection of strings (names of spaces, features, enumeration values…) with the
    /// collection events and the Changed event of the library's collections. It stands in for the
    /// engine's wrapper in CogStringCollection.cs, which points into the native engine that is not
    /// rebuilt.
    /// </summary>
    [Serializable]
    public class CogStringCollection : CogSerializableCollectionBase<string>
    {
        public CogStringCollection()
        {
        }

        public CogStringCollection(CogStringCollection other)
            : base(other)
        {
        }

        protected CogStringCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override object Clone()
        {
            return new CogStringCollection(this);
        }

        /// <summary>
        /// The key of the item at the index, which the collection's dictionary enumerators read. The managed
        /// collection keeps no keys (its items are added without one), so an item's key is null.
        /// </summary>
        public string GetKey(int index)
        {
            if (index < 0 || index >= Count)
                throw new ArgumentOutOfRangeException("index");
            return null;
        }
    }
}
