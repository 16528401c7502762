/*
 * Explorer node for a data-change script that can't be renamed and hides the rename command.
 */
namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
	using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

	internal class WebHMIDataChangeScriptNode : ScriptNode
	{
		public override bool CanRename
		{
			get
			{
				return false;
			}
		}

		public override bool ShowRename
		{
			get
			{
				return false;
			}
		}
	}
}
