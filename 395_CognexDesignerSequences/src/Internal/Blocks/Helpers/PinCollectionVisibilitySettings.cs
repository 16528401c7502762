namespace Cognex.Designer.Sequences.Internal.Blocks.Helpers
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Runtime.Serialization;

	using Cognex.Designer.Core.ObjectModel;

	/// <summary>
	/// Represents settings used to setup pin collection visibility.
	/// </summary>
	[DataContract(Name = "PinCollectionVisibilitySettings")]
	public class PinCollectionVisibilitySettings : NotificationObject
	{
		private int m_collectionSize;
		private CollectionType? m_collectionType;
		private Type m_elementType;
		private IEnumerable<int> m_visibleIndexes;

		/// <summary>
		/// Initializes a new instance of the <see cref="PinCollectionVisibilitySettings"/> class.
		/// </summary>
		public PinCollectionVisibilitySettings()
		{
			m_elementType = typeof(byte);
			m_visibleIndexes = new List<int>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PinCollectionVisibilitySettings"/> class.
		/// </summary>
		/// <param name="collectionType"></param>
		/// <param name="elementType"></param>
		/// <param name="collectionSize"></param>
		public PinCollectionVisibilitySettings(CollectionType? collectionType, Type elementType, int collectionSize)
		{
			// This byte default is immediately replaced by elementType, so a null argument leaves
			// ElementType null.
			m_elementType = typeof(byte);
			m_collectionType = collectionType;
			m_elementType = elementType;
			m_collectionSize = collectionSize;
			// Assigned through the property, so PropertyChanged is raised from the constructor.
			VisibleIndexes = new List<int>();
		}

		/// <summary>
		/// Size of the pin collection.
		/// </summary>
		[DataMember(Order = 1)]
		public int CollectionSize
		{
			get
			{
				return m_collectionSize;
			}
			set
			{
				if (m_collectionSize == value)
					return;

				// The size is stored before pruning because RemoveInvalidIndexes reads
				// CollectionSize.
				m_collectionSize = value;
				RemoveInvalidIndexes();

				OnPropertyChanged(() => CollectionSize);
			}
		}

		/// <summary>
		/// Type of the element.
		/// </summary>
		[DataMember(Order = 2)]
		public Type ElementType
		{
			get
			{
				return m_elementType;
			}
			set
			{
				if (m_elementType == value)
					return;

				m_elementType = value;
				OnPropertyChanged(() => ElementType);
			}
		}

		/// <summary>
		/// Type of the collection.
		/// </summary>
		[DataMember(Order = 3)]
		public CollectionType? CollectionType
		{
			get
			{
				return m_collectionType;
			}
			set
			{
				if (m_collectionType == value)
					return;

				m_collectionType = value;
				// The nullable enum is boxed to object so the lambda fits the notification
				// helper's expression type.
				OnPropertyChanged(() => (object)CollectionType);
			}
		}

		/// <summary>
		/// Visible indexes in the pin collection.
		/// </summary>
		[DataMember(Order = 4)]
		public IEnumerable<int> VisibleIndexes
		{
			get
			{
				return m_visibleIndexes;
			}
			set
			{
				// A new sequence with the same contents is a different reference and still counts
				// as a change.
				if (object.Equals(m_visibleIndexes, value))
					return;

				m_visibleIndexes = value;
				OnPropertyChanged(() => VisibleIndexes);
			}
		}

		/// <summary>
		/// Keeps only indexes below CollectionSize; for example, size 3 turns {0, 2, 5} into {0,
		/// 2}. Negative indexes are kept, and a new list is always assigned, so shrinking or
		/// growing the size raises a VisibleIndexes change.
		/// </summary>
		private void RemoveInvalidIndexes()
		{
			VisibleIndexes = (VisibleIndexes ?? Enumerable.Empty<int>()).Where(e => e < CollectionSize).ToList();
		}
	}
}
