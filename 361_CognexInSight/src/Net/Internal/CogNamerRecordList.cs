/*
 * Holds namer records tagged by record type and lets callers read them as network device
 * attributes. Every lookup follows the same path: the attribute name is mapped to a record type
 * with CogNamerRecord.GetRecordType, FindRecord returns the first record of that type, and
 * GetAttribute converts that record. The provider returned by GetAttributes keeps a reference to
 * this same list rather than a copy, so records added later show up in its lookups, Count and
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Net.Internal
{
	internal class CogNamerRecordList : List<CogNamerRecord>
	{
		public CogNamerRecordList()
      : base() { }

		public CogNamerRecordList(int size)
			: base(size) { }

		/// <summary>
		/// Linear scan that returns the earliest match. If a type was added twice, the later record
		/// is never found here. Returns null on an empty list or when there is no match.
		/// </summary>
		public CogNamerRecord FindRecord(CogNamerRecordType type)
		{
			foreach (CogNamerRecord record in this)
			{
				if (record.RecordType == type)
				{
					return record;
				}
			}
			return null;
		}

    /// <summary>
    /// Duplicate types are not rejected. The new record is appended at the end, so FindRecord still
    /// returns any earlier record of the same type.
    /// </summary>
    public CogNamerRecord Add(CogNamerRecordType type, byte[] data)
    {
			CogNamerRecord newRecord = new CogNamerRecord(type, data);
			Add(newRecord);
      return newRecord;
    }

		public CogNamerRecord Add(CogNamerRecordType type, string data)
		{
			CogNamerRecord newRecord = new CogNamerRecord(type, data);
			Add(newRecord);
			return newRecord;
		}

		public Cognex.InSight.Net.Attributes.INetworkDeviceAttributeProvider GetAttributes()
    {
			return new RecordListAttributeProvider(this);
    }

		/// <summary>
		/// Returns null rather than throwing when no record of the mapped type is present.
		/// </summary>
		public Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttribute GetAttribute(Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttributeType name)
		{
			CogNamerRecordType recordType = Net.Internal.CogNamerRecord.GetRecordType(name);
			CogNamerRecord record = FindRecord(recordType);
			if (record != null)
			{
				return record.GetAttribute();
			}
			return null;
		}

		/// <summary>
		/// A live attribute view over the owning list, with name lookups and enumeration of every
		/// record.
		/// </summary>
		[Guid("70C53D38-D5F9-4668-B898-63D6F14EA7FE")]
		class RecordListAttributeProvider : Cognex.InSight.Net.Attributes.INetworkDeviceAttributeProvider
		{
			private readonly CogNamerRecordList mRecords;

			public RecordListAttributeProvider(CogNamerRecordList records)
			{
				mRecords = records;
			}

			public Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttribute this[Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttributeType name]
			{
				get
				{
					CogNamerRecordType recordType = Net.Internal.CogNamerRecord.GetRecordType(name);
					CogNamerRecord record = mRecords.FindRecord(recordType);
					if (record != null)
					{
						return record.GetAttribute();
					}
					return null;
				}
			}

			public bool Contains(Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttributeType name)
			{
				CogNamerRecordType recordType = Net.Internal.CogNamerRecord.GetRecordType(name);
				CogNamerRecord record = mRecords.FindRecord(recordType);
				return (record != null);
			}

			#region IEnumerable Members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new AttributeEnumerator(mRecords);
			}

			#endregion

			#region IEnumerable<CogNetworkDeviceAttribute> Members

			/// <summary>
			/// Counts every record, duplicates of a type included. It can therefore exceed the
			/// number of distinct names the indexer can reach.
			/// </summary>
			public int Count
			{
				get { return mRecords.Count; }
			}

			/// <summary>
			/// Yields one attribute per record in list order, duplicates included.
			/// </summary>
			public IEnumerator<Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttribute> GetEnumerator()
			{
				return new AttributeEnumerator(mRecords);
			}

			#endregion

			/// <summary>
			/// Converts records lazily. GetAttribute runs on each read of Current, so reading
			/// Current twice converts the same record twice.
			/// </summary>
			[Guid("F6220DE4-94E8-43A4-8AB9-18026D59D77D")]
			public class AttributeEnumerator : IEnumerator<Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttribute>
			{
				private readonly IEnumerator<CogNamerRecord> mRecordEnumerator;

				public AttributeEnumerator(CogNamerRecordList records)
				{
					mRecordEnumerator = records.GetEnumerator();
				}

				#region IEnumerator<INetworkDeviceAttribute> Members

				public Cognex.InSight.Net.Attributes.SolmetorNetworkDeviceAttribute Current
				{
					get { return mRecordEnumerator.Current.GetAttribute(); }
				}

				#endregion

				#region IDisposable Members

				public void Dispose()
				{
					this.mRecordEnumerator.Dispose();
				}

				#endregion

				#region IEnumerator Members

				object System.Collections.IEnumerator.Current
				{
					get
					{
						return Current;
					}
				}

				/// <summary>
				/// Forwards to the list's own enumerator, so changing the list during enumeration
				/// raises InvalidOperationException from that enumerator.
				/// </summary>
				public bool MoveNext()
				{
					return mRecordEnumerator.MoveNext();
				}

				public void Reset()
				{
					mRecordEnumerator.Reset();
				}

				#endregion
			}
		}
	}
}
