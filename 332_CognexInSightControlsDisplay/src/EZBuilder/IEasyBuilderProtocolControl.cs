/*
 * A protocol control that exposes a dirty flag and an event raised when the flag changes.
 */
using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface IEasyBuilderProtocolControl
    {
        bool Dirty { get; }
        event EventHandler DirtyChanged;
    }
}
