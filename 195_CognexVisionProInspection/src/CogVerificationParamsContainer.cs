using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container for parameter values of a Vision Verifier record structure.
	/// </summary>
	public class CogVerificationParamsContainer : CogVerificationRecordContainer
	{
		private CogVerificationParamsInputsContainer mInputs;
		private CogVerificationParamsExpectedOutputsContainer mExpectedOutputs;
		private CogVerificationParamsExpectedRunStatusContainer mExpectedRunStatus;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogVerificationParamsContainer(ICogRecord record) : base(record)
		{
		}

        /// <summary>
        /// A wrapper for the Inputs record subtree.
        /// </summary>
        public CogVerificationParamsInputsContainer Inputs
		{
			get
			{
				if (mInputs == null)
				{
					// Cached after first access; the indexer fails when Inputs is absent, so check
					// ContainsInputs first.
					mInputs = new CogVerificationParamsInputsContainer(mRecord.SubRecords[CogFieldNameConstants.Inputs]);
				}
				return mInputs;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsInputs()
        {
            return Contains(CogFieldNameConstants.Inputs);
        }
        /// <summary>
        /// A wrapper for the ExpectedOutputs record subtree.
        /// </summary>
        public CogVerificationParamsExpectedOutputsContainer ExpectedOutputs
		{
			get
			{
				if (mExpectedOutputs == null)
				{
					// Cached after first access; the indexer fails when ExpectedOutputs is absent.
					mExpectedOutputs = new CogVerificationParamsExpectedOutputsContainer(mRecord.SubRecords[CogFieldNameConstants.ExpectedOutputs]);
				}
				return mExpectedOutputs;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsExpectedOutputs()
        {
            return Contains(CogFieldNameConstants.ExpectedOutputs);
        }
        /// <summary>
        /// A wrapper for the ExpectedRunStatus record subtree.
        /// </summary>
        public CogVerificationParamsExpectedRunStatusContainer ExpectedRunStatus
		{
			get
			{
				if (mExpectedRunStatus == null)
				{
					// Cached after first access; the indexer fails when ExpectedRunStatus is
					// absent.
					mExpectedRunStatus = new CogVerificationParamsExpectedRunStatusContainer(mRecord.SubRecords[CogFieldNameConstants.ExpectedRunStatus]);
				}
				return mExpectedRunStatus;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsExpectedRunStatus()
        {
            return Contains(CogFieldNameConstants.ExpectedRunStatus);
        }
    }
}
