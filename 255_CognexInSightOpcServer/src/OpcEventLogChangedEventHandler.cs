/*
 * Declares the event signature for event log changes: source plus OpcEventLogChangedEventArgs.
 */
namespace Cognex.InSight.Opc.Server
{
    public delegate void OpcEventLogChangedEventHandler(object source, OpcEventLogChangedEventArgs e);
}
