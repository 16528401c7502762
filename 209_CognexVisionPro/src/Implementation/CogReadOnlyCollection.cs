/*
 * Provides three generic wrappers that expose a list of items as read-only through IList<T>, plus
 * an int specialization. Each wrapper holds a ReadOnlyCollection<T> in mInnerList, which a
 * constructor sets. Every read member forwards to that collection. The mutating IList<T> and
 * ICollection<T> members can only be reached through the interface, and they forward to the inner
 * collection's own explicit implementations, which reject changes. The three variants differ only
 * in their base class and in whether mInnerList takes part in serialization. Each variant
 * overrides GetProperties so that a property grid lists one indexed entry per element after the
 * base class's properties.
 */
namespace Cognex.VisionPro.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.Serialization;

    /// <exclude/>
    /// <exclude/>
    [Serializable]
    public class CogReadOnlyCollection<T> : CogSerializableObjectBase, IList<T>
    {
        /// <exclude/>
        protected ReadOnlyCollection<T> mInnerList;

        /// <exclude/>        
        protected CogReadOnlyCollection()
        {
            // Zero capacity: the default wrapper is empty and stays so, since nothing in this
            // class can add to it; a derived class has to replace mInnerList to hold items.
            this.mInnerList = new ReadOnlyCollection<T>(new List<T>(0));
        }

        /// <exclude/>        
        protected CogReadOnlyCollection(params T[] items)
        {
            // The params array is copied into a new List<T>, so later writes to the caller's array
            // do not show through the wrapper.
            List<T> lst = new List<T>(items);
            this.mInnerList = new ReadOnlyCollection<T>(lst);
        }

        /// <exclude/>        
        protected CogReadOnlyCollection(List<T> items)
        {
            // The caller's list is wrapped, not copied: ReadOnlyCollection<T> reads through to it,
            // so later changes the caller makes to that list, including its Count, are visible
            // here.
            this.mInnerList = new ReadOnlyCollection<T>(items);
        }



#region ISerializable

        /// <exclude/>        
        protected CogReadOnlyCollection(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }        

#endregion

        #region IList<T> Members

        /// <exclude/>        
        public virtual int IndexOf(T item)
        {
            return this.mInnerList.IndexOf(item);
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public virtual T this[int index]
        {
            // An index below zero, or at or past Count, makes the inner collection throw
            // ArgumentOutOfRangeException.
            get { return this.mInnerList[index]; }
        }

        /// <exclude/>        
        public virtual bool Contains(T value)
        {
            return this.mInnerList.Contains(value);
        }

        /// <exclude/>        
        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            // A null array, a negative arrayIndex, or too little room from arrayIndex onward is
            // rejected by the inner collection's CopyTo.
            this.mInnerList.CopyTo(array, arrayIndex);
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public virtual int Count
        {
            get { return this.mInnerList.Count; }
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.All)]
        public virtual T[] ToArray()
        {
            // Returns a fresh array on each call, in list order; an empty collection gives a
            // zero-length array rather than null, and writing into the array does not alter the
            // collection.
            T[] pointArray = new T[this.mInnerList.Count];
            this.mInnerList.CopyTo(pointArray, 0);
            return pointArray;
        }

        int IList<T>.IndexOf(T item)
        {
            return this.mInnerList.IndexOf(item);
        }

        /// <summary>
        /// Mutating members are reachable only by casting to IList&lt;T&gt; or
        /// ICollection&lt;T&gt;; each forwards to ReadOnlyCollection&lt;T&gt;'s explicit
        /// implementation, which throws NotSupportedException, so the contents cannot change
        /// through this type.
        /// </summary>
        void IList<T>.Insert(int index, T item)
        {
            ((IList<T>)this.mInnerList).Insert(index, item);
        }

        void IList<T>.RemoveAt(int index)
        {
            ((IList<T>)this.mInnerList).RemoveAt(index);
        }

        T IList<T>.this[int index]
        {
            get
            {
                return this.mInnerList[index];
            }
            // The setter exists only to satisfy IList<T>; like Insert and RemoveAt, it ends in
            // NotSupportedException.
            set
            {
                ((IList<T>)this.mInnerList)[index] = value;
            }
        }

        void ICollection<T>.Add(T item)
        {
            ((ICollection<T>)this.mInnerList).Add(item);
        }

        void ICollection<T>.Clear()
        {
            ((ICollection<T>)this.mInnerList).Clear();
        }

        bool ICollection<T>.IsReadOnly
        {
            get
            {
                // Always true, because the inner object is a ReadOnlyCollection<T>.
                return ((ICollection<T>)this.mInnerList).IsReadOnly;
            }
        }

        bool ICollection<T>.Remove(T item)
        {
            return ((ICollection<T>)this.mInnerList).Remove(item);
        }

        /// <summary>
        /// Enumeration reads through the inner collection, so if the owner of a wrapped
        /// List&lt;T&gt; changes it during a foreach, the list's enumerator throws
        /// InvalidOperationException.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return ((IEnumerable<T>)this.mInnerList).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)this.mInnerList).GetEnumerator();
        }

        #endregion

        /// <exclude/>        
        protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The base descriptors come first and are kept unchanged; the element entries are
            // appended after them.
            PropertyDescriptorCollection props = base.GetProperties(attributes);

            List<PropertyDescriptor> list = new List<PropertyDescriptor>(props.Count);

            foreach (PropertyDescriptor pd in props)
            {
                list.Add(pd);
            }

            PropertyInfo itemProp = null;

            // Reflection runs on the runtime type, so a derived class's public indexer is
            // considered; the explicit IList<T> indexer is non-public and has a different name, so
            // it is not among the results.
            PropertyInfo[] myprops = GetType().GetProperties();
            foreach (PropertyInfo pinfo in myprops)
            {
                if (pinfo.Name == "Item")
                {
                    ParameterInfo[] pis = pinfo.GetIndexParameters();

                    // The first property named Item with exactly one int index parameter is taken;
                    // indexers with another key type or more parameters are skipped.
                    if (pis.Length == 1 && pis[0].ParameterType == typeof(int))
                    {
                        itemProp = pinfo;
                        break;
                    }
                }
            }

            // Add a PropertyDescriptor for each of the elements in this collection. This enables the property grid 
            // to show this object's indexer contents.
            for (int i = 0; i < this.mInnerList.Count; i++)
            {
                // Adds one descriptor per element, each bound to itemProp with its index as the
                // single argument. With Count 3 and two base properties, the result holds five
                // descriptors, the last three for indexes 0, 1 and 2. An empty collection adds
                // none.
                list.Add(new CogIndexedPropertyDescriptor(itemProp, typeof(CogReadOnlyCollection<T>), new object[] { i }));
            }

            return new PropertyDescriptorCollection(list.ToArray());
        }
    }


    /// <exclude/>    
    [Serializable]
    public class CogReadOnlyCollectionWithCustomSerialization<T> : CogSerializableObjectBase, IList<T>
    {
        /// <exclude/>        
        [NonSerialized]
        protected ReadOnlyCollection<T> mInnerList;

        /// <exclude/>        
        protected CogReadOnlyCollectionWithCustomSerialization()
        {
            // mInnerList is NonSerialized in this variant, and the serialization constructor
            // leaves it unset, so derived deserialization code must assign it before any member
            // here is used.
            this.mInnerList = new ReadOnlyCollection<T>(new List<T>(0));
        }

        /// <exclude/>        
        protected CogReadOnlyCollectionWithCustomSerialization(params T[] items)
        {
            List<T> lst = new List<T>(items);
            this.mInnerList = new ReadOnlyCollection<T>(lst);
        }

        /// <exclude/>        
        protected CogReadOnlyCollectionWithCustomSerialization(List<T> items)
        {
            // As in the other variants, this list is wrapped rather than copied.
            this.mInnerList = new ReadOnlyCollection<T>(items);
        }



		#region ISerializable

		/// <exclude/>        
		protected CogReadOnlyCollectionWithCustomSerialization(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}        

        #endregion
        #region IList<T> Members

        /// <exclude/>        
        public virtual int IndexOf(T item)
        {
            return this.mInnerList.IndexOf(item);
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public virtual T this[int index]
        {
            get { return this.mInnerList[index]; }
        }

        /// <exclude/>        
        public virtual bool Contains(T value)
        {
            return this.mInnerList.Contains(value);
        }

        /// <exclude/>        
        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            this.mInnerList.CopyTo(array, arrayIndex);
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public virtual int Count
        {
            get { return this.mInnerList.Count; }
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.All)]
        public virtual T[] ToArray()
        {
            // Same copy-out as the serializable variant: a new array per call, zero-length when
            // empty.
            T[] pointArray = new T[this.mInnerList.Count];
            this.mInnerList.CopyTo(pointArray, 0);
            return pointArray;
        }

        int IList<T>.IndexOf(T item)
        {
            return this.mInnerList.IndexOf(item);
        }

        /// <summary>
        /// The inner ReadOnlyCollection&lt;T&gt; rejects this at run time with
        /// NotSupportedException, as it does RemoveAt, the indexer setter, Add, Clear and Remove
        /// below.
        /// </summary>
        void IList<T>.Insert(int index, T item)
        {
            ((IList<T>)this.mInnerList).Insert(index, item);
        }

        void IList<T>.RemoveAt(int index)
        {
            ((IList<T>)this.mInnerList).RemoveAt(index);
        }

        T IList<T>.this[int index]
        {
            get
            {
                return this.mInnerList[index];
            }
            set
            {
                ((IList<T>)this.mInnerList)[index] = value;
            }
        }

        void ICollection<T>.Add(T item)
        {
            ((ICollection<T>)this.mInnerList).Add(item);
        }

        void ICollection<T>.Clear()
        {
            ((ICollection<T>)this.mInnerList).Clear();
        }

        bool ICollection<T>.IsReadOnly
        {
            get
            {
                return ((ICollection<T>)this.mInnerList).IsReadOnly;
            }
        }

        bool ICollection<T>.Remove(T item)
        {
            return ((ICollection<T>)this.mInnerList).Remove(item);
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return ((IEnumerable<T>)this.mInnerList).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)this.mInnerList).GetEnumerator();
        }

        #endregion

        /// <exclude/>        
        protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Builds the same grid view as CogReadOnlyCollection<T>: the base descriptors followed
            // by one indexed descriptor per current element.
            PropertyDescriptorCollection props = base.GetProperties(attributes);

            List<PropertyDescriptor> list = new List<PropertyDescriptor>(props.Count);

            foreach (PropertyDescriptor pd in props)
            {
                list.Add(pd);
            }

            PropertyInfo itemProp = null;

            PropertyInfo[] myprops = GetType().GetProperties();
            foreach (PropertyInfo pinfo in myprops)
            {
                if (pinfo.Name == "Item")
                {
                    ParameterInfo[] pis = pinfo.GetIndexParameters();

                    if (pis.Length == 1 && pis[0].ParameterType == typeof(int))
                    {
                        itemProp = pinfo;
                        break;
                    }
                }
            }

            // Add a PropertyDescriptor for each of the elements in this collection. This enables the property grid 
            // to show this object's indexer contents.
            for (int i = 0; i < this.mInnerList.Count; i++)
            {
                // The owner type passed is this generic class, not the runtime type, even when
                // GetType() above found a derived indexer.
                list.Add(new CogIndexedPropertyDescriptor(itemProp, typeof(CogReadOnlyCollectionWithCustomSerialization<T>), new object[] { i }));
            }

            return new PropertyDescriptorCollection(list.ToArray());
        }
    }


	// CogReadOnlyCollectionNonSerializable<T> is similar to CogReadOnlyCollection<T> 
	// except that this class is not serializable

	/// <exclude/>    
	public class CogReadOnlyCollectionNonSerializable<T> : CogObjectBase, IList<T>
	{
        /// <exclude/>        
        protected ReadOnlyCollection<T> mInnerList;

        /// <exclude/>        
        protected CogReadOnlyCollectionNonSerializable()
        {
            // Starts empty with zero capacity; a derived class must replace mInnerList to hold
            // items.
            this.mInnerList = new ReadOnlyCollection<T>(new List<T>(0));
        }

        /// <exclude/>        
        protected CogReadOnlyCollectionNonSerializable(params T[] items)
        {
            // Copies the array, so the wrapper does not see later writes to it.
            List<T> lst = new List<T>(items);
            this.mInnerList = new ReadOnlyCollection<T>(lst);
        }

        /// <exclude/>        
        protected CogReadOnlyCollectionNonSerializable(List<T> items)
        {
            // Wraps the caller's list directly; changes made through that list later show up here.
            this.mInnerList = new ReadOnlyCollection<T>(items);
        }



        #region IList<T> Members

        /// <exclude/>        
        public virtual int IndexOf(T item)
        {
            return this.mInnerList.IndexOf(item);
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public virtual T this[int index]
        {
            get { return this.mInnerList[index]; }
        }

        /// <exclude/>        
        public virtual bool Contains(T value)
        {
            return this.mInnerList.Contains(value);
        }

        /// <exclude/>        
        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            this.mInnerList.CopyTo(array, arrayIndex);
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.Typical)]
		public virtual int Count
        {
            get { return this.mInnerList.Count; }
        }

        /// <exclude/>        
        [CogFilterThreshold(CogFilterThresholdConstants.All)]
        public virtual T[] ToArray()
        {
            T[] pointArray = new T[this.mInnerList.Count];
            this.mInnerList.CopyTo(pointArray, 0);
            return pointArray;
        }

        int IList<T>.IndexOf(T item)
        {
            return this.mInnerList.IndexOf(item);
        }

        /// <summary>
        /// Throws NotSupportedException from the inner collection; the list cannot grow or shrink
        /// through this class.
        /// </summary>
        void IList<T>.Insert(int index, T item)
        {
            ((IList<T>)this.mInnerList).Insert(index, item);
        }

        void IList<T>.RemoveAt(int index)
        {
            ((IList<T>)this.mInnerList).RemoveAt(index);
        }

        T IList<T>.this[int index]
        {
            get
            {
                return this.mInnerList[index];
            }
            set
            {
                ((IList<T>)this.mInnerList)[index] = value;
            }
        }

        void ICollection<T>.Add(T item)
        {
            ((ICollection<T>)this.mInnerList).Add(item);
        }

        void ICollection<T>.Clear()
        {
            ((ICollection<T>)this.mInnerList).Clear();
        }

        bool ICollection<T>.IsReadOnly
        {
            get
            {
                return ((ICollection<T>)this.mInnerList).IsReadOnly;
            }
        }

        bool ICollection<T>.Remove(T item)
        {
            return ((ICollection<T>)this.mInnerList).Remove(item);
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return ((IEnumerable<T>)this.mInnerList).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)this.mInnerList).GetEnumerator();
        }

        #endregion

        /// <exclude/>        
        protected override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection props = base.GetProperties(attributes);

            List<PropertyDescriptor> list = new List<PropertyDescriptor>(props.Count);

            foreach (PropertyDescriptor pd in props)
            {
                list.Add(pd);
            }

            PropertyInfo itemProp = null;

            PropertyInfo[] myprops = GetType().GetProperties();
            foreach (PropertyInfo pinfo in myprops)
            {
                // Matches the public int indexer declared here or by a derived class; if there is
                // no match, itemProp stays null and is still passed to each descriptor.
                if (pinfo.Name == "Item")
                {
                    ParameterInfo[] pis = pinfo.GetIndexParameters();

                    if (pis.Length == 1 && pis[0].ParameterType == typeof(int))
                    {
                        itemProp = pinfo;
                        break;
                    }
                }
            }

            // Add a PropertyDescriptor for each of the elements in this collection. This enables the property grid 
            // to show this object's indexer contents.
            for (int i = 0; i < this.mInnerList.Count; i++)
            {
                // Each element's descriptor carries its index boxed in a one-element array.
                list.Add(new CogIndexedPropertyDescriptor(itemProp, typeof(CogReadOnlyCollectionNonSerializable<T>), new object[] { i }));
            }

            return new PropertyDescriptorCollection(list.ToArray());
        }
	}


	/// <exclude/>
    [Serializable]
    public class CogReadOnlyIntCollection : CogReadOnlyCollection<int>
    {
        /// <exclude/>        
        public CogReadOnlyIntCollection()
        {
        }

        /// <exclude/>        
        public CogReadOnlyIntCollection(List<int> items) : base(items)
        {
        }

        /// <exclude/>        
        public CogReadOnlyIntCollection(CogReadOnlyIntCollection other)
        {
            // A null source is rejected before any state changes; the parameterless base
            // constructor has already set an empty list, which the next line replaces.
            if (other == null)
                throw new ArgumentNullException("other");
            // Enumerates the source into a new List<int>, so this collection owns its own copy and
            // does not follow later changes to the source's underlying list; a source of 4 items
            // gives Count 4 here.
            this.mInnerList = new List<int>(other).AsReadOnly();
        }



		#region ISerializable

		/// <exclude/>        
		public CogReadOnlyIntCollection(
			SerializationInfo info,
			StreamingContext context)
			: base(info, context)
		{
		}
		#endregion
	}
}
