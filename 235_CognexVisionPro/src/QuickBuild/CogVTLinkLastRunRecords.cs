/*
 * Defines a graph link that sends a tool's last run records to a result queue. It passes the
 * OutputLastRunRecords type, the name, the source tool and the queue to the base link, with no
 * destination tool, job or paths.
 */
using System;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Core.Resources;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// CogVTLinkLastRunRecords defines a graph link which is able to transfer
    /// last run records of a tool to a queue.
    /// </summary>
    [Serializable()]
    public class CogVTLinkLastRunRecords :
        Cognex.VisionPro.QuickBuild.Implementation.CogVTLink
    {
        /// <summary>
        /// A null name, a null source tool or a NotApplicable queue each throws ArgumentException
        /// with a localized message. The checks run in that order, after the base constructor has
        /// already received the arguments.
        /// </summary>
        public CogVTLinkLastRunRecords(string linkName, object sourceTool, CogDestinationQueueConstants destinationQueue)
            : base(
                Cognex.VisionPro.QuickBuild.Implementation.CogLinkTypeConstants.OutputLastRunRecords,
                linkName,
                sourceTool,
                null,
                null,
                null,
                null,
                destinationQueue)
        {
            if (linkName == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkLastRunRecords1));

            if (sourceTool == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkLastRunRecords2));

            // NotApplicable is the value the tool-to-tool and input-image links pass as their
            // queue; this link requires a real one.
            if (destinationQueue == CogDestinationQueueConstants.NotApplicable)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkLastRunRecords3));
        }

        // Serialization Handling
        protected CogVTLinkLastRunRecords(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
        }
    }
}
