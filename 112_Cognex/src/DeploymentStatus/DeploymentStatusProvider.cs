/*
 * Reports deployment status, reading the share-resources request and folder from startup settings
 * once at construction and enabling sharing only if that folder exists.
 */
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.Diagnostics.Logging;
using System;
using System.Composition;
using System.IO;

namespace DeploymentStatus
{
    /// <summary>
    /// One instance is shared by all importers.
    /// </summary>
    [Shared]
    [Export(typeof(IDeploymentStatus))]
    internal class DeploymentStatusProvider : IDeploymentStatus
    {
        private readonly bool shareIdeResources;
        private readonly ILogger logger;
        private readonly string ideResourcesFolder;

        [ImportingConstructor]
        public DeploymentStatusProvider(IStartupInfo startupInfo)
        {
            logger = LogManager.GetLogger<DeploymentStatusProvider>();
            var shareRequested = Convert.ToBoolean(startupInfo.Get("ShareIdeResources"));
            ideResourcesFolder = startupInfo.Get("IdeResourcesFolder");
            var flag = Directory.Exists(ideResourcesFolder);
            // Example: requested but missing folder gives false, and the warning below is logged.
            shareIdeResources = shareRequested & flag;
            if (shareRequested && !flag)
            {
                logger.Warn("IDE resource folder in .cdesigner points to non-existing folder. Runtime will not be deployed.");
            }
        }
        public bool IsDeployed => true;
        public bool IsShareIdeResourcesEnabled(out string resourcesFolder)
        {
            // The folder is returned even when sharing is off, so callers should check the result
            // first.
            resourcesFolder = ideResourcesFolder;
            return shareIdeResources;
        }
    }
}
