using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;

namespace ScriptNodeViews
{
	/// <summary>
	/// The explorer node for a user script.
	/// </summary>
	internal partial class DerivedScriptNode : ScriptNode
	{
	}
}
