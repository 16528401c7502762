/*
 * Disposable tool panel editor that raises ToolChanged.
 */
using System;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public interface IToolPanelEditControl : IDisposable
    {
        event EventHandler ToolChanged;
    }
}
