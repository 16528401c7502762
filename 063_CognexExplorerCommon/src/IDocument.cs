using Cognex.Explorer.Common;
using System.Windows;

namespace Cognex.Explorer.Common
{
    /// <summary>
    /// An interface that represents a document being managed by some tool and associated externally with a target.
    /// </summary>
    public interface IDocument
    {
        /// <summary>
        /// Raises a PropertyChanged event to any interested consumers.
        /// </summary>
        event PropertyChangedDelegate PropertyChanged;

        /// <summary>
        /// The title of the target toolbox entry, this is the default FTS name for this target.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// The tooltip displayed for this document in expanded/compact views.
        /// </summary>
        string ToolTip { get; }

        /// <summary>
        /// The icon for this document, 16x16, full-color, any format.
        /// </summary>
        XImage Icon { get; }

        /// <summary>
        /// True if the document is requesting attention from the explorer(flashing torolbox icon).
        /// </summary>
        bool IsRequestingAttention { get; }

        /// <summary>
        /// The busy display message to show on the toolbox icon. Null if not busy.
        /// </summary>
        string BusyMessage { get; }

        /// <summary>
        /// True if the document is active in the tabbed document window.
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// True if the document has unsaved modifications.
        /// </summary>
        bool HasChanges { get; }

        /// <summary>
        /// Save any in-memory document changes to their destination.
        /// </summary>
        void SaveChanges();
        /// <summary>
        /// The UIElement displayed for this document in the Tabbed Document Window. AppSpace actions that return IDocument values are generally not persisted between sessions and are not re-opened on load.
        /// </summary>
        FrameworkElement HostedContent { get; }
    }
}
