using Cognex.Designer.Core.ObjectModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Internal.Helpers
{
    /// <summary>
    /// Holds the shape of a collection pin and which element indexes are visible. The contract name
    /// fixes the serialized form.
    /// </summary>
    [DataContract(Name = "PinCollectionVisibilitySettings")]
    public class PinCollectionVisibilitySettings : NotificationObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PinCollectionVisibilitySettings"/> class.
        /// </summary>
        public PinCollectionVisibilitySettings()
        {
            // DataContractSerializer does not run constructors, so these defaults apply only to
            // instances created in code.
            _elementType = typeof(byte);
            _visibleIndexes = new List<int>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PinCollectionVisibilitySettings"/> class.
        /// </summary>
        /// <param name="collectionType">The collection type.</param>
        /// <param name="elementType">The element type.</param>
        /// <param name="collectionSize">Size of the collection.</param>
        public PinCollectionVisibilitySettings(CollectionType? collectionType, Type elementType, int collectionSize)
        {
            _elementType = typeof(byte);
            _collectionType = collectionType;
            _elementType = elementType;
            _collectionSize = collectionSize;
            // The fields are set directly, so the CollectionSize setter does not run. A new
            // instance starts with no visible indexes, whatever its size.
            VisibleIndexes = new List<int>();
        }

        /// <summary>
        /// Gets or sets the size of the collection in the C# script.
        /// For Array type this is Array length and for List this is the initial size of the list.
        /// </summary>
        [DataMember]
        public int CollectionSize
        {
            get => _collectionSize;
            set
            {
                if (_collectionSize == value)
                {
                    return;
                }
                // The field must be updated first, because SetVisibleIndexesAccordingToSize
                // filters against the new CollectionSize.
                int previousValue = _collectionSize;
                _collectionSize = value;
                SetVisibleIndexesAccordingToSize(previousValue, value);
                OnPropertyChanged(() => CollectionSize);
            }
        }

        /// <summary>
        /// Gets or sets the type of the collection that will be generated.
        /// </summary>
        [DataMember]
        public CollectionType? CollectionType
        {
            get => _collectionType;
            set
            {
                if (_collectionType == value)
                {
                    return;
                }
                _collectionType = value;
                OnPropertyChanged(() => CollectionType);
            }
        }

        /// <summary>
        /// Gets or sets the type of the element in the collection that will be generated.
        /// </summary>
        [DataMember(Order = 2)]
        public Type ElementType
        {
            get => _elementType;
            set
            {
                if (_elementType == value)
                {
                    return;
                }
                _elementType = value;
                OnPropertyChanged(() => ElementType);
            }
        }

        /// <summary>
        /// Gets or sets the visible indexes.
        /// </summary>
        [DataMember]
        public IEnumerable<int> VisibleIndexes
        {
            get => _visibleIndexes;
            set
            {
                // Equals compares sequence references. A new sequence with the same contents still
                // counts as a change and raises notification.
                if (Equals(_visibleIndexes, value))
                {
                    return;
                }
                _visibleIndexes = value;
                OnPropertyChanged(() => VisibleIndexes);
            }
        }

        /// <summary>
        /// Sets the visible indexes according to size.
        /// </summary>
        /// <param name="previousSize">The previous size.</param>
        /// <param name="size">The size.</param>
        private void SetVisibleIndexesAccordingToSize(int previousSize, int size)
        {
            if (previousSize == size)
                return;
            // Keep the visible indexes that are still inside the collection and add the indexes of any added items.
            List<int> itemsToShow = (VisibleIndexes ?? Enumerable.Empty<int>()).Where(x => x < CollectionSize).ToList();
            // Growing makes every added index visible, and shrinking adds none. Size 5 to 3 with
            // {0,2,4} gives {0,2}. Size 3 to 5 with {1} gives {1,3,4}.
            for (int i = previousSize; i < size; i++)
            {
                itemsToShow.Add(i);
            }
            // Assigning through the property raises VisibleIndexes notification before the caller
            // raises CollectionSize.
            VisibleIndexes = itemsToShow.ToArray();
        }

        private int _collectionSize;

        private CollectionType? _collectionType;

        private Type _elementType;

        private IEnumerable<int> _visibleIndexes;
    }
}
