/*
 * Defines the explorer category for data-change scripts, which are keyed by tag.
 * AddNewItemToParent lets the user pick a tag in a tag browser limited to Zone, then looks up a
 * container child by the resolved tag. If a matching script exists, it is opened for editing.
 * Otherwise a new DataChangeScriptItem named after the tag is added to the container and opened.
 * CreateNode wraps a DataChangeScriptItem in a DataChangeScriptNode.
 */
namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.Scripting.IDE.Properties;
    using Cognex.Designer.Scripting.Internal.Model;
    using Internal;
    using Cognex.ServiceLocator;
    using Actions = Cognex.Designer.IDE.Internal.Actions;

    /// <summary>
    /// Provides a template for creating the "Data Change" category script node.
    /// </summary>
    public class DataChangeCategoryScriptNode : ScriptCategoryNode, IDefaultExport
    {
        #region Properties

        /// <inheritdoc />
        public override string HelpTopic
        {
            get { return Definitions.HelpDataChangeScriptCategory; }
        }

        /// <inheritdoc />
        public override string Description
        {
            get { return Resources.AddScriptThatExecutesOnDataChange; }
        }

        /// <summary>
        /// The zone to use when choosing a tag.
        /// </summary>
        protected virtual string Zone
        {
            // Subclasses can override this to browse another zone; by default the browser uses the
            // host register's default zone.
            get { return Core.Internal.Host.Register.DefaultZone; }
        }

        #endregion

        #region Interface Implementations

        /// <inheritdoc />
        public override void AddNewItemToParent(string folderPath = null)
        {
            var browser = new TagBrowserWindow();
            browser.Zone = Zone;
            // When ShowTags returns false, the method ends without adding or opening anything.
            if (!browser.ShowTags(null))
            {
                return;
            }

            // The as-cast gives null both when no child matches the tag and when the match is not
            // a ScriptItem, so either case leads to creating a new script.
            var scriptItem = Container.GetChild(browser.ResolvedTag) as ScriptItem;

            if (scriptItem is null)
            {
                var newScript = new DataChangeScriptItem(
                    Locator.Current.GetInstance<IRuntime>(),
                    Register);

                newScript.Name = browser.ResolvedTag;
                // With the default null folderPath, null is stored as the display folder.
                newScript.DisplayFolder = folderPath;
                Container.AddChild(newScript);
                Actions.Scripts.Edit(newScript, Definitions.Edit);
                // Returning here keeps the new script from being opened a second time by the edit
                // call below.
                return;
            }

            Actions.Scripts.Edit(scriptItem, Definitions.Edit);
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override IBaseNode CreateNode(object script)
        {
            // Null and any object that is not a DataChangeScriptItem reach the throw.
            if (!(script is DataChangeScriptItem item))
            {
                throw new ArgumentNullException(Definitions.Dev, "script");
            }

            return new DataChangeScriptNode(item, ModeProvider, Register);
        }

        #endregion
    }
}
