/*
 * Serialized as PinCollectionVisibilitySettings, it records a collection's size, element type,
 * optional collection type and the indexes marked visible.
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

        /// <summary>
        /// Nullable, so the collection type can be left unset.
        /// </summary>
        [DataMember(Order = 3)]
        public CollectionType? CollectionType { get; set; }

        /// <summary>
        /// The constructor supplies an empty List&lt;int&gt;, but any IEnumerable&lt;int&gt; may be
        /// assigned.
        /// </summary>
        [DataMember(Order = 4)]
        public IEnumerable<int> VisibleIndexes { get; set; }
    }
}
