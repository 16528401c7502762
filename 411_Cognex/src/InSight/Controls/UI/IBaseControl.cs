/*
 * Declares a minimal control surface: a Click event and read-write Text, Enabled and Dock
 * properties.
 */
using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.UI
{
    public interface IBaseControl
    {
        event EventHandler Click;

        string Text
        {
            get; set;
        }

        bool Enabled
        {
            get; set;
        }

        DockStyle Dock
        {
            get; set;
        }
    }
}
