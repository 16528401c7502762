/*
 * Holds the name and pass, fail and critical counts for one tool. CogJobData holds these as
 * elements of its ToolData array. Unlike a job, a tool has no timeout count.
 */
namespace Cognex.OmniView.DataPool
{
    public class CogToolData
    {
        string mName;
        int mNumPassed;
        int mNumFailed;
        int mNumCritical;

        public CogToolData()
        {
            // Name starts null, not empty, so code that displays or compares tool names must
            // handle null.
            mName = null;
            mNumPassed = 0;
            mNumCritical = 0;
            mNumFailed = 0;
        }

        public string Name
        {
            set
            {
                mName = value;
            }
            get
            {
                return mName;
            }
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
    }

}
