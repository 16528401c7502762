// Written for this project: no part holds TerminalStringCommittedEventArgs, the data of the job view's
// TerminalStringCommittedEventHandler (raised when a terminal string is committed).
using System;

namespace Cognex.InSight.Controls.Data
{
    public class TerminalStringCommittedEventArgs : EventArgs
    {
    }
}
