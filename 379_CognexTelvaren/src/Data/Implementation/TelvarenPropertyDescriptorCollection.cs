/*
 * Builds a read-only PropertyDescriptorCollection of TelvarenPropertyDescriptor objects, either
 * from one array or by appending new descriptors after a base collection. Lookups by name go
 * through a hash index that is built once in the constructor. The Sort overloads throw
 * NotSupportedException, so the order given at construction is kept.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace Cognex.Telvaren.Data.Implementation
{
    public class TelvarenPropertyDescriptorCollection : PropertyDescriptorCollection
    {
        /// <summary>
        /// Holds the same descriptors as the base list, grouped so that all entries with a given
        /// name hash can be reached as one run of indices.
        /// </summary>
        private readonly TelvarenHashArray _nameLookup = new TelvarenHashArray();

        #region Constructors

        public TelvarenPropertyDescriptorCollection(TelvarenPropertyDescriptor[] properties)
            : base(properties, true)
        {
            // Every descriptor is indexed, including duplicates by name; the indexer then returns
            // whichever of them comes first in the run.
            foreach (var p in properties)
                _nameLookup.Add(p);
        }

        public TelvarenPropertyDescriptorCollection(PropertyDescriptorCollection baseProps, TelvarenPropertyDescriptor[] newProps)
            : this(Combine(baseProps, newProps))
        {
        }

        public TelvarenPropertyDescriptorCollection(PropertyDescriptorCollection baseProps, PropertyDescriptorCollection newProps)
            : this(Combine(baseProps, newProps))
        {
        }

        private static TelvarenPropertyDescriptor[] Combine(PropertyDescriptorCollection baseProps, TelvarenPropertyDescriptor[] newProps)
        {
            var joinedProps = new TelvarenPropertyDescriptor[baseProps.Count + newProps.Length];
            // CopyTo into an TelvarenPropertyDescriptor array throws if any base descriptor is not
            // of that type.
            baseProps.CopyTo(joinedProps, 0);
            // The new descriptors follow the base ones; for example, 3 base and 2 new give a
            // 5-slot array with the new ones at indices 3 and 4.
            Array.Copy(newProps, 0, joinedProps, baseProps.Count, newProps.Length);
            return joinedProps;
        }

        private static TelvarenPropertyDescriptor[] Combine(PropertyDescriptorCollection baseProps, PropertyDescriptorCollection newProps)
        {
            var joinedProps = new TelvarenPropertyDescriptor[baseProps.Count + newProps.Count];
            // Both collections here must hold only TelvarenPropertyDescriptor objects for these
            // copies to succeed.
            baseProps.CopyTo(joinedProps, 0);
            newProps.CopyTo(joinedProps, baseProps.Count);
            return joinedProps;
        }

        #endregion

        #region Fast Property Lookup

        /// <summary>
        /// Gets an instance of TelvarenPropertyDescriptor that has the specified name.
        /// </summary>
        public override PropertyDescriptor this[string name]
        {
            get
            {
                int count;
                // A null name throws NullReferenceException at GetHashCode; count is the number of
                // entries sharing the hash, starting at index first.
                int first = _nameLookup.IndexOfAll(name.GetHashCode(), out count);
                for (int i = 0; i < count; i++)
                {
                    TelvarenPropertyDescriptor p = (TelvarenPropertyDescriptor)_nameLookup[first + i];
                    // Names are compared because different names can share a hash code; string
                    // equality here is ordinal and case-sensitive.
                    if (p.Name == name)
                        return p;
                }
                // Returns null rather than throwing when nothing matches.
                return null;
            }
        }

        #endregion

        #region Stubs for mutator methods

        [EditorBrowsable(EditorBrowsableState.Never)]
        private int Add(PropertyDescriptor value)
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void Clear()
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void Insert(int index, PropertyDescriptor value)
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void Remove(PropertyDescriptor value)
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
        #endregion

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PropertyDescriptorCollection Sort()
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PropertyDescriptorCollection Sort(string[] names)
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PropertyDescriptorCollection Sort(string[] names, IComparer comparer)
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PropertyDescriptorCollection Sort(IComparer comparer)
        {
            throw new NotSupportedException();
        }

    }
}
