using System.AddIn.Contract;
using Cognex.Explorer.Common;

namespace Cognex.Explorer.XProc.Document
{
    /// <summary>
    /// A document that a worker process shows inside the explorer's window: its title, state and the contract of its
    /// view, which the explorer turns back into a WPF element.
    /// </summary>
    public interface IXProcDocument
    {
        event PropertyChangedDelegate InfoChanged;

        string Title { get; }

        string ToolTip { get; }

        string BusyMessage { get; }

        XImage Icon { get; }

        bool IsRequestingAttention { get; }

        bool IsActive { get; set; }

        bool HasChanges { get; }

        void SaveChanges();

        INativeHandleContract GetDocument();
    }
}
