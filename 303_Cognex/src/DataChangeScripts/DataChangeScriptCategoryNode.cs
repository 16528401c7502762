/*
 * Explorer category node for data-change scripts, each keyed by a tag name. Adding an item has the
 * user pick a tag in a tag browser. If the container already has a script for that tag, that
 * script is reused; otherwise a new DataChangeScriptItem is created, named after the tag and
 * added. Either way the script is then opened for editing. Child model objects are wrapped as
 * DataChangeScriptNode instances.
 */
using System;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace DataChangeScripts
{
    /// <summary>
    /// Represent a node in the explorer tree that represents a DataChangeScripts category
    /// </summary>
    internal class DataChangeScriptCategoryNode : ScriptCategoryNode
    {
        public override string HelpTopic => Base.HelpTopics.Topic_Limas_Explorer_Scripting_OnDataChangeScriptsCategory;
        public override string Description => Base.Resources.Loc_DescriptionOnDataChangeScriptsCategoryNode;

        public override void AddNewItemToParent(string name = null)
        {
            TagBrowserWindow tagBrowserWindow = null;
            ScriptItem scriptItem = null;

            tagBrowserWindow = new TagBrowserWindow();

            // When ShowTags returns false, the method exits without touching the container or
            // opening an editor.
            if (tagBrowserWindow.ShowTags())
            {
                // The lookup uses the selected tag, the same value that later becomes a new
                // script's name.
                scriptItem = Container.GetChild(tagBrowserWindow.SelectedTag) as ScriptItem;
            }
            else
            {
                return;
            }

            if (scriptItem == null)
            {
                scriptItem = new DataChangeScriptItem();
            }
            else
            {
                // An existing script for the tag is opened for editing instead of a second one
                // being added.
                Actions.Scripts.Edit(scriptItem);
                return;
            }

            scriptItem.Name = tagBrowserWindow.SelectedTag;
            Container.AddChild(scriptItem);

            Actions.Scripts.Edit(scriptItem);
        }

        protected override IBaseNode CreateNode(object obj)
        {
            var dataChangeScriptItem = obj as DataChangeScriptItem;
            if (dataChangeScriptItem == null)
            {
                // Thrown both for null and for any object that is not a DataChangeScriptItem,
                // since the as-cast returns null in both cases.
                throw new ArgumentNullException(Base.Resources.Loc_InnerModel, Base.Dotnet.Resources.ExcMsg_Loc_ModelCantBeNull);
            }

            return new DataChangeScriptNode(dataChangeScriptItem);
        }
    }
}
