/*
 * Holds a job's pass, fail, critical and timeout counts along with an array of per-tool records.
 * Every property is a plain field accessor with no validation, so negative or inconsistent counts
 * are stored exactly as given.
 */
namespace Cognex.OmniView.DataPool
{
    public class CogJobData
    {
        int mNumPassed;
        int mNumFailed;
        int mNumCritical;
        int mNumTimeout;
        CogToolData[] mToolData;

        public CogJobData()
        {
            mNumPassed = 0;
            mNumFailed = 0;
            mNumCritical = 0;
            mNumTimeout = 0;
            // ToolData starts null rather than as an empty array, so callers must check for null
            // before indexing or enumerating it.
            mToolData = null;
        }

        public int NumPassed
        {
            set
            {
                mNumPassed = value;
            }
            get
            {
                return mNumPassed;
            }
        }

        public int NumFailed
        {
            set
            {
                mNumFailed = value;
            }
            get
            {
                return mNumFailed;
            }
        }

        public int NumCritical
        {
            set
            {
                mNumCritical = value;
            }
            get
            {
                return mNumCritical;
            }
        }

        public int NumTimeout
        {
            set
            {
                mNumTimeout = value;
            }
            get
            {
                return mNumTimeout;
            }
        }

        /// <summary>
        /// The array reference is stored as given, without a copy, so later changes to the caller's
        /// array are visible through this property.
        /// </summary>
        public CogToolData[] ToolData
        {

            set
            {
                mToolData = value;
            }
            get
            {
                return mToolData;
            }
        }
    }
}
