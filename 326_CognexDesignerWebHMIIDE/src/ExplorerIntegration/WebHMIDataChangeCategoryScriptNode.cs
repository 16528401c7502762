/*
 * Explorer category node for WebHMI data-change scripts, each keyed by a tag. Adding an item opens
 * a tag browser in the WebHMI zone. If the container already holds a script named after the chosen
 * tag, that script is opened for editing. Otherwise a new WebHMIDataChangeScriptItem named after
 * the tag is added and then opened. CreateNode gives these items their own node type and leaves
 * every other script to the base class.
 */
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    internal class WebHMIDataChangeCategoryScriptNode : DataChangeCategoryScriptNode, IDefaultExport
    {
        protected override string Zone => "WebHMI";

        public override void AddNewItemToParent(string folderPath = null)
        {
            var tagBrowser = new TagBrowserWindow();
            tagBrowser.Zone = this.Zone;
            // Only a true result continues; false or no result (the dialog was cancelled or
            // closed) leaves the container unchanged.
            if (tagBrowser.ShowTags() != true)
            {
                return;
            }

            var scriptItem = Container.GetChild(tagBrowser.ResolvedTag) as Scripting.Internal.Model.ScriptItem;

            if (scriptItem != null)
            {
                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(scriptItem, "<init>");
            }
            else
            {
                var script = new WebHMIDataChangeScriptItem(Register);
                // The script is named after the resolved tag, which is how the GetChild lookup
                // above finds it again on the next add for the same tag.
                script.Name = tagBrowser.ResolvedTag;
                script.DisplayFolder = folderPath;

                Container.AddChild(script);

                Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(script, "<init>");
            }
        }

        protected override IBaseNode CreateNode(object script)
        {
            if (script is WebHMIDataChangeScriptItem)
            {
                return new WebHMIDataChangeScriptNode((WebHMIDataChangeScriptItem)script, ModeProvider, Register);
            }
            return base.CreateNode(script);
        }
    }
}
