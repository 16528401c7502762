/*
 * Defines a graph link that sends a job's last run records, rather than one tool's, to a result
 * queue. The job goes in the base call's job argument, and both tool arguments and both paths are
 * null.
 */
using System;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Core.Resources;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// CogVTLinkLastRunRecordsFromJob defines a graph link which is able to transfer
    /// last run records of a job to a queue.
    /// </summary>
    [Serializable()]
    public class CogVTLinkLastRunRecordsFromJob :
        Cognex.VisionPro.QuickBuild.Implementation.CogVTLink
    {
        /// <summary>
        /// The checks reject a null name, a null job and a NotApplicable queue, in that order, each
        /// with ArgumentException and a localized message. The base constructor has already run
        /// with the same arguments, so a bad value reaches it before it is rejected here.
        /// </summary>
        public CogVTLinkLastRunRecordsFromJob(string linkName, CogJob sourceJob, CogDestinationQueueConstants destinationQueue)
            : base(
                Cognex.VisionPro.QuickBuild.Implementation.CogLinkTypeConstants.OutputLastRunRecordsFromJob,
                linkName,
                null,
                null,
                sourceJob,
                null,
                null,
                destinationQueue)
        {
            if (linkName == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkLastRunRecordsFromJob1));

            if (sourceJob == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkLastRunRecordsFromJob2));

            if (destinationQueue == CogDestinationQueueConstants.NotApplicable)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkLastRunRecordsFromJob3));
        }

        // Serialization Handling
        protected CogVTLinkLastRunRecordsFromJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
        }
    }
}
