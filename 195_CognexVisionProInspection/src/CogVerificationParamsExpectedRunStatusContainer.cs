using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container for expected run status fields of a Vision Verifier record structure.
	/// </summary>
	public class CogVerificationParamsExpectedRunStatusContainer : CogVerificationRecordContainer
	{
		private CogVerificationValueContainer<CogVerificationSimpleResultConstants> mSimpleResult;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogVerificationParamsExpectedRunStatusContainer(ICogRecord record) : base(record)
		{
		}

		/// <summary>
		/// A wrapper for the status record subtree.
		/// </summary>
		public CogVerificationValueContainer<CogVerificationSimpleResultConstants> SimpleResult
		{
			get
			{
				if (mSimpleResult == null)
				{
					// Cached on first access; throws if SimpleResult is absent, so check
					// ContainsSimpleResult first.
					mSimpleResult = new CogVerificationValueContainer<CogVerificationSimpleResultConstants>(mRecord.SubRecords[CogFieldNameConstants.SimpleResult]);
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
