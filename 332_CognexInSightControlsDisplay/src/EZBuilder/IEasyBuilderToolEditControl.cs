/*
 * A control that edits one tool and raises BeginEdit when editing starts.
 */
using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public interface IEasyBuilderToolEditControl
    {
        EasyBuilderTool Tool { get; }
        event EventHandler BeginEdit;
    }
}
