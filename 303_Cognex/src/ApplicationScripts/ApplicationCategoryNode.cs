/*
 * Defines the explorer category node for application scripts. It returns fixed help-topic and
 * description values and a null default action name, and marks its children as fixed. CreateNode
 * turns a ScriptItem into an ApplicationScriptNode that carries this category's type, the mode
 * provider and the register.
 */
namespace ApplicationScripts
{
    #region Using Directives

    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.ServiceLocator;

    #endregion

    /// <summary>
    /// Provides a template for creating the "Application" category script node.
    /// </summary>
    internal class ApplicationCategoryNode : ScriptCategoryNode, IDefaultExport
    {
        #region Properties

        /// <inheritdoc />
        public override string HelpTopic
        {
            get { return Definitions.HelpApplicationScript; }
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return Resources.ContainsAScriptThatExecutesOnceTheApplicationHas; }
        }

        /// <inheritdoc />
        public override string DefaultActionName
        {
            get { return null; }
        }

        /// <inheritdoc />
        internal override bool ChildrenFixed
        {
            // Returning true overrides the base default of false, so this category's children are
            // reported as not changing with the available editors.
            get { return true; }
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override IBaseNode CreateNode(object script)
        {
            // Both null and any object that is not a ScriptItem fail this pattern test and reach
            // the throw; a match binds the cast value to item.
            if (!(script is ScriptItem item))
            {
                throw new ArgumentNullException(Definitions.Dev, "script");
            }

            return new ApplicationScriptNode(item, typeof(ApplicationCategoryNode), ModeProvider, Register);
        }

        #endregion
    }
}
