using System;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// Stores the result of the dialog that confirmed the communication changes.
    /// </summary>
    public class ProtocolDoneEventArgs : EventArgs
    {
        /// <summary>
        /// Accepted is true if the dialog's Ok button was pressed, false if Cancel was pressed.
        /// </summary>
        public ProtocolDoneEventArgs(bool accepted)
        {
            // Set once here; the private setter keeps the result fixed for every handler that
            // receives this instance.
            Accepted = accepted;
        }
        /// <summary>
        /// Accepted is true if the dialog's Ok button was pressed, false if Cancel was pressed.
        /// </summary>
        public bool Accepted { get; private set; }
    }
}
