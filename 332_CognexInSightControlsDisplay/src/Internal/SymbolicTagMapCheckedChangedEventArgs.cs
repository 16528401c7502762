// Written for this project: no part holds SymbolicTagMapCheckedChangedEventArgs, the data of
// SymbolicTagMapCheckedChangedEventHandler (raised when a tag map check box of a boolean property changes).
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class SymbolicTagMapCheckedChangedEventArgs : EventArgs
    {
    }
}
