/*
 * Handler signature for edit events carrying a SolmetorEditEventArgs.
 */
using System;

namespace Cognex.InSight.Controls.Display
{
    public delegate void SolmetorEditEventHandler(Object sender, SolmetorEditEventArgs e);
}
