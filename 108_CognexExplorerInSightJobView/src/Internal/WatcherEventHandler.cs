/*
 * Parameterless delegate used to marshal the snippet rebuild onto the view's UI thread.
 */
namespace Cognex.Explorer.InSight.JobView.Internal
{
    internal delegate void WatcherEventHandler();
}
