using System;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// Generic interface for a prioritized IO event
    /// </summary>
    public interface IPrioEvent
    {
        /// <summary>
        /// Event raised when a Prioritized IO Event has changed the state of lines.
        /// </summary>
        event EventHandler<LineChangedEventArgs> Changed;

        /// <summary>
        /// NDM causes of the event
        /// </summary>
        ICauseNdmCollection CausesNdm { get; set; }

        /// <summary>
        /// Line causes of the event
        /// </summary>
        ICauseLineCollection CausesLine { get; set; }

        /// <summary>
        /// Lines to be toggled for the event
        /// </summary>
        IResponseLineCollection ResponsesLine { get; set; }

        /// <summary>
        /// Name of the event
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Identifier of the event
        /// </summary>
        string ID { get; }
    }
}
