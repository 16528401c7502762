/*
 * Explorer category node for application scripts. Its children are fixed, so users cannot add
 * items to it. Each child model object that is a ScriptItem is wrapped in an
 * ApplicationScriptNode.
 */
using System;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace ApplicationScripts
{
    internal class ApplicationScriptCategoryNode : ScriptCategoryNode
    {
        public override string HelpTopic => Base.HelpTopics.Topic_Limas_Explorer_Scripting_OnApplicationScriptsCategory;
        public override string Description => CoreRes.Base_Loc_DescriptionOnScriptsCategoryNode;
        public override string DefaultActionName => null;

        /// <summary>
        /// Returning true marks the child list as fixed, which matches AddNewItemToParent refusing
        /// every addition.
        /// </summary>
        internal override bool ChildrenFixed => true;

        public override void AddNewItemToParent(string name = null)
        {
            throw new NotSupportedException();
        }

        protected override IBaseNode CreateNode(object prObject)
        {
            var script = prObject as ScriptItem;
            if (script == null)
            {
                // Reached both for null and for any object that is not a ScriptItem, because the
                // as-cast yields null in either case.
                throw new ArgumentNullException(Base.Dotnet.Resources.ExcMsg_Loc_ModelCantBeNull, CoreRes.Base_Loc_ModelCantBeNull);
            }

            return new ApplicationScriptNode(script, typeof(ApplicationScriptCategoryNode));
        }
    }
}
