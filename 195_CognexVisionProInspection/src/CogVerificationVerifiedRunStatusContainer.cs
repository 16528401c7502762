using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container for verified run status results of a Vision Tool Verification Data structure.
	/// </summary>
	public class CogVerificationVerifiedRunStatusContainer : CogVerificationRecordContainer
	{
		private CogVerificationVerifiedSimpleResultContainer mSimpleResult;

		/// <summary>
		/// Constructor
		/// </summary>
		public CogVerificationVerifiedRunStatusContainer(ICogRecord record) : base(record)
		{
		}

		/// <summary>
		/// A wrapper for the VerifiedSimpleResult record subtree.
		/// </summary>
		public CogVerificationVerifiedSimpleResultContainer SimpleResult
		{
			get
			{
				if (mSimpleResult == null)
				{
					// The SimpleResult subrecord holds actual, expected and pass/fail children
					// plus a ResultType.
					mSimpleResult = new CogVerificationVerifiedSimpleResultContainer(mRecord.SubRecords[CogFieldNameConstants.SimpleResult]);
				}

				return mSimpleResult;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsSimpleResult()
        {
            return Contains(CogFieldNameConstants.SimpleResult);
        }
    }
}
