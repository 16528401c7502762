/*
 * Common base for nodes shown under the System branch; adds nothing beyond the explorer base node.
 */
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
    public abstract class SystemBaseNode : ExplorerBaseNode
    {
        protected SystemBaseNode(IDevEnvModeProvider modeProvider, Core.Internal.IRegister register) : base(modeProvider, register)
        {
        }
    }
}
