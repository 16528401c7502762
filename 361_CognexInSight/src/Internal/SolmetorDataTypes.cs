using System.Diagnostics;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Internal
{
    using System.Diagnostics.CodeAnalysis;

    #region UserOutput
    /// <summary>
    /// Operational status codes used by the InSight sensor for the Discrete I/O status output.
    /// Also the Category value of SolmetorOperationalStatusEventArgs.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum SolmetorOperationalStatus
    {
        /// <summary>
        /// Status indicating the sensor is idle and able to react to triggers. 
        /// </summary>
        Idle = 0,

        /// <summary>
        /// Status indicating that the sensor is busy acquiring images, running jobs and/or communications
        /// </summary>
        Busy = 1,

        /// <summary>
        /// Status indicating that the sensor is running in maintenance or development mode, and thus may not
        /// react to triggers.
        /// </summary>
        Maintenance = 2
    }
    #endregion

    #region Additional Enums

    /// <summary>
    /// Log level for messages logged by collaborator.
    /// </summary>
    public enum DiagnosticLogLevel
    {
        /// <summary>
        /// Log level for trace statements
        /// </summary>
        Trace,

        /// <summary>
        /// Log level for debug statements
        /// </summary>
        Debug,

        /// <summary>
        /// Log level for informational statements
        /// </summary>
        Info,

        /// <summary>
        /// Log level for warning statements
        /// </summary>
        Warning,

        /// <summary>
        /// Log level for error statements
        /// </summary>
        Error,

        /// <summary>
        /// Log level for fatal statements
        /// </summary>
        Fatal
    }
    #endregion
}
