using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The COM event interface of the filmstrip controls (their ComSourceInterfaces): the
    /// filmstrip's own event, raised with the event's sender and arguments.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISolmetorFilmstripEvents
    {
        void FilmQueueChanged(object sender, EventArgs e);
    }
}
