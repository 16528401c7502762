/*
 * Keeps a packet's records in order and offers lookup by type, adding from raw bytes or text, and
 * attribute views. GetAttributes returns a live wrapper over this same list rather than a
 * snapshot. Each indexer read, Contains call or enumeration step goes back to the records and runs
 * FromRecord again, so every read builds a new attribute object and later changes to the list show
 * through.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// A list of CogNamer records parsed from a packet
    /// </summary>
    [CLSCompliant(false)]
    public class TelvarenCogNamerRecordList : List<TelvarenCogNamerRecord>
    {
        /// <summary>
        /// Create a new empty list.
        /// </summary>
        public TelvarenCogNamerRecordList()
        {
        }

        public TelvarenCogNamerRecordList( int size )
            : base( size )
        {
        }

        /// <summary>
        /// A linear scan that returns the first record of the given type, or null; later duplicates
        /// of that type are never found here.
        /// </summary>
        public TelvarenCogNamerRecord FindRecord( TelvarenCogNamerAttributeType type )
        {
            foreach ( TelvarenCogNamerRecord cr in this )
            {
                if ( cr.RecordType == type )
                {
                    return cr;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the new record so callers can keep it; list order is the order in which a packet
        /// writes its records.
        /// </summary>
        public TelvarenCogNamerRecord Add( TelvarenCogNamerAttributeType type, byte[] data )
        {
            TelvarenCogNamerRecord record = new TelvarenCogNamerRecord( type, data );
            Add( record );
            return record;
        }

        public TelvarenCogNamerRecord Add( TelvarenCogNamerAttributeType type, string data )
        {
            TelvarenCogNamerRecord record = new TelvarenCogNamerRecord( type, data );
            Add( record );
            return record;
        }

        public INetworkDeviceAttributeProvider GetAttributes()
        {
            return new RecordListAttributeProvider( this );
        }

        /// <summary>
        /// Decodes the first matching record on each call, and malformed bytes make FromRecord
        /// throw here.
        /// </summary>
        public TelvarenNetworkDeviceAttribute GetAttribute( TelvarenCogNamerAttributeType type )
        {
            TelvarenCogNamerRecord rec = FindRecord( type );
            if ( rec != null )
            {
                return TelvarenNetworkDeviceAttribute.FromRecord( rec );
            }
            return null;
        }

        private class RecordListAttributeProvider : INetworkDeviceAttributeProvider
        {
            private readonly TelvarenCogNamerRecordList _records;

            public RecordListAttributeProvider( TelvarenCogNamerRecordList records )
            {
                _records = records;
            }

            public TelvarenNetworkDeviceAttribute this[TelvarenCogNamerAttributeType type]
            {
                get
                {
                    TelvarenCogNamerRecord rec = _records.FindRecord( type );
                    if ( rec != null )
                    {
                        return TelvarenNetworkDeviceAttribute.FromRecord( rec );
                    }
                    return null;
                }
            }

            /// <summary>
            /// Only checks presence without decoding, so it stays true even if the record's bytes
            /// cannot be parsed.
            /// </summary>
            public bool Contains( TelvarenCogNamerAttributeType type )
            {
                return _records.FindRecord( type ) != null;
            }
            #region Implementation of IEnumerable

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return new AttributeEnumerator( _records );
            }

            #endregion

            #region Implementation of IEnumerable<TelvarenNetworkDeviceAttribute>

            /// <summary>
            /// Counts every record, including non-attribute ones and duplicate types, so it can
            /// exceed the number of distinct attributes.
            /// </summary>
            public int Count
            {
                get { return _records.Count; }
            }

            public IEnumerator<TelvarenNetworkDeviceAttribute> GetEnumerator()
            {
                return new AttributeEnumerator( _records );
            }

            /// <summary>
            /// Yields one attribute per record in list order, duplicates included; a record with a
            /// type below 32 makes Current throw ArgumentOutOfRangeException.
            /// </summary>
            private class AttributeEnumerator : IEnumerator<TelvarenNetworkDeviceAttribute>
            {
                private readonly IEnumerator<TelvarenCogNamerRecord> _recordEnumerator;

                public AttributeEnumerator( TelvarenCogNamerRecordList records )
                {
                    _recordEnumerator = records.GetEnumerator();
                }

                #region Implementation of IEnumerator

                public TelvarenNetworkDeviceAttribute Current
                {
                    // Decodes on each read, so reading Current twice builds two equal but separate
                    // objects.
                    get { return TelvarenNetworkDeviceAttribute.FromRecord( _recordEnumerator.Current ); }
                }

                public void Dispose()
                {
                    _recordEnumerator.Dispose();
                }

                object System.Collections.IEnumerator.Current
                {
                    get { return Current; }
                }

                public bool MoveNext()
                {
                    // Defers to the List enumerator, which throws if the list has changed since
                    // enumeration began.
                    return _recordEnumerator.MoveNext();
                }

                public void Reset()
                {
                    _recordEnumerator.Reset();
                }

                #endregion
            }

            #endregion
        }
    }
}
