/*
 * Defines a graph link that sends a job's processed image to a result queue. The job goes in the
 * base call's job argument, with no tools or paths.
 */
using System;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Core.Resources;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// CogVTLinkProcessedImageFromJob defines a graph link which is able to transfer the processed image of a job to a queue.
    /// </summary>
    [Serializable()]
    public class CogVTLinkProcessedImageFromJob :
        Cognex.VisionPro.QuickBuild.Implementation.CogVTLink
    {
        /// <summary>
        /// A null name, a null job or a NotApplicable queue each throws ArgumentException with a
        /// localized message, checked in that order. The base constructor has already run by then,
        /// and an empty name is accepted.
        /// </summary>
        public CogVTLinkProcessedImageFromJob(string linkName, CogJob sourceJob, CogDestinationQueueConstants destinationQueue)
            : base(
                Cognex.VisionPro.QuickBuild.Implementation.CogLinkTypeConstants.OutputProcessedImageFromJob,
                linkName,
                null,
                null,
                sourceJob,
                null,
                null,
                destinationQueue)
        {
            if (linkName == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkProcessedImageFromJob1));

            if (sourceJob == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkProcessedImageFromJob2));

            if (destinationQueue == CogDestinationQueueConstants.NotApplicable)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkProcessedImageFromJob3));
        }

        // Serialization Handling
        protected CogVTLinkProcessedImageFromJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
       {
       }
    }

}
