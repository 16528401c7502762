/*
 * Acts as an explorer category node for web HMI data change scripts. Adding an item opens a tag
 * browser for this node's zone, and the chosen tag becomes the script's name. A script that
 * already exists for that tag is opened for editing instead of a second one being created.
 * CreateNode builds a web HMI script node for web HMI data change items and defers to the base
 * class for any other script.
 */
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.IDE.ScriptExplorerIntegration
    {
    internal class WebHMIDataChangeCategoryScriptNode : DataChangeCategoryScriptNode, IDefaultExport
        {
        protected override string Zone => Resources.DataChangeScriptsWebHMI;

        public override void AddNewItemToParent(string folderPath = null)
            {
            var window = new TagBrowserWindow();
            window.Zone = Zone;
            // Cancelling the tag browser leaves the container unchanged.
            if (!window.ShowTags())
                return;

            // A child with this name that is not a ScriptItem also gives null here, and a new
            // script with the same name is then added.
            ScriptItem item = Container.GetChild(window.ResolvedTag) as ScriptItem;

            if (item is null)
                {
                WebHMIDataChangeScriptItem scriptItem = new WebHMIDataChangeScriptItem(Register)
                        {
                        Name = window.ResolvedTag
                        };

                // A null folderPath, the default, is assigned as it is.
                scriptItem.DisplayFolder = folderPath;

                // The script is added to the container before it is opened in the editor.
                Container.AddChild(scriptItem);
                Actions.Scripts.Edit(scriptItem, Resources.NewScriptCode, -1, -1, -1);
                }
            else
                {
                Actions.Scripts.Edit(item, Resources.NewScriptCode, -1, -1, -1);
                }
            }
        protected override IBaseNode CreateNode(object script)
            {
            if (script is WebHMIDataChangeScriptItem)
                return new WebHMIDataChangeScriptNode(script as WebHMIDataChangeScriptItem, ModeProvider, Register);

            return base.CreateNode(script);
            }



        }
    }
