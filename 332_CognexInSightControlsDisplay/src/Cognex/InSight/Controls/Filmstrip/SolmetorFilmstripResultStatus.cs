/*
 * Presents an ITelvarenTaskResult as a filmstrip result status by forwarding the level, message,
 * sequence number and timestamp to it. The wrapped result is fixed at construction. Every getter
 * throws ArgumentNullException when the result is null, so callers must supply a result before
 * reading any value.
 */
using Cognex.Telvaren.ComponentModel;
using System;
using Cognex.InSight;


namespace Cognex.InSight.Controls.Filmstrip
{
    /// <summary>
    /// Result status class for internal purposes.
    /// </summary>
    internal class SolmetorFilmstripResultStatus : ISolmetorFilmstripResultStatus
    {
        readonly ITelvarenTaskResult mResult;

        public SolmetorFilmstripResultStatus(ITelvarenTaskResult result)
        {
            mResult = result;
        }

        #region ISolmetorFilmstripResultStatus Members

        /// <summary>
        /// The internal status level is converted by numeric value, so both enums must keep
        /// matching values for this cast to stay meaningful.
        /// </summary>
        public SolmetorStatusLevel StatusLevel
        {
            get
            {
                if (mResult != null)
                    return (SolmetorStatusLevel)mResult.StatusLevel;
                else
                    throw new ArgumentNullException("mResult", "Result status is null");
            }
        }

        public string StatusMessage
        {
            get
            {
                if (mResult != null)
                    return mResult.StatusMessage;
                else
                    throw new ArgumentNullException("Result status is null");
            }
        }

        public long SequenceNumber
        {
            get
            {
                if (mResult != null)
                    return mResult.SequenceNumber;
                else
                    throw new ArgumentNullException("Result status is null");
            }
        }

        public DateTime Timestamp
        {
            get
            {
                if (mResult != null)
                    return mResult.Timestamp;
                else
                    throw new ArgumentNullException("Result status is null");
            }
        }

        #endregion ISolmetorFilmstripResultStatus Members

        /// <summary>
        /// TelvarenTaskResult that provides internal implementation for this class.
        /// </summary>
        internal ITelvarenTaskResult Subject
        {
            // Returns the wrapped result even when it is null, so this is the one member that does
            // not throw for a missing result.
            get { return mResult; }
        }
    }
}
