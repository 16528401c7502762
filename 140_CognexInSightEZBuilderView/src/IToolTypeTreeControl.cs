/*
 * A tree of tool types exposing the selected tool manager, with events for selection changes and
 * for the start of a tool add.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView
{
    public interface IToolTypeTreeControl
    {
        EasyBuilderSystem EZSystem { get; set; }
        event EventHandler SelectedToolChanged;
        event BeginToolAddEventHandler BeginToolAdd;
        IEasyBuilderToolMgr SelectedManager { get; }
    }
}
