/*
 * Holds the records of one discovery packet in the order they were added and exposes them as
 * device attributes. FindRecord scans for the first record of a type. GetAttribute and the
 * provider's indexer and Contains first map an attribute name to a record type through
 * CogNamerRecord's name-matched table, then search. The provider returned by GetAttributes wraps
 * the list itself, and its enumerator decodes each record into an attribute only when Current is
 * read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Net.Attributes;

namespace Cognex.InSight.Net.Internal
{
  // List of NameServer records, sorted by order of addition
  internal class CogNamerRecordList : List<CogNamerRecord>
  {
    public CogNamerRecordList() : base()
    {}

    public CogNamerRecordList( int size )
      : base(size)
    {}

    public CogNamerRecord FindRecord( CogNamerRecordType type )
    {
      // Linear scan that returns the first record of that type, or null when none exists.
      foreach(CogNamerRecord rec in this) 
      {
        if( rec.RecordType == type ) return rec;
      }
      return null;
    }

    [SuppressMessage( "Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId="0", Justification="The data array is saved for future disposal checks to ensure that it is not disposed." )]
    public CogNamerRecord Add( CogNamerRecordType type, byte[] data )
    {
      CogNamerRecord rec = new CogNamerRecord( type, data );
      base.Add( rec );
      return rec;
    }

    public CogNamerRecord Add( CogNamerRecordType type, string data )
    {
      CogNamerRecord rec = new CogNamerRecord( type, data );
      base.Add( rec );
      return rec;
    }

    public INetworkDeviceAttributeProvider GetAttributes()
    {
      // The provider keeps a reference to this list, not a copy, so records added later show up
      // through it.
      return new RecordListAttributeProvider(this);
    }

		//--------------

    // utility method to find querried attribute and convert its record value into its corresponding attribute value
    public SolmetorNetworkDeviceAttribute GetAttribute(SolmetorNetworkDeviceAttributeType name )
    {
      // The Dictionary lookup throws KeyNotFoundException for an attribute name with no same-named
      // record type, before any search happens.
      CogNamerRecordType type = CogNamerRecord.GetRecordType(name);
      CogNamerRecord rec = this.FindRecord(type);
      // A name that maps to a type but has no record in the list yields null.
      if( rec==null ) return null;
      return rec.GetAttribute();
    }

		[System.Runtime.InteropServices.GuidAttribute("70C53D38-D5F9-4668-B898-63D6F14EA7FE")]
		private class RecordListAttributeProvider : INetworkDeviceAttributeProvider, IEnumerable<SolmetorNetworkDeviceAttribute>
    {
      private readonly CogNamerRecordList mRecords;

      public RecordListAttributeProvider(CogNamerRecordList records)
      {
        mRecords = records;
      }

      public SolmetorNetworkDeviceAttribute this[SolmetorNetworkDeviceAttributeType name]
      {
        get
        {
          var type = CogNamerRecord.GetRecordType(name);
          var rec = mRecords.FindRecord(type);
          if (rec == null) { return null; }
          return rec.GetAttribute();
        }
      }

      // utility method to determine whether a particular attribute's record type exists in the packet
      public bool Contains(SolmetorNetworkDeviceAttributeType name)
      {
        var type = CogNamerRecord.GetRecordType(name);
        var rec = mRecords.FindRecord(type);
        return !(rec == null);
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return new AttributeEnumerator( mRecords );
      }

			[System.Runtime.InteropServices.GuidAttribute("F6220DE4-94E8-43A4-8AB9-18026D59D77D")]
			public class AttributeEnumerator : IEnumerator<SolmetorNetworkDeviceAttribute>
      {
        private readonly IEnumerator<CogNamerRecord> mRecordEnumerator;

        public AttributeEnumerator( CogNamerRecordList records )
        {
          mRecordEnumerator = records.GetEnumerator();
        }
      
        public SolmetorNetworkDeviceAttribute Current
        {
          get
          {
            CogNamerRecord rec = mRecordEnumerator.Current;
            // Each read of Current decodes the record again and returns a newly built attribute
            // object.
            return rec.GetAttribute();
          }
        }

        public void Dispose()
        {
          mRecordEnumerator.Dispose();
        }

        object IEnumerator.Current
        {
          get
          {
            return Current;
          }
        }

        public bool MoveNext()
        {
          // Advances the list's own enumerator, so changing the list during enumeration makes this
          // throw.
          return ((IEnumerator)mRecordEnumerator).MoveNext();
        }

        public void Reset()
        {
          ((IEnumerator)mRecordEnumerator).Reset();
        }
      }

			public int Count
      {
        get
        {
          // Counts every record, including those whose type decodes to an unknown attribute.
          return mRecords.Count;
        }
      }

      public IEnumerator<SolmetorNetworkDeviceAttribute> GetEnumerator()
      {
        return new AttributeEnumerator(mRecords);
      }
    }
  }
}
