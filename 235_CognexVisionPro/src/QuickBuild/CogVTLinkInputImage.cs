/*
 * Defines a graph link that feeds an image into a tool. It passes the InputImage link type, the
 * link name, the destination tool and its path to the base link, with no source tool, job or path,
 * and a queue of NotApplicable.
 */
using System;

using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.Core.Resources;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// CogVTLinkInputImage defines a graph link which is able to transfer an image
    /// to a tool.
    /// </summary>
    
    [Serializable()]
    public class CogVTLinkInputImage :
        Cognex.VisionPro.QuickBuild.Implementation.CogVTLink
    {
        /// <summary>
        /// The base constructor runs before these checks, so it receives the arguments unvalidated.
        /// Only null is rejected here, so an empty name or path passes. Each failure throws
        /// ArgumentException with a localized message looked up by resource key.
        /// </summary>
        public CogVTLinkInputImage(string linkName, object destinationTool, string destinationPath)
            : base(
                Cognex.VisionPro.QuickBuild.Implementation.CogLinkTypeConstants.InputImage,
                linkName,
                null,
                destinationTool,
                null,
                null,
                destinationPath,
                CogDestinationQueueConstants.NotApplicable)
        {
            if (linkName == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkInputImage1));

            if (destinationTool == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkInputImage2));

            if (destinationPath == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkInputImage3));
        }

        // Serialization Handling
        protected CogVTLinkInputImage(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
        }
    }
}
