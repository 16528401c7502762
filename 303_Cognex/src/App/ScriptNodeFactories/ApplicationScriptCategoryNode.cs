using System;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using IDevEnvResources = Cognex.Designer.Scripting.IDE.Properties.Resources;

namespace App.ScriptNodeFactories
{
	/// <summary>
	/// Category node holding the application scripts, whose children are fixed.
	/// </summary>
	internal partial class ApplicationScriptCategoryNode : ScriptCategoryNode, IDefaultExport
	{
		/// <summary>
		/// Help topic string for node.
		/// </summary>
		public override string HelpTopic => "html/project_component/ApplicationScripts.htm";

		/// <summary>
		/// Description of node
		/// </summary>
		public override string Description => IDevEnvResources.ContainsAScriptThatExecutesOnceTheApplicationHas;

		/// <summary>
		/// No default action for this node
		/// </summary>
		public override string DefaultActionName => null;

		/// <summary>
		/// Application scripts are fixed children
		/// </summary>
		internal override bool ChildrenFixed => true;

		/// <summary>
		/// Create a node to be added as a child of this node
		/// </summary>
		/// <param name="script"></param>
		/// <returns>ApplicationScriptNode</returns>
		protected override IBaseNode CreateNode(object script)
		{
			// Any subject that is not a ScriptItem, null included, is rejected before a child node
			// is built.
			if (!(script is ScriptItem scriptItem))
			{
				throw new ArgumentNullException("script", "Must supply a valid value for ScriptItem");
			}
			// Passing this category's type makes each child compatible with this category as its
			// parent.
			return new ApplicationScriptNode(scriptItem, typeof(ApplicationScriptCategoryNode), base.ModeProvider, base.Register);
		}
	}
}
