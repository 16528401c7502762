/*
 * Explorer category node for application scripts that supplies its help topic and description from
 * resource lookups, offers no default action, and reports its children as fixed. CreateNode turns
 * each ScriptItem it receives into an ApplicationScriptNode, passing this node's mode provider and
 * the base Register callback; any other data throws.
 */
using System;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Core.DataModel.Client;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.ServiceLocator;

namespace ScriptExplorer
{
    internal class ApplicationScriptCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        public override string HelpTopic
        {
            get
            {
                return ResourceStrings.StringTable.Osou0T0uLI(5406);
            }
        }

        public override string Description
        {
            get
            {
                return (string)GetDescription();
            }
        }

        internal static object GetDescription()
        { return Cognex.Designer.Scripting.IDE.Properties.Resources.ContainsAScriptThatExecutesOnceTheApplicationHas;   }

        public override string DefaultActionName
        {
            get
            {
                return null;
            }
        }

        internal override bool ChildrenFixed
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Null or non-ScriptItem data falls through to the throw; the as-cast and is-check test
        /// the same type, so scriptItem is non-null inside the branch.
        /// </summary>
        protected override IBaseNode CreateNode(object data)
        {
            ScriptItem scriptItem = data as ScriptItem;
            if (data is ScriptItem)
            {
                return new ApplicationScriptNode(scriptItem, typeof(ApplicationScriptCategoryNode), (IDevEnvModeProvider)GetModeProvider(this), base.Register);
            }
            throw new ArgumentNullException((string)GetResourceString(5446), ResourceStrings.StringTable.Osou0T0uLI(5462));
        }

        internal static object GetResourceString(int id)
        { return ResourceStrings.StringTable.Osou0T0uLI(id);   }

        /// <summary>
        /// The cast throws InvalidCastException unless node is an ExplorerBaseNode, so CreateNode
        /// relies on this node deriving from it.
        /// </summary>
        internal static object GetModeProvider(object node)
        { return ((ExplorerBaseNode)node).ModeProvider;   }
    }
}
