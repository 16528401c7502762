using Cognex.Telvaren.JobValidation;

namespace Cognex.InSight.Validation
{
    /// <summary>
    /// Arguments when verifying required values.
    /// </summary>
    public class ValidationAssertionArgs
    {
        /// <summary>
        /// Holds the symbolic tag passed in; it is set once and never changed.
        /// </summary>
        private readonly string mSymbolicTag;

        /// <summary>
        /// Instantiate with the missing/unexpected tags that we may want to see.
        /// </summary>
        public ValidationAssertionArgs(string symbolicTag)
        {
            mSymbolicTag = symbolicTag;
        }

        #region Properties

        /// <summary>
        /// The name of the tag.
        /// </summary>
        public string SymbolicTag
        {
            // Returns the value given to the constructor, which may be null.
            get { return mSymbolicTag; }
        }

        #endregion
    }
}
