/*
 * This explorer node for a key-press script neither allows nor shows renaming, because its name is
 * the key-combination text it was given when created.
 */
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

namespace Cognex.Designer.HMI.IDE.Explorer
{
	internal partial class KeyPressScriptNode : ScriptNode
	{
		#region Public properties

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

		#endregion
	}
}
