/*
 * A cell with a read-write Enabled flag and an event raised when that flag changes.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IDiscreteSettingsDataCell
    {
        bool Enabled
        {
            get; set;
        }

        event EventHandler EnabledChanged;
    }
}
