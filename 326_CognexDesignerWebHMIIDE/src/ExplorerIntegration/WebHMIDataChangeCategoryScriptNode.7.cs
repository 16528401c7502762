/*
 * Provides the explorer category node for Web HMI data-change scripts, built on the general
 * data-change category. Its constructor swaps the accepted child type from DataChangeScriptNode to
 * WebHMIDataChangeScriptNode. CreateNode wraps WebHMIDataChangeScriptItem scripts in that node
 * type. AddNewItemToParent lets the user pick a tag in the "Web" zone and then opens the script
 * named after that tag. Because scripts are keyed by the resolved tag name, picking a tag that
 * already has a script opens it instead of creating a second one.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    using Resources = Cognex.Designer.WebHMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    internal class WebHMIDataChangeCategoryScriptNode : DataChangeCategoryScriptNode, IDefaultExport
    {
        public WebHMIDataChangeCategoryScriptNode(IDevEnvModeProvider modeProvider, IRegister register) 
            : base(Resources.DataChangeScriptsWebHMI, modeProvider, register)
        {
            // Replaces the base compatible type, so this category accepts the Web HMI script nodes
            // rather than the generic ones.
            RemoveCompatibleType(typeof(DataChangeScriptNode));
            AddCompatibleType(typeof(WebHMIDataChangeScriptNode));
        }

        protected override string Zone => "Web";

        public override void AddNewItemToParent(string folderPath = null)
        {
            // The tag browser is limited to the zone this node reports, which is "Web".
            TagBrowserWindow browserWindow = new TagBrowserWindow();
            browserWindow.Zone = this.Zone;

            // If ShowTags returns false, nothing is created or opened.
            if (browserWindow.ShowTags())
            {
                // Looks up a child by the tag name; a child with that name that is not a
                // ScriptItem also comes back as null and is treated as absent.
                ScriptItem existingScript = Container.GetChild(browserWindow.ResolvedTag) as ScriptItem;
                if (existingScript is not null)
                {
                    Scripts.Edit(existingScript, ScriptItem.ScriptPointName); // a script item's one script point
                }
                else
                {
                    // The new script takes the tag as its name and the passed folder as its
                    // display folder, and a null folderPath is passed through unchanged.
                    WebHMIDataChangeScriptItem newScript = new WebHMIDataChangeScriptItem(Register)
                    {
                        Name = browserWindow.ResolvedTag,
                        DisplayFolder = folderPath
                    };

                    Container.AddChild(newScript);
                    Scripts.Edit(newScript, ScriptItem.ScriptPointName);
                }
            }
        }

        protected override IBaseNode CreateNode(object script)
        {
            if (script is WebHMIDataChangeScriptItem item)
            {
                return new WebHMIDataChangeScriptNode(item, ModeProvider, Register);
            }

            // Any other script type falls back to the base class's node creation.
            return base.CreateNode(script);
        }
    }
}
