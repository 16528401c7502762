using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Remote;
using Cognex.InSight;
using Cognex.InSight.Remoting;

namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Interface for a spreadsheet device.
    /// </summary>
    public interface ISpreadsheetExecutionDevice : IDevice
    {
        /// <summary>
        /// Gets the name of the device.
        /// </summary>
        string Name
        {
            // Implementations always return a value, since the interface has no setter.
            get;
        }

        /// <summary>
        /// Gets the camera path.
        /// </summary>
        string CameraPath
        {
            // Callers get the path as a plain string; nothing here checks its format.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether the spreadsheet device currently is executing a spreadsheet job.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>The camera that runs the spreadsheet.</summary>
        SolmetorInSight InSight { get; }

    }
}
