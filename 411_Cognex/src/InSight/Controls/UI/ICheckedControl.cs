/*
 * Extends IBaseControl with a read-write Checked flag and its change event.
 */
using System;

namespace Cognex.InSight.Controls.UI
{
    public interface ICheckedControl : IBaseControl
    {
        event EventHandler CheckedChanged;

        bool Checked { get; set; }
    }
}
