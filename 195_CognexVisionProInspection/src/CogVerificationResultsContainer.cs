using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container for the results record structure of a Vision Tool Verification Data structure.
	/// </summary>
	public class CogVerificationResultsContainer : CogVerificationRecordContainer
	{
		/// <summary>
		/// All wrappers below are created lazily and cached; none of these subrecords is built by
		/// the default constructor of the data record.
		/// </summary>
		private CogVerificationValueContainer<bool> mOverallVerificationResult;
		private CogVerificationValueContainer<DateTime> mVerificationTimestamp;
		private CogVerificationVerifiedOutputsContainer mVerifiedOutputs;
		private CogVerificationVerifiedRunStatusContainer mVerifiedRunStatus;
		private CogVerificationValueContainer<ICogRecord> mLastRunRecord;

		/// <summary>
		/// Constructor
		/// </summary>
		public CogVerificationResultsContainer(ICogRecord record) : base(record)
		{
		}

		/// <summary>
		/// A wrapper for the Overall Verification Result whether all the 
		/// expected values equal to the actual values.
		/// </summary>
		public CogVerificationValueContainer<bool> OverallVerificationResult
		{
			get
			{
				if (mOverallVerificationResult == null)
				{
					// Throws if OverallVerificationResult is absent; check
					// ContainsOverallVerificationResult first.
					mOverallVerificationResult = new CogVerificationValueContainer<bool>(mRecord.SubRecords[CogFieldNameConstants.OverallVerificationResult]);
				}

				return mOverallVerificationResult;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsOverallVerificationResult()
        {
            return Contains(CogFieldNameConstants.OverallVerificationResult);
        }
        /// <summary>
        /// A wrapper for the VerificationTimestamp record subtree.
        /// </summary>
        public CogVerificationValueContainer<DateTime> VerificationTimestamp
		{
			get
			{
				if (mVerificationTimestamp == null)
				{
					// Throws if VerificationTimestamp is absent; reading a null content throws in
					// the DateTime cast.
					mVerificationTimestamp = new CogVerificationValueContainer<DateTime>(mRecord.SubRecords[CogFieldNameConstants.VerificationTimestamp]);
				}

				return mVerificationTimestamp;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsVerificationTimestamp()
        {
            return Contains(CogFieldNameConstants.VerificationTimestamp);
        }
        /// <summary>
        /// A wrapper for the VerifiedOutputs record subtree.
        /// </summary>
        public CogVerificationVerifiedOutputsContainer VerifiedOutputs
		{
			get
			{
				if (mVerifiedOutputs == null)
				{
					// Throws if VerifiedOutputs is absent; check ContainsVerifiedOutputs first.
					mVerifiedOutputs = new CogVerificationVerifiedOutputsContainer(mRecord.SubRecords[CogFieldNameConstants.VerifiedOutputs]);
				}

				return mVerifiedOutputs;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsVerifiedOutputs()
        {
            return Contains(CogFieldNameConstants.VerifiedOutputs);
        }
        /// <summary>
        /// A wrapper for the VerifiedRunStatus record subtree.
        /// </summary>
        public CogVerificationVerifiedRunStatusContainer VerifiedRunStatus
		{
			get
			{
				if (mVerifiedRunStatus == null)
				{
					// Throws if VerifiedRunStatus is absent; check ContainsVerifiedRunStatus
					// first.
					mVerifiedRunStatus = new CogVerificationVerifiedRunStatusContainer(mRecord.SubRecords[CogFieldNameConstants.VerifiedRunStatus]);
				}

				return mVerifiedRunStatus;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsVerifiedRunStatus()
        {
            return Contains(CogFieldNameConstants.VerifiedRunStatus);
        }
        /// <summary>
        /// A wrapper for the LastRunRecord record subtree.
        /// </summary>
        public CogVerificationValueContainer<ICogRecord> LastRunRecord
		{
			get
			{
				if (mLastRunRecord == null)
				{
					// Wraps a nested record as the value; throws if LastRunRecord is absent.
					mLastRunRecord = new CogVerificationValueContainer<ICogRecord>(mRecord.SubRecords[CogFieldNameConstants.LastRunRecord]);
				}

				return mLastRunRecord;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsLastRunRecord()
        {
            return Contains(CogFieldNameConstants.LastRunRecord);
        }
    }
}
