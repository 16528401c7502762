/*
 * Defines what a tool palette's host provides: tool tree nodes and three enable flags, an event
 * raised when each flag or the palette changes, and calls that insert a function expression or a
 * snippet by path.
 */
using System;
using Telerik.WinControls.UI;

namespace Cognex.Explorer.InSight.JobView.Internal
{
    public interface IPaletteOwner
    {
        event EventHandler PaletteToolsEnabledChanged;
        event EventHandler PaletteGraphicsEnabledChanged;
        event EventHandler PaletteInsertEnabledChanged;
        event EventHandler PaletteChanged;

        RadTreeNode[] ToolNodes { get; }

        bool PaletteToolsEnabled { get; }
        bool PaletteInsertEnabled { get; }
        bool PaletteGraphicsEnabled { get; }

        void InsertFunction(string expression);

        void InsertSnippet(string path);
    }
}
