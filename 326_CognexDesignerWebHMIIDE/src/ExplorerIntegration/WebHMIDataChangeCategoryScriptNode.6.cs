/*
 * Explorer category node for WebHMI data-change scripts. Adding an item asks the user to pick a
 * tag, reuses the script named after that tag or creates one, and then opens it in the script
 * editor. CreateNode builds a WebHMIDataChangeScriptNode for each WebHMIDataChangeScriptItem child
 * and passes any other script to the base class.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.ServiceLocator;
using CWIDE = Cognex.Designer.IDE.Internal;
using Res = Cognex.Designer.WebHMI.IDE.Properties.Resources;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
    internal class WebHMIDataChangeCategoryScriptNode : DataChangeCategoryScriptNode, IDefaultExport
    {
        /// <inheritdoc/>
        protected override string Zone => Res.WebHMIZoneName;

        /// <inheritdoc/>
        public override void AddNewItemToParent(string folderPath = null)
        {
            var tagBrowser = new TagBrowserWindow();
            tagBrowser.Zone = Zone;
            // If the tag browser is cancelled, the method returns here and nothing is added or
            // opened.
            if (!tagBrowser.ShowTags()) return;

            // A child whose name equals the resolved tag is reused instead of being created again.
            // A child with that name that is not a ScriptItem counts as missing.
            var scriptItem = Container.GetChild(tagBrowser.ResolvedTag) as ScriptItem;
            if (scriptItem == null)
            {
                // The new script is named after the tag and placed in the folder passed in, which
                // may be null.
                var newScript = new WebHMIDataChangeScriptItem(Register)
                {
                    Name = tagBrowser.ResolvedTag,
                    DisplayFolder = folderPath
                };
                Container.AddChild(newScript);
                scriptItem = newScript;
            }
            CWIDE.Actions.Scripts.Edit(scriptItem, Res.WebHMIZoneName, -1, -1, -1);
        }

        /// <inheritdoc/>
        protected override IBaseNode CreateNode(object script) =>
            script is WebHMIDataChangeScriptItem ? new WebHMIDataChangeScriptNode(script as WebHMIDataChangeScriptItem, ModeProvider, Register)
            : base.CreateNode(script);
    }
}
