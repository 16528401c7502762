/*
 * Supplies a WPF ContextMenu on demand.
 */
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    public interface IContextMenuProvider
    {
        ContextMenu GetContextMenu();
    }
}
