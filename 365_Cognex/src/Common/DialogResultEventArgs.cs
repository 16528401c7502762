/*
 * Event data carrying a dialog's DialogResult, fixed at construction since the setter is private.
 */
using System;
using System.Windows.Forms;

namespace Cognex.Common
{
    public class DialogResultEventArgs : EventArgs
    {
        public DialogResultEventArgs(DialogResult result)
        {
            Result = result;
        }

        public DialogResult Result { get; private set; }
    }
}
