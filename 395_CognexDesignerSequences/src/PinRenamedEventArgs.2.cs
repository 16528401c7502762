/*
 * Event data for a pin rename, holding the pin and the name it had before the change.
 */
using System;

namespace Cognex.Designer.Sequences
{
    public class PinRenamedEventArgs : EventArgs
    {
        public PinRenamedEventArgs(Pin pin, string oldName)
        {
            Pin = pin;
            OldName = oldName;
        }

        public Pin Pin { get; }
        public string OldName { get; }
    }
}
