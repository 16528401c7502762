/*
 * Internal handler signature for edit-in-progress events and their arguments.
 */
using System;

namespace Cognex.InSight.Controls.Display
{
    delegate void SolmetorEditInProgressEventHandler(Object sender, SolmetorEditInProgressEventArgs e);
}
