/*
 * Reads and writes the results queue size limits on the camera, under the "/resultQueue" child of
 * the system resource given at construction. Each getter reads one integer tag. Each setter writes
 * only when the value differs from the last value this object itself wrote.
 */
using System.Runtime.InteropServices;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.InSight.Extensions;

namespace Cognex.InSight.Internal
{
    [ComVisible(false)]
    public class SolmetorResultsQueueConfig
    {
        // Resource Path
        private const string ResultsQueueResource = "/resultQueue";

        // Resource Tags
        private const string PassResults = "maxPassResults";
        private const string FailResults = "maxFailResults";
        private const string MaxResults = "maxResults";

        // Member Variables
        private readonly ITelvarenResource mResource;
        private int mLastPassSize = -1;
        private int mLastFailSize = -1;

        public SolmetorResultsQueueConfig(ITelvarenResource systemResource)
        {
            mResource = systemResource.Child(ResultsQueueResource);
        }

        /// <summary>
        /// Treats the feature as present only if all three tags can be read; any exception from a
        /// read returns false.
        /// </summary>
        public bool GetIsSupported()
        {
            try
            {
                var temp = GetMaxResults();
                temp = GetFailSize();
                temp = GetPassSize();                
            }
            catch
            {
                return false;
            }

            return true;            
        }

        public int GetMaxResults()
        {
            return mResource.ReadResource<int>(MaxResults);
        }

        // Pass Sizes
        public int GetPassSize()
        {
            return mResource.ReadResource<int>(PassResults);
        }

        /// <summary>
        /// mLastPassSize starts at -1, so the first call always writes unless the value is -1.
        /// Later calls with the same value skip the write, even if the camera's value was changed
        /// elsewhere.
        /// </summary>
        public void SetPassSize(int value)
        {
            if (mLastPassSize != value)
            {
                mResource.WriteResource<int>(PassResults, value);
                mLastPassSize = value;
            }
        }
        

        // Fail Sizes
        public int GetFailSize()
        {
            return mResource.ReadResource<int>(FailResults);
        }

        public void SetFailSize(int value)
        {
            if (mLastFailSize != value)
            {
                mResource.WriteResource<int>(FailResults, value);
                mLastFailSize = value;
            }
        }
    }
}
