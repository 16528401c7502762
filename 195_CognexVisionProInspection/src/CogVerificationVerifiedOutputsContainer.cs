using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container for verification results of a Vision Verifier record structure.
	/// </summary>
	public class CogVerificationVerifiedOutputsContainer : CogVerificationRecordContainer
	{
		private CogVerificationVerifiedOutputContainer<string> mGrade;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogVerificationVerifiedOutputsContainer(ICogRecord record) : base(record)
		{
		}

		/// <summary>
		/// A wrapper for the VerifiedGrade record subtree.
		/// </summary>
		public CogVerificationVerifiedOutputContainer<string> Grade
		{
			get
			{
				if (mGrade == null)
				{
					// Grade here holds actual, expected and pass/fail children rather than a
					// single value.
					mGrade = new CogVerificationVerifiedOutputContainer<string>(mRecord.SubRecords[CogFieldNameConstants.Grade]);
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
    }
}
