using System;
using System.Collections.Generic;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container for expected results of a Vision Verifier record structure.
	/// </summary>
	public class CogVerificationParamsExpectedOutputsContainer : CogVerificationRecordContainer
	{
		private CogVerificationValueContainer<string> mGrade;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogVerificationParamsExpectedOutputsContainer(ICogRecord record) : base(record)
		{
		}

		/// <summary>
		/// A wrapper for the Grade record subtree.
		/// </summary>
		public CogVerificationValueContainer<string> Grade
		{
			get
			{
				if (mGrade == null)
				{
					mGrade = new CogVerificationValueContainer<string>(mRecord.SubRecords[CogFieldNameConstants.Grade]);
				}

				return mGrade;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsGrade()
        {
            return Contains(CogFieldNameConstants.Grade);
        }
        /// <summary>
        /// Return the names of this container's subrecords
        /// </summary>
        public string[] Keys
        {
            get
            {
                // Keys come in the subrecord collection's iteration order, Grade included.
                List<string> keys = new List<string>();
                foreach (ICogRecord subrecord in this.mRecord.SubRecords)
                {
                    keys.Add(subrecord.RecordKey);
                }
                return keys.ToArray();
            }
        }
		/// <summary>
		/// Add a child.
		/// </summary>
		public void Add(string key, object expectedValue)
		{
			AddExpectedBase(key, expectedValue);
		}

		/// <summary>
		/// Add a child with a relative measurement tolerance.
		/// </summary>
		public void Add(string key, double expectedValue, double range)
		{
			// The tolerance is stored as a Range child of the new expected record; the record is
			// added before the child is attached.
			ICogRecord expectedRecord = AddExpectedBase(key, expectedValue);
			ICogRecord rangeRecord = new CogRecord
                (CogFieldNameConstants.Range,
                typeof(double),
                CogRecordUsageConstants.OriginalInspectionRecord | 
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                range,
                CogFieldNameConstants.Range);
			expectedRecord.SubRecords.Add(rangeRecord);
		}

		/// <summary>
		/// Remove a child.
		/// </summary>
		public void Remove(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyCanNotBeNullOrEmpty"));
			}

			if (!Contains(key))
			{
				throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyNotFound", key));
			}

			Record.SubRecords.Remove(key);
		}

		/// <summary>
		/// Shared by both Add overloads: rejects null, empty and duplicate keys, then appends and
		/// returns the new record.
		/// </summary>
		private ICogRecord AddExpectedBase(string key, object expectedValue)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyCanNotBeNullOrEmpty"));
			}

			if (Contains(key))
			{
				throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyNotUnique", key));
			}

			ICogRecord record = new CogRecord
                (key,
                typeof(object),
                CogRecordUsageConstants.OriginalInspectionRecord | 
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                expectedValue,
                key);

			// special case:  null means 'unknown' class type, not 'object' class.  So, we do the override here.
			if (expectedValue != null)
			{
				// A non-null value narrows the declared type to its runtime type; null leaves it
				// as object.
				record.ContentType = expectedValue.GetType();
			}

			Record.SubRecords.Add(record);

			return record;
		}
	}
}
