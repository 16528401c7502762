/*
 * Supplies a WPF ToolBar built for a given Sequence.
 */
using System.Windows.Controls;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    public interface ISequenceToolBarProvider
    {
        ToolBar GetToolBar(Sequence subject);
    }
}
