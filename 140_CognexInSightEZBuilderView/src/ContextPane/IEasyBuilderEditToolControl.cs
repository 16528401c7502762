/*
 * Extends the state control with adding a tool through a given manager, plus events for add start,
 * edit start and completion.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public interface IEasyBuilderEditToolControl : IEasyBuilderStateControl
    {
        void AddTool(IEasyBuilderToolMgr mgr);
        event BeginToolAddEventHandler BeginToolAdd;
        event EventHandler BeginToolEdit;
        event EventHandler ToolAddEditComplete;
    }
}
