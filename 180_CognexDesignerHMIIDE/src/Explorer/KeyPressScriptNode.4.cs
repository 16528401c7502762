/*
 * An explorer script node that neither allows renaming nor shows a rename option.
 */
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer {
	internal class KeyPressScriptNode : ScriptNode {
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
