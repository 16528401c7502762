/*
 * Delegate signature for BeginToolAdd events, which carry BeginToolAddArgs.
 */
namespace Cognex.InSight.EZBuilderView
{
    public delegate void BeginToolAddEventHandler(object sender, BeginToolAddArgs e);
}
