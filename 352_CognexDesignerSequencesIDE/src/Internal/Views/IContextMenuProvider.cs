/*
 * Supplies a WPF ContextMenu on request.
 */
using System.Runtime.Versioning;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Views;

public interface IContextMenuProvider
{
	ContextMenu GetContextMenu();
}
