/*
 * Abstract base for nodes that the System node imports, passing the mode provider and register
 * straight to ExplorerBaseNode.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
namespace Cognex.Designer.IDE.Explorer.Nodes.Internal
{
	public abstract class SystemBaseNode : ExplorerBaseNode
	{
		protected SystemBaseNode(IDevEnvModeProvider modeProvider, IRegister register)
			: base(modeProvider, register)
		{
		}
	}
}
