/*
 * Declares the handler signature for events that report a committed terminal string.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Data;

namespace Cognex.Explorer.InSight.JobView
{
    internal delegate void TerminalStringCommittedEventHandler(object sender, TerminalStringCommittedEventArgs e);
}
