/*
 * An explorer category node for application scripts. It takes its help topic and description from
 * resources and reports no default action. Each child object becomes an ApplicationScriptNode that
 * receives this category's type and the inherited ModeProvider and Register. ChildrenFixed is
 * overridden to report true.
 */
using System;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;

namespace ApplicationScripts
{
    internal class ApplicationCategoryScriptNode : ScriptCategoryNode, IDefaultExport
    {
        #region Overrides
        #region HelpTopic

        public override string HelpTopic => Resources.ApplicationScriptCategoryNode_HelpTopic;

        #endregion

        #region Description

        public override string Description => Resources.ContainsAScriptThatExecutesOnceTheApplicationHas;

        #endregion

        #region DefaultActionName

        /// <summary>
        /// Null means this node offers no default action name.
        /// </summary>
        public override string DefaultActionName
        {
            get { return null; }
        }

        #endregion

        #region CreateNode
        protected override IBaseNode CreateNode(object a)
        {
            var script = a as ScriptItem;

            // The `as` cast yields null both for a null argument and for any object that is not a
            // ScriptItem, so either case throws here.
            if (script == null)
            {
                throw new ArgumentNullException("script", Resources.ApplicationScriptCategoryNode_CreateNode_ArgumentNullException);
            }

            return new ApplicationScriptNode(script, typeof(ApplicationCategoryScriptNode), ModeProvider, Register);
        }

        #endregion
        #endregion

        #region Instance members

        /// <summary>
        /// Overrides the ScriptCategoryNode default of false, and keeps the same NoInlining
        /// attribute on the getter.
        /// </summary>
        internal override bool ChildrenFixed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        #endregion
    }
}
