using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro
{
	/// <summary>
	/// CogIndexableCollection is a base class for creating indexed collections that add
	/// support for IList semantics on top of CogEnumerableCollection.  For most uses,
	/// a CogIndexableCollection should be sufficient.  Derive from it if you want to
	/// add additional features.
	/// </summary>
	[Serializable()]
	public partial class CogIndexableCollection<T> : CogEnumerableCollection<T>,
		IEnumerable<T>, System.Collections.IEnumerable,
		ICogCollectionEvents
	{
		#region State Management Members (post-serialization update in: SfNextSf)

		/// <summary>
		/// Sf0 is the first selector of this class and matches SfItem; SfCount and SfNextSf follow
		/// as successive powers of two so the flags can be combined by addition without
		/// overlapping.
		/// </summary>
		private const long Sf0 = 2;

		/// <summary>
		/// This constant is a state flag selector for the Item property.
		/// </summary>
		public const long SfItem = 2;

		/// <summary>
		/// This constant is a state flag selector for the Count property.
		/// </summary>
		public const long SfCount = 4;

		/// <summary>
		/// This constant is the selector that just follows the last selector in
		/// this class.  Note that when deriving from this class, this value is
		/// used as the first selector in the derived class when assigning the
		/// state flag selectors.
		/// </summary>
		protected const long SfNextSf = 8;

		#endregion State Management Members

		#region Private Data Members

		/// <summary>
		/// The setter is serialized by hand in GetObjectData and read back in the deserializing
		/// constructor, so the field-level marker only keeps it out of the default field walk.
		/// </summary>
		[NonSerialized]
		private Action<int, T> _itemSetter;

		#endregion Private Data Members

		#region Constructors

		/// <summary>
		/// Creates a new CogIndexableCollection initialized by the specified inner objects.
		/// </summary>
		/// <param name="inner">The inner objects that this object is a wrapper for.</param>
		/// <param name="itemSetter">The action used to set an item at a given index.</param>
		protected CogIndexableCollection(IEnumerable<T> inner, Action<int, T> itemSetter) : base(inner)
		{
			// Every write through the indexer goes through this delegate, so a null setter is
			// rejected here rather than failing later on the first assignment.
			if (itemSetter == null)
			{
				throw new ArgumentNullException("itemSetter");
			}
			_itemSetter = itemSetter;
		}

		/// <summary>
		/// The CreateInstance method is a generic method that can be used to create a new
		/// CogIndexable collection that is an indexable collection of a particular type T
		/// wrapping the given inner list.  The type parameter U is inferred from the argument.
		/// This allows you to programmatically create a new CogIndexableCollection&lt;T&gt; as follows:
		/// 
		/// CogIndexableCollection&lt;T&gt; ts = CogIndexableCollection&lt;T&gt;.CreateInstance(t);
		/// </summary>
		/// <typeparam name="U">type of the specific instance</typeparam>
		/// <param name="inner"></param>
		public static CogIndexableCollection<T> CreateInstance<U>(U inner) where U : IList<T>, ICogCollectionEvents
		{
			// The setter is bound to an instance that holds the inner list, so the delegate
			// travels with the collection when it is serialized instead of capturing a lambda
			// closure.
			var serializableDelegate = new SerializableDelegate<U>(inner);
			return new CogIndexableCollection<T>(inner, serializableDelegate.DefaultItemSetter);
		}

		/// <summary>
		/// Creates a new CogIndexableCollection by deserializing previously
		/// serialized data.
		/// </summary>
		/// <param name="info">The info object initialized during serialization.</param>
		/// <param name="context">The context object initialized during serialization.</param>
		protected CogIndexableCollection(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The key must match the name written in GetObjectData; renaming one side breaks
			// reading previously saved data.
			_itemSetter = (Action<int, T>) info.GetValue("_itemSetter", typeof (Action<int, T>));
		}

		#endregion Constructors

		#region Public Methods

		/// <summary>
		/// Serializes this object to the specified SerializationInfo using the
		/// specified StreamingContext.
		/// </summary>
		/// <param name="info">The SerializationInfo to use.</param>
		/// <param name="context">The StreamingContext to use.</param>
		protected override void GetObjectData(SerializationInfo info,
		                                      StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("_itemSetter", _itemSetter);
		}
		#endregion Public Methods

		#region Public Properties

		/// <summary>
		/// This property acceses the object at the given index in the
		/// collection.  
		/// </summary>
		/// <param name="index">The index of the object to access.</param>
		/// <returns>The object at the given index.</returns>
		[CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public virtual T this[int index]
		{
			get
			{
				// ElementAt walks the inner sequence, so reads are linear unless the inner
				// sequence supports indexing; an index outside the range throws from ElementAt.
				return GetInner().ElementAt(index);
			}
			set
			{
				// The set goes to the inner list through the setter; the Item flag is raised by
				// the ReplacedItem handler when the inner list reports the change.
				_itemSetter(index, value);
			}
		}

		/// <summary>
		/// This property returns the number of objects in the collection.
		/// </summary>
		/// <returns>The number of objects in the collection.</returns>
		[CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public virtual int Count
		{
			get
			{
				// Count() is recomputed on every call from the inner sequence, so it always
				// reflects the current inner list.
				return GetInner().Count();
			}
		}
		#endregion Public Properties

		#region Inner Object Property Support

		/// <summary>
		/// Returns the collection of properties for this object.  In a tools, these properties
		/// appear in the properties dialog or property grid.  This object needs a special
		/// version of this method because in addition to the properties of this object, it
		/// must also expose the properties of the inner object.
		/// </summary>
		/// <param name="attributes">An array of attributes to be applied to the returned
		/// property descriptors, or null if no attributes are to be applied.</param>
		/// <returns>A CogPropertyDescriptorCollection containing the property descriptors.</returns>
		protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection outerProperties = base.GetProperties(attributes);

			List<PropertyDescriptor> propertyDescriptorList = new List<PropertyDescriptor>(outerProperties.Count);
			foreach (PropertyDescriptor propertyDescriptor in outerProperties)
			{
				propertyDescriptorList.Add(propertyDescriptor);
			}

			PropertyInfo indexedPropertyInfo = null;
			// The lookup uses the runtime type, so a derived class that declares its own int
			// indexer is matched by reflection instead of this one.
			PropertyInfo[] propertyInfos = this.GetType().GetProperties();
			foreach (PropertyInfo propertyInfo in propertyInfos)
			{
				if (propertyInfo.Name == "Item")
				{
					ParameterInfo[] indexParameters = propertyInfo.GetIndexParameters();
					// Only a single int index parameter qualifies; an Item property indexed by
					// another type is skipped, leaving the descriptor info null if no match
					// exists.
					if (indexParameters.Length == 1 && indexParameters[0].ParameterType == typeof (int))
					{
						indexedPropertyInfo = propertyInfo;
						break;
					}
				}
			}

			// One descriptor is added per item, with index i as its argument, so a property grid
			// shows each element as its own entry; an empty collection adds none.
			for (int i = 0; i < GetInner().Count(); i++)
			{
				propertyDescriptorList.Add(new CogIndexedPropertyDescriptor(indexedPropertyInfo, typeof(CogIndexableCollection<T>), new object[] { i }));
			}

			return (new PropertyDescriptorCollection(propertyDescriptorList.ToArray()));
		}

		#endregion Inner Object Property Support

		#region Other Supporting Members

		/// <summary>
		/// This methods catches the Cleared event raised for the inner collection and
		/// forwards it to this as having changed the Item and Count flags.  This will cause pointer
		/// updates (at least) to take place.
		/// </summary>
		protected override void OnCleared()
		{
			// Suspending Changed events makes the base notification and the Count and Item flags
			// arrive together as a single Changed event when the suspender is disposed.
			using (new CogChangedEventSuspender(this))
			{
				base.OnCleared();
				OnChanged(SfCount + SfItem);
			}
		}

		/// <summary>
		/// This method catches the InsertedItem event raised for the inner collection and
		/// forwards it to this as having changed the Item and Count flags.  This will cause
		/// pointer updates (at least) to take place.
		/// </summary>
		/// <param name="index">the index of the graphic being added to the collection</param>
		/// <param name="value">the graphic being added to the collection</param>
		protected override void OnInsertedItem(int index, object value)
		{
			using (new CogChangedEventSuspender(this))
			{
				base.OnInsertedItem(index, value);
				// Insertion changes both the size and the item positions, so both flags are
				// raised; SfCount + SfItem is 6.
				OnChanged(SfCount + SfItem);
			}
		}

		/// <summary>
		/// This method catches the RemovedItem event raised for the inner collection and
		/// forwards it to this as having changed the Item and Count flags.  This will cause
		/// pointer updates (at least) to take place.
		/// </summary>
		/// <param name="index">the index of the graphic being removed from the collection</param>
		/// <param name="value">the graphic being removed from the collection</param>
		protected override void OnRemovedItem(int index, object value)
		{
			using (new CogChangedEventSuspender(this))
			{
				base.OnRemovedItem(index, value);
				OnChanged(SfCount + SfItem);
			}
		}

		/// <summary>
		/// This method catches the ReplacedItem event raised for the inner collection and
		/// forwards it to this as having changed the Item flag.  This will cause
		/// pointer updates (at least) to take place.
		/// </summary>
		/// <param name="index">the index of the graphic being replaced in the collection</param>
		/// <param name="oldValue">the original graphic</param>
		/// <param name="newValue">the new graphic</param>
		protected override void OnReplacedItem(int index, object oldValue, object newValue)
		{
			using (new CogChangedEventSuspender(this))
			{
				base.OnReplacedItem(index, oldValue, newValue);
				// A replacement leaves the size unchanged, so only the Item flag is raised.
				OnChanged(SfItem);
			}
		}

		/// <summary>
		/// This method catches the MovedItem event raised for the inner collection and
		/// forwards it to this as having changed the Item flag.  This will cause
		/// pointer updates (at least) to take place.
		/// </summary>
		/// <param name="fromIndex">the index of the graphic being moved from the collection</param>
		/// <param name="toIndex">the index of the graphic being moved to in the collection</param>
		protected override void OnMovedItem(int fromIndex, int toIndex)
		{
			using (new CogChangedEventSuspender(this))
			{
				base.OnMovedItem(fromIndex, toIndex);
				// A move reorders items without changing the count, so only the Item flag is
				// raised.
				OnChanged(SfItem);
			}
		}

		#endregion Other Supporting Members

		#region Serializable Item Setter

		/// <summary>
		/// Holds the inner list so that the item setter can be serialized.
		/// </summary>
		/// <typeparam name="U"></typeparam>
		[Serializable]
		protected partial class SerializableDelegate<U> where U : IList<T>, ICogCollectionEvents
		{
			private U _inner;

			public SerializableDelegate(U inner)
			{
				_inner = inner;
			}

			/// <summary>
			/// Value types compare by value with the default comparer; reference types compare by
			/// identity, so two equal but distinct objects count as different.
			/// </summary>
			private static bool SameRefOrEqualVal(T value1, T value2)
			{
				if (typeof(T).IsValueType)
				{
					return EqualityComparer<T>.Default.Equals(value1, value2);
				}
				else
				{
					return ReferenceEquals(value1, value2);
				}
			}

		}

		#endregion Serializable Item Setter

	}
}
