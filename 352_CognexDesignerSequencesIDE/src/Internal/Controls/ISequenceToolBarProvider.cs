/*
 * Supplies a WPF ToolBar built for a given Sequence.
 */
using Cognex.Designer.Sequences.Internal;
using System.Runtime.Versioning;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls;

public interface ISequenceToolBarProvider
{
	ToolBar GetToolBar(Sequence subject);
}
