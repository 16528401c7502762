/*
 * Extends the data-change script category node so that adding an item starts with a tag choice and
 * keeps one script per tag, opening it in the script editor. It also gives
 * WebHMIDataChangeScriptItem children their own node class in the explorer.
 */
using System.Composition;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    class WebHMIDataChangeCategoryScriptNode : DataChangeCategoryScriptNode, IDefaultExport
    {
        /// <summary>
        /// Handed to the tag browser in AddNewItemToParent, so overriding it changes the zone that
        /// window works in.
        /// </summary>
        protected override string Zone
        {
            get { return "DataChangeScriptCode"; }
        }

        public override void AddNewItemToParent(string folderPath = null)
        {
            TagBrowserWindow tagBrowser = new TagBrowserWindow();
            tagBrowser.Zone = Zone;

            // A false result from ShowTags leaves the container unchanged and opens no editor.
            if (tagBrowser.ShowTags())
            {
                // Scripts are found by the resolved tag name, so a tag that already has a script
                // reopens it instead of adding a second one.
                var script = Container.GetChild(tagBrowser.ResolvedTag) as ScriptItem;

                if (script != null)
                {
                    Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(script, Resources._ModifyPublishedObject, -1, -1, -1);
                    return;
                }

                var newScript = new WebHMIDataChangeScriptItem(Register);
                newScript.Name = tagBrowser.ResolvedTag;
                newScript.DisplayFolder = folderPath;

                // Name and DisplayFolder are set before the script joins the container, and it
                // joins before the editor opens; a null folderPath is stored as given.
                this.Container.AddChild(newScript);

                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(newScript, Resources._ModifyPublishedObject, -1, -1, -1);
            }
        }

        /// <summary>
        /// Only WebHMIDataChangeScriptItem objects get a WebHMIDataChangeScriptNode; every other
        /// object falls through to the base class's node.
        /// </summary>
        protected override IBaseNode CreateNode(object script)
        {
            if (script is WebHMIDataChangeScriptItem)
            {
                return new WebHMIDataChangeScriptNode(script as WebHMIDataChangeScriptItem, ModeProvider, Register);
            }

            return base.CreateNode(script);
        }
    }
}
