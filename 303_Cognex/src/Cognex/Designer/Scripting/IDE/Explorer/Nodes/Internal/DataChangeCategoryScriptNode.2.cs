/*
 * Category node that lists data-change scripts, each keyed by a tag picked in a tag browser.
 * AddNewItemToParent opens the browser for the node's zone and then does one of two things. If a
 * script already has the resolved tag's name, it opens that script for editing. Otherwise it
 * builds a new DataChangeScriptItem named after the tag, adds it to the container and opens it for
 * editing. CreateNode turns each child item into a DataChangeScriptNode.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using System;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    public class DataChangeCategoryScriptNode : ScriptCategoryNode, IDefaultExport
    {
        public override string HelpTopic => nameof(Resources.DataChangeScripts);

        public override string Description => Resources.AddScriptThatExecutesOnDataChange;

        /// <summary>
        /// Virtual so a subclass can point the tag browser at another zone; by default it is the
        /// register's default zone.
        /// </summary>
        protected virtual string Zone => Cognex.Designer.Core.Internal.Host.Register.DefaultZone;

        public override void AddNewItemToParent(string folderPath = null)
        {
            TagBrowserWindow selectTagWindow = new TagBrowserWindow();
            selectTagWindow.Zone = this.Zone;
            // Only a result equal to false stops here; otherwise the chosen tag becomes the
            // script's name below.
            if (selectTagWindow.ShowTags(null) == false) return;

            // Scripts are looked up by tag name, so picking a tag that already has a script opens
            // that script instead of adding a duplicate.
            ScriptItem resultScript = this.Container.GetChild(selectTagWindow.ResolvedTag) as ScriptItem;
            if (resultScript != null)
            {
                Actions.Scripts.Edit(resultScript, nameof(Resources.EditCaption));
                return;
            }

            DataChangeScriptItem newScript = new DataChangeScriptItem(
                Locator.Current.GetInstance<Core.IRuntime>(null),
                this.Register)
            {
                Name = selectTagWindow.ResolvedTag
            };
            newScript.DisplayFolder = folderPath;

            this.Container.AddChild(newScript);

            Actions.Scripts.Edit(newScript, nameof(Resources.EditCaption));
        }

        protected override Cognex.Designer.IDE.Explorer.IBaseNode CreateNode(object script)
        {
            DataChangeScriptItem item = script as DataChangeScriptItem;
            // Any child that is not a DataChangeScriptItem, null included, is rejected with an
            // exception.
            if (item == null) throw new ArgumentNullException(nameof(ScriptCategoryNode), nameof(Resources.InvalidNodeCslFileMod));
            return new DataChangeScriptNode(item, this.ModeProvider, this.Register);
        }
    }
}
