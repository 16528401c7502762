/*
 * Delegate signature for protocol-done events carrying ProtocolDoneEventArgs.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public delegate void ProtocolDoneEventHandler(object sender, ProtocolDoneEventArgs e);
}
