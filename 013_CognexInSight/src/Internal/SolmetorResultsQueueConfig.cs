using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.InSight.Extensions;
using Cognex.InSight.Sensor;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Convenience class that consolidates the accessing of advanced configuration/resource
    /// items in the CSII.
    /// </summary>
    [ComVisible(false)]
    public class SolmetorResultsQueueConfig
    {
        //Constant strings that are used to read items from the sensor resource tree 
        private const string ResultsQueueResource = "/resultQueue";

        private const string PassResults = "maxPassResults";
        private const string FailResults = "maxFailResults";
        private const string MaxResults = "maxResults";

        private readonly ITelvarenResource mResource;
        private int mLastPassSize = -1;
        private int mLastFailSize = -1;

        /// <summary>
        /// Initializes a new instance of the <see 
        /// cref="Cognex.InSight.Internal.SolmetorResultsQueueConfig"/> class.
        /// </summary>
        /// <param name="systemResource">The root "\" resource after the
        /// InSight.HostBuild statement is run during Connect.</param>
        public SolmetorResultsQueueConfig(ITelvarenResource systemResource)
        {
            // All sizes below are read and written under the "/resultQueue" child of the system
            // resource.
            mResource = systemResource.Child(ResultsQueueResource);
        }

        /// <summary>
        /// Check to see if a sensor supports the accessto the CSII or CIIR sensor resource tree.
        /// </summary>
        /// <returns>true if the sensor supports CSII/CIIR access, else false</returns>
        public bool GetIsSupported()
        {
            // Support is inferred from whether all three reads succeed; any exception counts as
            // unsupported.
            try
            {
                int size;
                size = GetMaxResults();
                size = GetFailSize();
                size = GetPassSize();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Return the maximum number of results that the sensor will cache for this
        /// connection.  However, each sensor will have it's own max value.
        /// </summary>
        /// <returns>The number of the maximum results that the sensor anticipates storing.</returns>
        public int GetMaxResults()
        {
            return mResource.ReadResource<int>(MaxResults);
        }

        public int GetPassSize()
        {
            return mResource.ReadResource<int>(PassResults);
        }

        public void SetPassSize(int value)
        {
            // The cache begins at -1, so the first set of any value always writes. Later calls
            // with the same value skip the sensor, even if the sensor value changed in the
            // meantime.
            if (mLastPassSize != value)
            {
                mResource.WriteResource<int>(PassResults, value);
                mLastPassSize = value;
            }
        }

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
