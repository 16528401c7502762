using System;
using System.Collections;
using System.Collections.Generic;

namespace Cognex.Telvaren.Net.Implementation.Attributes
{
    /// <summary>
    /// This is an attribute dictionary that consturcts NetworkDeviceAttributes from a
    /// List of CogNamerRecordLists. CogNamerRecordLists are created when a packet is received for 
    /// device discovery and represent the attributes an ANamer respond with
    /// about a device.  This makes the matching between technical specifications and
    /// the sdk seemless.  
    /// Please note only one instance of an attribute cen exist.  If more than one exist
    /// for whatever reason the previous will be overwritten.
    /// </summary>
    [Serializable]
    [CLSCompliant(false)]
    public class TelvarenNetworkDeviceAttributeDictionary : INetworkDeviceAttributeProvider
    {
        /// <summary>
        /// Holds at most one attribute per type.
        /// </summary>
        private readonly Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute> _dictionary;

        public TelvarenNetworkDeviceAttributeDictionary( TelvarenNetworkDeviceAttributeDictionary dictionary )
        {
            // Copies the map, but the attribute objects are shared with the source.
            _dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>( dictionary._dictionary );
        }

        /// <summary>
        /// Built through Add, so a provider that yields two attributes of the same type throws
        /// ArgumentException. A record list with repeated record types does exactly that.
        /// </summary>
        public TelvarenNetworkDeviceAttributeDictionary( INetworkDeviceAttributeProvider dictionary )
        {
            _dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>();
            foreach ( TelvarenNetworkDeviceAttribute attr in dictionary )
            {
                Add( attr );
            }
        }

        public TelvarenNetworkDeviceAttributeDictionary()
        {
            _dictionary = new Dictionary<TelvarenCogNamerAttributeType, TelvarenNetworkDeviceAttribute>();
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the type is already present. Merge is the
        /// path that replaces an existing attribute.
        /// </summary>
        public void Add( TelvarenNetworkDeviceAttribute attr )
        {
            _dictionary.Add( attr.AttributeType, attr );
        }

        /// <summary>
        /// Indexer property allows the user to access the value of an
	    /// specific attribute.
        /// </summary>
        /// <param name="name">
        /// The name of the attribute whose values we want.
        /// </param>
        /// <returns>
        /// An object containing the value of the attribute.
        /// </returns>
        public TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType name]
        {
            get
            {
                TelvarenNetworkDeviceAttribute val;
                // An absent type yields null instead of KeyNotFoundException.
                _dictionary.TryGetValue( name, out val );
                return val;
            }
        }

        /// <summary>
        /// Checks to see if attribute sets a value in this instance of NetworkDeviceAttribute.
        /// The attribute union is a 'bag' so to speak of values.  Only when the index is accessed
        /// will try to retrieve it in a type safe manner.
        /// </summary>
        /// <param name="name">The attribute being queried</param>
        /// <returns>true if the attribute value is valid for this device false otherwise</returns>
        public bool Contains( TelvarenCogNamerAttributeType name )
        {
            return _dictionary.ContainsKey( name );
        }

        /// <summary>
        /// Merges in attributes from another attribute provider, updating any values that don't
        /// match with new values from the provider. The return value is true if changes were made
        /// to the attribute list, false otherwise.
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
        public bool Merge( INetworkDeviceAttributeProvider attributes )
        {
            // The attribute's Equals decides whether an update happens, so a HostName that differs
            // only in case is kept as is. Attributes missing from the argument are never removed.
            bool changed = false;
            foreach ( TelvarenNetworkDeviceAttribute attr in attributes )
            {
                bool exists = Contains( attr.AttributeType );
                if ( exists && !this[attr.AttributeType].Equals( attr ) )
                {
                    // The old entry is removed first because Add throws on an existing key.
                    _dictionary.Remove( attr.AttributeType );
                    exists = false;
                }
                if ( !exists )
                {
                    changed = true;
                    Add( attr );
                }
            }
            // True if any attribute was added or replaced. When the argument holds a type twice
            // with different values, the later one wins.
            return changed;
        }

        /// <summary>
        /// The number of valid attributes in this bag.
        /// </summary>
        /// <returns></returns>
        public int Count
        {
            get { return _dictionary.Count; }
        }

        /// <summary>
        /// Set up iteration so NetworkDeviceInfo can be used in foreach statements
        /// </summary>
        public IEnumerator<TelvarenNetworkDeviceAttribute> GetEnumerator()
        {
            // The order of Dictionary values is not specified.
            return _dictionary.Values.GetEnumerator();
        }

        /// <summary>
        /// Set up iteration so NetworkDeviceInfo can be used in foreach statements
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _dictionary.Values.GetEnumerator();
        }
    }
}
