using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Utils;

using Cognex.Designer.Core.Internal.Process;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    ///     Application service for general information about the system.
    /// </summary>
    [Layer(ApplicationLayer.Application, -500000d)]
    public class SystemInfoService : ApplicationService
    {
        /// <summary>
        ///     Initializes a new instance of <see cref="SystemInfoService"/> class.
        /// </summary>
        public SystemInfoService()
        {
        }

        /// <summary>
        ///     Gets product version.
        /// </summary>
        [Category("System.Info")]
        [Published]
        public string ProductVersionString
        {
            // Computed on each read, so the value always reflects AppUtil and is never cached
            // here.
            get { return AppUtil.ProductVersion; }
        }

        /// <summary>
        ///     Gets application file version.
        /// </summary>
        [Published]
        [Category("System.Info")]
        public string ApplicationFileVersion { get { return AppUtil.ApplicationFileVersion; } }

        /// <summary>
        ///     Gets project path.
        /// </summary>
        [Published]
        public string ProjectPath
        {
            get
            {
                // Read from the host on each call, so a project change shows up without restarting
                // the service.
                return HostEnvironment.ProjectPath;
            }
        }

        /// <summary>
        ///     Gets the indication if devmode is enabled.
        /// </summary>
        [Published]
        public bool DevModeEnabled
        {
            get
            {
                // Dev mode is the inverse of run-time mode, so this is true whenever the host is
                // not in run-time mode.
                return !HostEnvironment.RunTimeMode;
            }
        }

        /// <summary>
        ///     Gets amount of time (in milliseconds) that has passed since the application started.
        /// </summary>
        [Published]
        [Category("System.Info")]
        public double GetUptimeMilliseconds()
        {
            // Returns the system clock reading in milliseconds as a double, and the published
            // contract reads it as time since the application started.
            return SystemClock.GetSystemMilliseconds();
        }

        /// <inheritdoc/>
        protected override string GetServiceName()
        {
            // The name comes from the resources rather than a literal, so it follows the resource
            // file used at run time.
            return Properties.Resources.RS_SERVICE_NAME;
        }

        /// <inheritdoc/>
        protected override void OnStart()
        {
        }

        /// <inheritdoc/>
        protected override void OnStop()
        {
        }
    }
};
