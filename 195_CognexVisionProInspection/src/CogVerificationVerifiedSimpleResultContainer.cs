namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// A container for verified simple result of a Vision Tool Verification Data structure.
    /// </summary>
    public class CogVerificationVerifiedSimpleResultContainer :
        CogVerificationVerifiedOutputContainer<CogToolResultConstants>
    {
        /// <summary>
        /// Adds ResultType to the actual, expected and pass/fail children inherited from the base
        /// container.
        /// </summary>
        private CogVerificationValueContainer<CogVerificationResultTypeConstants> mResultType;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogVerificationVerifiedSimpleResultContainer(ICogRecord record) : base(record)
        {
        }

        /// <summary>
        /// A wrapper for the ResultType record subtree.
        /// </summary>
        public CogVerificationValueContainer<CogVerificationResultTypeConstants> ResultType
        {
            get
            {
                if (mResultType == null)
                {
                    // Cached on first access; throws if ResultType is absent, so check
                    // ContainsResultType first.
                    mResultType = new CogVerificationValueContainer<CogVerificationResultTypeConstants>(mRecord.SubRecords[CogFieldNameConstants.ResultType]);
                }

                return mResultType;
            }
        }

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsResultType()
        {
            return Contains(CogFieldNameConstants.ResultType);
        }
    }
}
