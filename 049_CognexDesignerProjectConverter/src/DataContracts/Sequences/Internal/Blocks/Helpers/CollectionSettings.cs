/*
 * Holds the visibility settings of a pin collection: its size, its element type, an optional
 * collection type and the indexes that are shown. It serializes as
 * PinCollectionVisibilitySettings, and VisibleIndexes starts as an empty list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.Blocks.Helpers
{
    [DataContract(Name = "PinCollectionVisibilitySettings")]
    public class CollectionSettings
    {
        public CollectionSettings()
        {
            VisibleIndexes = new List<int>();
        }

        [DataMember(Order = 1)]
        public int CollectionSize { get; set; }

        [DataMember(Order = 2)]
        public ElementType ElementType { get; set; }

        [DataMember(Order = 3)]
        public CollectionType? CollectionType { get; set; }

        [DataMember(Order = 4)]
        public IEnumerable<int> VisibleIndexes { get; set; }
    }
}
