using System;
using System.Linq;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using System.Runtime.CompilerServices;
using System.Composition;

namespace ScriptMenuItems
{
	/// <summary>
	/// 'New Script...' (User Script) contextual menu item.
	/// </summary>
	[Shared, ExportContextMenuEntry(typeof(Resources), "_NewScript", CategorySet = "1New", OrderSet = 1.0)]
	internal class NewScriptMenuItem : CategoryNodeNewMenuItem
	{
	    [ImportingConstructor] public NewScriptMenuItem(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider) : base(modeProvider) { }
        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsVisible(IBaseNode[] nodes)
		{
			if (!base.IsVisible(nodes))
			{
				return false;
			}

			//  if a single category node with special children exists then hide ourselves.
			var condensedCategory = nodes.OfType<ScriptCategoryNode>().FirstOrDefault();
			if (condensedCategory != null)
			{
				return !condensedCategory.ChildrenFixed;
			}
			
			// Single throws unless exactly one node is selected, so multi-selection relies on the
			// base check rejecting it first.
			var owner = nodes.Single();
			if (!(this.GetCategoryNode(owner) is ScriptCategoryNode))
			{
				// we are only displayed beneath a script category.
				return false;
			}

			// return whether the owner's script category accepts new children.
			var ancestorCategory = FindAncestor(owner, this.GetCategoryTypeNode()) as ScriptCategoryNode;
			// A script category that cannot be found as an ancestor hides the entry rather than
			// failing.
			if (ancestorCategory == null)
			{
				return false;
			}

			// Categories with fixed children accept no new scripts, so the entry is hidden for
			// them.
			return !ancestorCategory.ChildrenFixed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        protected override Type GetCategoryTypeNode()
		{
			return typeof(ScriptCategoryNode);
		}
	}
}
