using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A group box that supports placing only one on another.  When a message is
    /// received to paint the client, the message is ignored and the message is 
    /// never passed to the base class.
    /// </summary>
    public class NestedGroupBox : GroupBox
    {
        /// <summary>
        /// Print-client message code.
        /// </summary>
        private const int WM_PRINTCLIENT = 0x0318;

        /// <summary>
        /// Constructor
        /// </summary>
        public NestedGroupBox()
        {
        }

        /// <summary>
        /// Window procedure
        /// </summary>
        /// <param name="m">Message to process.</param>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PRINTCLIENT)
            {
                // The message is answered with 1 and never reaches the base class, so the box
                // draws nothing when asked to print its client. All other messages go through
                // normally.
                m.Result = (IntPtr)1;
            }
            else
            {
                base.WndProc(ref m);
            }
        }
    }
}
