/*
 * State-change event delegate plus the kind of change: pushed, popped, or the display changed.
 */
using System;

namespace Cognex.InSight.Controls.Display
{
    public delegate void SolmetorDisplayStateChangedEventHandler(Object sender, SolmetorDisplayStateChangedEventArgs e);

    public enum SolmetorDisplayStateChange
    {
        Undefined,
        Pushed, 
        Popped,
        DisplayChanged,
    }
}
