/*
 * Declares a named component whose results can be locked, and a delegate for connection-change
 * handlers.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
    public delegate void ConnectedChangedHandle(Object src, EventArgs e);

    public interface ITelvarenQueuedTask : ITelvarenComponent, ITelvarenNamedItem
    {
        bool LockedResults { get; set; }
    }
}
