/*
 * Binds the stream handler to one job by setting Subject, after the base constructor has already
 * run.
 */
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIOStreamTCPIPManager : CogIOStreamDeviceHandler
    {
        public CogIOStreamTCPIPManager(CogJob job)
        {
            Subject = job;
        }
    }
}
