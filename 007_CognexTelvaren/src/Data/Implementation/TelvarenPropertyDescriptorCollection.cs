/*
 * Provides a read-only collection of property descriptors with a name index kept alongside the
 * base list. The constructors can append new descriptors to an existing collection; all entries
 * are copied into one TelvarenPropertyDescriptor array, base entries first. That array fills both
 * the read-only base list and the index. The name indexer asks the index for the run of entries
 * that share the name's hash code, then compares names exactly. The mutator methods are hidden so
 * that the list and the index stay matched.
 */
using System;
using System.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <exclude />
    public class TelvarenPropertyDescriptorCollection : PropertyDescriptorCollection
    {
        /// <summary>
        /// Filled once, in the constructor, from the same array given to the base list, and never
        /// changed afterwards.
        /// </summary>
        private readonly TelvarenHashArray _nameLookup = new TelvarenHashArray();

        /// <summary>
        /// The true argument makes the base collection read-only.
        /// </summary>
        public TelvarenPropertyDescriptorCollection(TelvarenPropertyDescriptor[] properties) : base(properties, true)
        {
            foreach (var property in properties)
            {
                _nameLookup.Add(property);
            }
        }

        public TelvarenPropertyDescriptorCollection(PropertyDescriptorCollection baseProps, TelvarenPropertyDescriptor[] newProps)
            : this(Combine(baseProps, newProps))
        {
        }

        public TelvarenPropertyDescriptorCollection(PropertyDescriptorCollection baseProps, PropertyDescriptorCollection newProps)
            : this(Combine(baseProps, newProps))
        {
        }

        private static TelvarenPropertyDescriptor[] Combine(PropertyDescriptorCollection baseProps,
                                                       TelvarenPropertyDescriptor[] newProps)
        {
            // Each base entry must be an TelvarenPropertyDescriptor, otherwise CopyTo into this
            // typed array fails.
            var combined = new TelvarenPropertyDescriptor[baseProps.Count + newProps.Length];
            baseProps.CopyTo(combined, 0);
            // New descriptors follow the base ones, so the base order is kept at the front of the
            // combined list.
            Array.Copy(newProps, 0, combined, baseProps.Count, newProps.Length);
            return combined;
        }

        private static TelvarenPropertyDescriptor[] Combine(PropertyDescriptorCollection baseProps,
                                                       PropertyDescriptorCollection newProps)
        {
            var combined = new TelvarenPropertyDescriptor[baseProps.Count + newProps.Count];
            baseProps.CopyTo(combined, 0);
            // Copying into the typed array requires every entry of both collections to be a
            // TelvarenPropertyDescriptor.
            newProps.CopyTo(combined, baseProps.Count);
            return combined;
        }

        public override PropertyDescriptor this[string name]
        {
            get
            {
                int count;
                // A null name throws before any lookup. For example, if two descriptors share a
                // name's hash code, count is 2 and both are checked by name.
                var start = _nameLookup.IndexOfAll(name.GetHashCode(), out count);
                for (var i = 0; i < count; i++)
                {
                    // The cast holds because only TelvarenPropertyDescriptor entries are ever put
                    // into the index.
                    var candidate = (TelvarenPropertyDescriptor) _nameLookup[start + i];
                    if (candidate.Name == name)
                    {
                        return candidate;
                    }
                }
                // An unknown name returns null rather than throwing.
                return null;
            }
        }

        /// <summary>
        /// The base list is read-only and the private new members hide the mutators, because a change to the base list would leave
        /// the name index out of step.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private new int Add(PropertyDescriptor value)
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private new void Clear()
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private new void Insert(int index, PropertyDescriptor value)
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private new void Remove(PropertyDescriptor value)
        {
            throw new NotSupportedException();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private new void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
    }
}
