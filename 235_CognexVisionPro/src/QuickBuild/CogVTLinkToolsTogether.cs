/*
 * Defines a graph link that carries a value from one tool's source path to another tool's
 * destination path. No job or queue is involved, so the queue is passed as NotApplicable.
 */
using System;

using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.QuickBuild.Core.Resources;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// CogVTLinkToolsTogether defines a graph link which is able to transfer a tool result to another tool.
    /// </summary>
    [Serializable()]
    public class CogVTLinkToolsTogether :
        Cognex.VisionPro.QuickBuild.Implementation.CogVTLink
    {
        /// <summary>
        /// Among these links, only this one fills both tool arguments and both path arguments of
        /// the base call. Each of the five arguments must be non-null, checked in the order name,
        /// source tool, destination tool, source path, destination path, so with several nulls the
        /// first failing check picks the localized message. Empty paths pass, and nothing here
        /// compares the source tool with the destination tool.
        /// </summary>
        public CogVTLinkToolsTogether(string linkName, object sourceTool, string sourcePath, object destinationTool, string destinationPath)
                : base(
                Cognex.VisionPro.QuickBuild.Implementation.CogLinkTypeConstants.ToolsTogether,
                linkName,
                sourceTool,
                destinationTool,
                null,
                sourcePath,
                destinationPath,
                CogDestinationQueueConstants.NotApplicable)
        {
            if (linkName == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkToolsTogether1));

            if (sourceTool == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkToolsTogether2));

            if (destinationTool == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkToolsTogether3));

            if (sourcePath == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkToolsTogether4));

            if (destinationPath == null)
                throw new ArgumentException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkVTLinksCogVTLinkToolsTogether5));
        }

        // Serialization Handling
        protected CogVTLinkToolsTogether(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        {
        }
    }

}
