/*
 * Defines a graph link that copies a value, named by a source path within a tool, into a result
 * queue. It passes the OutputResult type, the tool, the path and the queue to the base link, with
 * no destination tool or job.
 */
using System;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Core.Resources;

namespace Cognex.VisionPro.QuickBuild
{
    [Serializable()]
    public class CogVTLinkResult :
        Cognex.VisionPro.QuickBuild.Implementation.CogVTLink
    {
        /// <summary>
        /// All four inputs are required: a null name, tool or path, or a NotApplicable queue,
        /// throws ArgumentException with a localized message. An empty path is not rejected here.
        /// The checks run after the base constructor.
        /// </summary>
        public CogVTLinkResult(string linkName, object sourceTool, string sourcePath, CogDestinationQueueConstants destinationQueue)
                : base(
                Cognex.VisionPro.QuickBuild.Implementation.CogLinkTypeConstants.OutputResult,
                linkName,
                sourceTool,
                null,
                null,
                sourcePath,
                null,
                destinationQueue)
        {
            if (linkName == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkResult1));

            if (sourceTool == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkResult2));

            if (sourcePath == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkResult3));

            if (destinationQueue == CogDestinationQueueConstants.NotApplicable)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkResult4));
        }

        // Serialization Handling
        protected CogVTLinkResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
        }

    }

}
