using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    /// <summary>
    /// Visibility setting object to use to configure which indexes of custom <see cref="IPin" /> collections will be
    /// presented to the <see cref="IScriptHost" />.
    /// </summary>
    [DataContract(Name = "PinCollectionVisibilitySettings")]
    public class PinCollectionVisibilitySettings : NotificationObject
    {
        /// <summary>
        /// The size starts at zero, so a default-constructed instance shows no indexes until
        /// CollectionSize is set.
        /// </summary>
        private int collectionSize = 0;
        private CollectionType? collectionType;
        private Type elementType = typeof(byte);
        private IEnumerable<int> visibleIndexes = new List<int>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PinCollectionVisibilitySettings" /> class.
        /// </summary>
        public PinCollectionVisibilitySettings()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PinCollectionVisibilitySettings" /> class.
        /// </summary>
        /// <param name="collectionType">Type of the collection.</param>
        /// <param name="elementType">Type of the element.</param>
        /// <param name="collectionSize">Size of the collection.</param>
        public PinCollectionVisibilitySettings(CollectionType? collectionType, Type elementType, int collectionSize)
        {
            this.collectionType = collectionType;
            this.elementType = elementType;
            this.collectionSize = collectionSize;
            // Set through the property so listeners are notified, unlike the other fields assigned
            // directly above.
            VisibleIndexes = new List<int>();
        }

        /// <summary>
        /// When the collection is first created the size is the size of the "pool"
        /// from which to draw.  For example, if you only want to add
        /// elements 0, 2, 8, and 9 to this collection you would need a
        /// collection size of 10 to draw from.
        /// 
        /// NOTE: It is recommended that this value should always be static.
        /// It should likely not rely on dynamic user configured values.
        /// Because this is being recorded in the original implementation, if
        /// you need the updated collection to be a different size than the original,
        /// you should reset the value and re-write the off values to disk or configuration.
        /// This is by design as to maintain data consistency.
        /// </summary>
        [DataMember]
        public int CollectionSize
        {
            get { return collectionSize; }
            set
            {
                if (collectionSize == value)
                    return;

                var oldCollectionSize = collectionSize;

                // The field is updated before the index update, because
                // UpdateCollectionReferenceSize filters against CollectionSize and must see the
                // new size.
                collectionSize = value;

                UpdateCollectionReferenceSize(oldCollectionSize, value);

                OnPropertyChanged(() => CollectionSize);
            }
        }

        /// <summary>
        /// Gets or sets the type of the collection.
        /// </summary>
        /// <value>
        /// The type of the collection.
        /// </value>
        [DataMember]
        public CollectionType? CollectionType
        {
            get { return collectionType; }
            set
            {
                var oldValue = collectionType;

                // Equal nullable values, including two nulls, return early, so no change event is
                // raised.
                if (oldValue == value)
                    return;

                collectionType = value;
                OnPropertyChanged(() => CollectionType);
            }
        }

        /// <summary>
        /// The element type of the collection.
        /// </summary>
        [DataMember(Order = 2)]
        public Type ElementType
        {
            get { return elementType; }
            set
            {
                if (elementType == value)
                    return;

                elementType = value;
                OnPropertyChanged(() => ElementType);
            }
        }

        /// <summary>
        /// All valid indexes in the supplied pool size.
        /// </summary>
        [DataMember]
        public IEnumerable<int> VisibleIndexes
        {
            get
            {
                return visibleIndexes;
            }
            set
            {
                // Equals compares references here, so setting a new collection with the same
                // contents still raises a change event.
                if (Equals(visibleIndexes, value))
                    return;

                visibleIndexes = value;
                OnPropertyChanged(() => VisibleIndexes);
            }
        }

        /// <summary>
        /// Makes sure that nothing else references
        /// indexes over this size.  Ipx and Other
        /// examples.
        /// </summary>
        /// <param name="oldValue">The size of the collection from before.</param>
        /// <param name="value">The new size of the collection.</param>
        private void UpdateCollectionReferenceSize(int oldValue, int value)
        {
            if(oldValue == value)
                return;

            // Indexes at or above the new size are dropped; going from 10 to 6 keeps only 0
            // through 5 of those set visible.
            List<int> newIndexes = (VisibleIndexes ?? Enumerable.Empty<int>()).Where(b => b < CollectionSize).ToList();

            // Growing the pool marks every new slot visible; going from 4 to 6 adds 4 and 5.
            // Shrinking runs no iterations.
            for (int i = oldValue; i < value; i++)
            {
                newIndexes.Add(i);
            }
            // The result is stored as an array, which is a new reference, so a change event is
            // always raised.
            VisibleIndexes = newIndexes.ToArray();
        }
    }
}
