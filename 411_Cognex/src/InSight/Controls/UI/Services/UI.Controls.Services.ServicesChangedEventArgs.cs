/*
 * Event data for ServicesChanged, carrying nothing beyond EventArgs.
 */
using System;

namespace Cognex.InSight.Controls.UI.Services
{
    public class ServicesChangedEventArgs : EventArgs
    {
    }
}
