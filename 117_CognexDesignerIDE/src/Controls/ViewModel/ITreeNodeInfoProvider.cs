using System;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    /// <summary>
    /// What a node of the register browser's tree shows: the component, its name and path, and
    /// whether it passes the browser's filter, its context menu and its default (double-click) action.
    /// The node disposes its provider when it swaps it for another.
    /// </summary>
    public interface ITreeNodeInfoProvider : IDisposable
    {
        IApplicationComponent Component { get; }

        string Name { get; }

        string[] Path { get; }

        bool IsVisible { get; set; }

        string GetDragText();

        bool Filter(IRegisterBrowserFilter filter);

        ContextMenuEntry[] GetContextMenuItems();

        void ExecuteDefaultAction();
    }
}
