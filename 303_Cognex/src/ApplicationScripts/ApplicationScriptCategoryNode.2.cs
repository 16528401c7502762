/*
 * Explorer category node for application scripts that supplies a help topic, a resource
 * description and no default action name, and reports its children as fixed so that the "New
 * Script" context menu entry stays hidden for it. Each child item must be a ScriptItem, which
 * CreateNode wraps in an ApplicationScriptNode.
 */
using System;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.ServiceLocator;

namespace ApplicationScripts
{
    #region ApplicationScriptCategoryNode

    internal class ApplicationScriptCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        public override string HelpTopic
        {
            get
            {
                return "QTID:8286A579-AC9D-4A80-BABA-B32EBD89D5EB";
            }
        }

        public override string Description
        {
            get
            {
                return Resources.ContainsAScriptThatExecutesOnceTheApplicationHas;
            }
        }

        public override string DefaultActionName
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Always true, which ScriptNewMenuItem.IsVisible reads to hide the "New Script" entry
        /// under this category.
        /// </summary>
        internal override bool ChildrenFixed
        {
            get { return true; }
        }

        protected override IBaseNode CreateNode(object item)
        {
            var scriptItem = item as Cognex.Designer.Scripting.Internal.Model.ScriptItem;

            // A null item or any item that is not a ScriptItem ends here with an exception, so the
            // cast above is never null past this check.
            if (!(item is ScriptItem))
            {
                throw new ArgumentNullException("item", string.Format("Item should be type of: {0}", typeof(ApplicationScriptCategoryNode)));
            }

            return new ApplicationScriptNode(scriptItem, typeof(ApplicationScriptCategoryNode), ModeProvider, Register);
        }
    }

    #endregion
}
