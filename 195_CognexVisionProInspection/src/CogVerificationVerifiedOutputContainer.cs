using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container class that wraps a record containing the actual and expected results and whether the
	/// values passed or failed the verification check.
	/// </summary>
	public class CogVerificationVerifiedOutputContainer<T> : CogVerificationRecordContainer
	{
		private CogVerificationValueContainer<bool> mVerificationResult;
		private CogVerificationValueContainer<T> mActualResult;
		private CogVerificationValueContainer<T> mExpectedResult;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogVerificationVerifiedOutputContainer(ICogRecord record) : base(record)
		{
		}

		/// <summary>
		/// A wrapper for the verification result record subtree.
		/// </summary>
		public CogVerificationValueContainer<bool> VerificationResult
		{
			get
			{
				if (mVerificationResult == null)
				{
					// Created on first access and cached; throws if the record lacks this
					// subrecord, so check ContainsVerificationResult first.
					mVerificationResult = new CogVerificationValueContainer<bool>(mRecord.SubRecords[CogFieldNameConstants.VerificationResult]);
				}

				return mVerificationResult;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsVerificationResult()
        {
            return Contains(CogFieldNameConstants.VerificationResult);
        }
        /// <summary>
        /// A wrapper for the actual result record subtree.
        /// </summary>
        public CogVerificationValueContainer<T> ActualResult
		{
			get
			{
				if (mActualResult == null)
				{
					// Cached after first access; the indexer fails when the key is absent, so
					// callers should check ContainsActualResult.
					mActualResult = new CogVerificationValueContainer<T>(mRecord.SubRecords[CogFieldNameConstants.ActualResult]);
				}

				return mActualResult;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsActualResult()
        {
            return Contains(CogFieldNameConstants.ActualResult);
        }

        /// <summary>
        /// A wrapper for the expected result record subtree.
        /// </summary>
        public CogVerificationValueContainer<T> ExpectedResult
		{
			get
			{
				if (mExpectedResult == null)
				{
					// Cached after first access; the indexer fails when the key is absent, so
					// callers should check ContainsExpectedResult.
					mExpectedResult = new CogVerificationValueContainer<T>(mRecord.SubRecords[CogFieldNameConstants.ExpectedResult]);
				}

				return mExpectedResult;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsExpectedResult()
        {
            return Contains(CogFieldNameConstants.ExpectedResult);
        }
    }
}
