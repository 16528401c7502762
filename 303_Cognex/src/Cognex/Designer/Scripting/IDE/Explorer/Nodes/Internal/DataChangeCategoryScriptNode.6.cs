/*
 * Explorer category for data-change scripts, each named after a tag. AddNewItemToParent has the
 * user pick a tag in a tag browser limited to Zone. If the container already holds a script under
 * that tag name, that script is opened. Otherwise a new DataChangeScriptItem is created, added and
 * opened. CreateNode wraps each DataChangeScriptItem child in a DataChangeScriptNode.
 */
namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.ServiceLocator;
    using Actions = Cognex.Designer.IDE.Internal.Actions;

    /// <summary>
    /// The DataChangeCategoryScriptNode class.
    /// </summary>
    /// <seealso cref="Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal.ScriptCategoryNode" />
    /// <seealso cref="Cognex.ServiceLocator.IDefaultExport" />
    public class DataChangeCategoryScriptNode : ScriptCategoryNode, IDefaultExport
    {
        /// <inheritdoc />
        public override string HelpTopic
        {
            get
            {
                return "SecClsAddingEventBasedScript";
            }
        }

        /// <inheritdoc />
        public override string Description
        {
            get
            {
                return Resources.AddScriptThatExecutesOnDataChange;
            }
        }

        /// <summary>
        /// The tag zone to use when showing the tag browser.
        /// </summary>
        protected virtual string Zone { get => Host.Register.DefaultZone; }

        /// <inheritdoc/>
        public override void AddNewItemToParent(string folderPath = null)
        {
            var browser = new TagBrowserWindow();
            // Zone returns the register's default zone unless a subclass overrides it to browse
            // another zone.
            browser.Zone = this.Zone;

            // Only a true result goes on; any other result leaves the container unchanged.
            if (browser.ShowTags() == true)
            {
                // A child whose name matches the chosen tag means a script for that tag exists, so
                // it is opened for editing instead of a second one being added.
                var existingScript = this.Container.GetChild(browser.ResolvedTag) as ScriptItem;
                if (existingScript != null)
                {
                    Actions.Scripts.Edit(existingScript, "SecClsSPProgramExistsAlready");
                    return;
                }

                // The new script takes the runtime instance from the service locator and this
                // node's register, and it is placed in the folder passed in.
                var newDataChangeScript = new DataChangeScriptItem(Locator.Current.GetInstance<IRuntime>(null), this.Register)
                {
                    Name = browser.ResolvedTag,
                    DisplayFolder = folderPath,
                };

                // The script is added to the container before it is opened in the editor.
                this.Container.AddChild(newDataChangeScript);
                Actions.Scripts.Edit(newDataChangeScript, "SecClsSPProgramExistsAlready");
            }
        }

        /// <inheritdoc />
        protected override IBaseNode CreateNode(object script)
        {
            var node = script as DataChangeScriptItem;
            // Any object that is not a DataChangeScriptItem, null included, is rejected here.
            if (script is DataChangeScriptItem == false)
            {
                throw new ArgumentNullException("script", "Invalid type - must be a DataChangeScript");
            }

            return new DataChangeScriptNode(node, this.ModeProvider, this.Register);
        }
    }
}
