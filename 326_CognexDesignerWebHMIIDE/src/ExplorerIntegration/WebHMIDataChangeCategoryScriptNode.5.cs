/*
 * Adds Web HMI data change scripts from the Explorer and builds tree nodes for them. Adding a
 * script opens a tag browser in this node's zone, reuses the container's script item whose name
 * matches the chosen tag or creates and adds one, and then opens that item in the script editor on
 * its trigger section. Node creation wraps Web HMI items in their own node type and hands every
 * other script to the base class.
 */
namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Controls.Internal;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Internal.Actions;
    using Cognex.Designer.Scripting;
    using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.Internal.Model;
    using Cognex.Designer.WebHMI.Controls.Scripts;
    using Cognex.Designer.WebHMI.IDE.Properties;
    using Cognex.ServiceLocator;

    /// <summary>
    /// The category node that stores the Web HMI data change scripts.
    /// </summary>
    internal class WebHMIDataChangeCategoryScriptNode : DataChangeCategoryScriptNode, IDefaultExport
    {
        protected override string Zone => Resources.DataChangeScriptsWebHMI;

        public override void AddNewItemToParent(string folderPath = null)
        {
            var tagBrowserWindow = new TagBrowserWindow() { Zone = this.Zone };

            ScriptItem parentItem;
            // Returning here when the browser reports false leaves the container unchanged and
            // opens no editor.
            if (!tagBrowserWindow.ShowTags())
            {
                return;
            }

            // Script items are keyed by tag name, so picking a tag that already has a script edits
            // that item instead of adding a duplicate.
            parentItem = this.Container.GetChild(tagBrowserWindow.ResolvedTag) as ScriptItem;

            if (parentItem == null)
            {
                var scriptItem = new WebHMIDataChangeScriptItem(this.Register);

                scriptItem.Name = tagBrowserWindow.ResolvedTag;
                // A null folderPath, the default, is stored as-is.
                scriptItem.DisplayFolder = folderPath;
                parentItem = scriptItem;
                this.Container.AddChild(parentItem);
            }

            Scripts.Edit(parentItem, Resources.Trigger, -1, -1, -1);
        }

        protected override IBaseNode CreateNode(object script)
        {
            // Only Web HMI data change items get the Web HMI node type; other scripts get whatever
            // the base class builds.
            return script is WebHMIDataChangeScriptItem ? new WebHMIDataChangeScriptNode(script as WebHMIDataChangeScriptItem, this.ModeProvider, this.Register) : base.CreateNode(script);
        }
    }
}
