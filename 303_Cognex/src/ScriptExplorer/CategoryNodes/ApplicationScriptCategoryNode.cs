/*
 * Explorer category for application scripts with fixed children and no default action. Each child
 * script becomes an ApplicationScriptNode, passed this category's type as its parent type.
 */
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using System;

namespace ScriptExplorer.CategoryNodes
{
    internal class ApplicationScriptCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        public override string HelpTopic => "ApplicationScriptsHelp";

        public override string Description => Resources.ContainsAScriptThatExecutesOnceTheApplicationHas;

        public override string DefaultActionName => null;

        internal override bool ChildrenFixed => true;

        protected override Cognex.Designer.IDE.Explorer.IBaseNode CreateNode(object script)
        {
            ScriptItem item = script as ScriptItem;
            // A null child or one that is not a ScriptItem raises an exception instead of
            // producing a node.
            if (item == null) throw new ArgumentNullException(nameof(ScriptCategoryNode), "Invalid script node.");
            return new ApplicationScriptNode(item, typeof(ApplicationScriptCategoryNode), this.ModeProvider, this.Register);
        }
    }
}
