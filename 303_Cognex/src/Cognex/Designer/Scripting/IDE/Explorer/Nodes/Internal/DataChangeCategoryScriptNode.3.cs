/*
 * An explorer category node for data-change scripts, with one script per tag. CreateNode wraps
 * each DataChangeScriptItem child in a DataChangeScriptNode. AddNewItemToParent opens a tag
 * browser limited to Zone. If the chosen tag already has a script, that script opens for editing.
 * Otherwise a new DataChangeScriptItem is named after the tag, placed in the given display folder,
 * added to Container and then opened for editing. Zone is virtual, so subclasses can pick a
 * different zone.
 */
using System;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
	public class DataChangeCategoryScriptNode : ScriptCategoryNode, IDefaultExport
	{
	    #region Overrides
	    #region CreateNode
	    /// <summary>
	    /// Creates the node.
	    /// </summary>
	    /// <param name="script">Scriptable object</param>
	    /// <returns>IBaseNode.</returns>
	    protected override IBaseNode CreateNode(object script)
	    {
	        var dataChangeScript = script as Scripting.Internal.Model.DataChangeScriptItem;
	        // Throws for a null argument and for any object of another type.
	        if (dataChangeScript == null)
	        {
	            throw new ArgumentNullException(nameof(script), Resources.ApplicationScriptCategoryNode_CreateNode_ArgumentNullException);
	        }

	        return new DataChangeScriptNode(dataChangeScript, this.ModeProvider, this.Register);
        }
	    #endregion

	    #region HelpTopic

		public override string HelpTopic => Resources.DataChangeScriptCategoryNode_HelpTopic;

		#endregion

		#region Description

		public override string Description => Properties.Resources.AddScriptThatExecutesOnDataChange;

		#endregion

		#region AddNewItemToParent

		public override void AddNewItemToParent(string folderPath = null)
		{
		    while (true)
		    {
                var f = new TagBrowserWindow
                {
                    Zone = this.Zone
                };
                // Cancelling the tag browser returns with nothing added or edited.
                if (!f.ShowTags(null))
		        {
                    return;
                }

		        // The child is looked up by the resolved tag, which is also the name given to new
		        // items. A tag that already has a script therefore reopens that script instead of
		        // gaining a second one.
		        var scriptItem = this.Container.GetChild(f.ResolvedTag) as Scripting.Internal.Model.ScriptItem;
                if (scriptItem != null)
                {
                    Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(scriptItem, Cognex.Designer.Scripting.IDE.Properties.Resources.ScriptNode_CreateEditAction, -1, -1, -1);
                    return;
                }

                // The runtime comes from the service locator, and the item takes the tag as its
                // name and the caller's folder path as its display folder.
                var item = new Scripting.Internal.Model.DataChangeScriptItem(ServiceLocator.Locator.Current.GetInstance<Core.IRuntime>(), this.Register) {Name = f.ResolvedTag, DisplayFolder = folderPath};
		        this.Container.AddChild(item);

		        Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(item, Properties.Resources.ScriptNode_CreateEditAction, -1, -1, -1);
		        return;
		    }
		}

	    /// <summary>
	    /// Gets the zone to add a new item into.
	    /// </summary>
	    protected virtual string Zone => Cognex.Designer.Core.Internal.Host.Register.DefaultZone;

        #endregion
    #endregion
    }
}
