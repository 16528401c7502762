/*
 * Defines a graph link that sends the processed image to a result queue. Apart from the name and
 * the queue, it passes no tool, job or path to the base link.
 */
using System;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Core.Resources;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// CogVTLinkProcessedImage defines a graph link which is able to transfer the processed image to a queue.
    /// </summary>
    [Serializable()]
    public class CogVTLinkProcessedImage :
        Cognex.VisionPro.QuickBuild.Implementation.CogVTLink
    {
        /// <summary>
        /// Only the name and the queue are checked: a null name or a NotApplicable queue throws
        /// ArgumentException with a localized message. The check happens after the base constructor
        /// has run, and an empty name passes.
        /// </summary>
        public CogVTLinkProcessedImage(string linkName, CogDestinationQueueConstants destinationQueue)
            : base(
                Cognex.VisionPro.QuickBuild.Implementation.CogLinkTypeConstants.OutputProcessedImage,
                linkName,
                null,
                null,
                null,
                null,
                null,
                destinationQueue)
        {
            if (linkName == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkProcessedImage1));

            if (destinationQueue == CogDestinationQueueConstants.NotApplicable)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkProcessedImage2));
        }

        // Serialization Handling
        protected CogVTLinkProcessedImage(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
       {
       }
    }

}
