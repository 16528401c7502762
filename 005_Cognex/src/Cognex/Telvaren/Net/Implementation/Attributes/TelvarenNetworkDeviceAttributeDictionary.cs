/*
 * Holds at most one device attribute per attribute type and exposes them through the provider
 * interface that the networking code reads from. A lookup by type returns null for an absent type.
 * Add rejects a second attribute of a type already held. Merge folds another provider in, and
 * incoming values replace any that differ.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    [Serializable]
    [CLSCompliant(false)]
    public class TelvarenNetworkDeviceAttributeDictionary : INetworkDeviceAttributeProvider
    {
        /// <summary>
        /// Keyed by each attribute's AttributeType; Add is the only insertion path, so each key
        /// always equals its value's AttributeType.
        /// </summary>
        readonly Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute> _dictionary;

        public TelvarenNetworkDeviceAttributeDictionary(TelvarenNetworkDeviceAttributeDictionary dictionary)
        {
            // Copies the entries into a new dictionary, so a later Add or Merge on either instance
            // leaves the other unchanged, while the attribute objects themselves are shared.
            _dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>(dictionary._dictionary);
        }

        public TelvarenNetworkDeviceAttributeDictionary(INetworkDeviceAttributeProvider dictionary)
        {
            _dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>();

            // Each element goes through Add, so a source that yields two attributes of the same
            // type makes this constructor throw ArgumentException.
            foreach (TelvarenNetworkDeviceAttribute attr in dictionary)
            {
                Add(attr);
            }
        }

        public TelvarenNetworkDeviceAttributeDictionary()
        {
            _dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>();
        }

        public void Add(TelvarenNetworkDeviceAttribute attr)
        {
            // Dictionary.Add throws ArgumentException when an attribute of this type is already
            // present; Merge is the way to replace one.
            _dictionary.Add(attr.AttributeType, attr);
        }

        public TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType name]
        {
            get
            {
                TelvarenNetworkDeviceAttribute attr;
                // TryGetValue leaves attr null on a miss, so callers get null rather than
                // KeyNotFoundException and must check before use.
                _dictionary.TryGetValue(name, out attr);
                return attr;
            }
        }

        public bool Contains(TelvarenCogNamerAttributeType name)
        {
            return _dictionary.ContainsKey(name);
        }

        /// <summary>
        /// Returns true when at least one attribute was added or replaced. Example: this holds
        /// HostName "a" and the merged provider holds HostName "A" and a SerialNumber. The host
        /// names compare equal ignoring case, so "a" is kept, SerialNumber is added, and the result
        /// is true.
        /// </summary>
        public bool Merge(INetworkDeviceAttributeProvider attributes)
        {
            bool hadChanges = false;

            foreach (TelvarenNetworkDeviceAttribute attr in attributes)
            {
                bool contains = Contains(attr.AttributeType);

                // If the attribute differs, then the new record wins
                if (contains && !this[attr.AttributeType].Equals(attr))
                {
                    _dictionary.Remove(attr.AttributeType);
                    contains = false;
                }

                if (!contains)
                {
                    hadChanges = true;
                    Add(attr);
                }
            }

            return hadChanges;
        }

        public int Count
        {
            get { return _dictionary.Count; }
        }

        public IEnumerator<TelvarenNetworkDeviceAttribute> GetEnumerator()
        {
            // Values come out in the dictionary's internal order, which is not guaranteed to match
            // insertion order.
            return _dictionary.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _dictionary.Values.GetEnumerator();
        }
    }
}
