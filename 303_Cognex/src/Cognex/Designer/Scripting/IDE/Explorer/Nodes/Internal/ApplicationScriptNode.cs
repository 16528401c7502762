using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
	/// <summary>
	/// Explorer control which lists all scripts in the application - this node is used for application scripts
	/// </summary>
	public class ApplicationScriptNode : ScriptNode
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="script"></param>
		/// <param name="parentType"></param>
		/// <param name="modeProvider"></param>
		/// <param name="register"></param>
		public ApplicationScriptNode(ScriptItem script, Type parentType, IDevEnvModeProvider modeProvider, IRegister register) : base(script, parentType, modeProvider, register)
		{
		}

		/// <summary>
		/// Indicates whether rename is supported
		/// </summary>
		public override bool CanRename => false;

		/// <summary>
		/// Indicates whether rename is supported
		/// </summary>
		public override bool ShowRename => false;

		/// <summary>
		/// Determines whether this script can be deleted
		/// </summary>
		public override bool CanDelete()
		{
			// Application scripts are fixed children of their category, so they can be neither
			// deleted nor renamed.
			return false;
		}
	}
}
