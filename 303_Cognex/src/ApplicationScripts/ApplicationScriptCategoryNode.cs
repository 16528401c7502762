/*
 * Explorer category for application scripts. Its child list is fixed and it has no default action.
 * CreateNode wraps each script object in an ApplicationScriptNode, which gets this category's
 * type, mode provider and register.
 */
namespace ApplicationScripts
{
    using System;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.ServiceLocator;

    /// <summary>
    /// The ApplicationScriptCategoryNode class.
    /// </summary>
    /// <seealso cref="Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptCategoryNode" />
    /// <seealso cref="Cognex.ServiceLocator.IDefaultExport" />
    internal class ApplicationScriptCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        /// <inheritdoc />
        public override string HelpTopic
        {
            get
            {
                return "SecClsCategoryRunsAfterAppStart";
            }
        }

        /// <inheritdoc />
        public override string Description
        {
            get
            {
                return Resources.ContainsAScriptThatExecutesOnceTheApplicationHas;
            }
        }

        /// <inheritdoc />
        public override string DefaultActionName => null;

        /// <inheritdoc />
        internal override bool ChildrenFixed
        {
            get
            {
                // Returning true replaces the base default of false, so the category's children
                // are fixed rather than alterable.
                return true;
            }
        }

        /// <inheritdoc />
        protected override IBaseNode CreateNode(object script)
        {
            var node = script as ScriptItem;
            // Any object that is not a ScriptItem, null included, is rejected here before a node
            // is built.
            if (script is ScriptItem == false)
            {
                throw new ArgumentNullException("script", "Invalid type - must be an ApplicationScript");
            }

            // The child node gets this category's own type as its parent type.
            return new ApplicationScriptNode(node, typeof(ApplicationScriptCategoryNode), this.ModeProvider, this.Register);
        }
    }
}
