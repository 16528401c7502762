/*
 * Declares delegate signatures for collection change events raised around adding, removing,
 * replacing and clearing. It also declares an interface with a settable Cancel flag, the usual
 * .NET pattern by which a handler can ask that a pending change be dropped.
 */
namespace Cognex.InSight.Controls.Display.Internal.Implementation.Internal
{
    public delegate void SolmetorAddedEventHandler(object sender, SolmetorAddedEventArgs e);

    public delegate void SolmetorAddingEventHandler(object sender, SolmetorAddingEventArgs e);

    public delegate void SolmetorClearingEventHandler(object sender, SolmetorClearingEventArgs e);

    public delegate void SolmetorRemovedEventHandler(object sender, SolmetorRemovedEventArgs e);

    public delegate void SolmetorRemovingEventHandler(object sender, SolmetorRemovingEventArgs e);

    public delegate void SolmetorReplacedEventHandler(object sender, SolmetorReplacedEventArgs e);

    public delegate void SolmetorReplacingEventHandler(object sender, SolmetorReplacingEventArgs e);

    public interface ISolmetorCancelEventArgs
    {
        bool Cancel { get; set; }
    }
}
