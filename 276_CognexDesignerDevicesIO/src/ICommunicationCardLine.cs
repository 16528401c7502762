using System;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// Base interface for communication card lines
    /// </summary>
    public interface ICommunicationCardLine
    {
        /// <summary>
        /// Event notifying than the configuration of the line has changed.
        /// </summary>
        event EventHandler<LineChangedEventArgs> Changed;

        /// <summary>
        /// Validity check
        /// </summary>
        bool Valid { get; }

        /// <summary>
        /// Error messages
        /// </summary>
        string[] ValidationErrorMsg { get; }
    }
}
