/*
 * Wraps a WinForms dialog that lists SymbolicTagSelectableItem entries. It exposes the Form, its
 * title and result, and an event raised when the selection changes.
 */
using System;
using System.Collections.Generic;

using Cognex.InSight;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IEasyViewSelectionDialog
    {
        DialogResult DialogResult { get; set; }

        string DisplayTitle { get; set; }

        Form Dialog { get; }

        IEnumerable<SymbolicTagSelectableItem> Items { get; set; }

        event EventHandler SelectionsChanged;
    }
}
