using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using System;
using IDevEnvResources = Cognex.Designer.Scripting.IDE.Properties.Resources;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
	/// <summary>
	/// User interface for Data Change scripts.
	/// </summary>
	public class DataChangeCategoryScriptNode : ScriptCategoryNode, IDefaultExport
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="displayName"></param>
		/// <param name="modeProvider"></param>
		/// <param name="register"></param>
		protected DataChangeCategoryScriptNode(string displayName, IDevEnvModeProvider modeProvider, IRegister register) : base(displayName, modeProvider, register)
		{
			AddCompatibleType(typeof(DataChangeScriptNode));
		}

		/// <summary>
		/// Help topic string for node.
		/// </summary>
		public override string HelpTopic => "html/project_component/DataChanges.htm";

		/// <summary>
		/// Description of node
		/// </summary>
		public override string Description => IDevEnvResources.AddScriptThatExecutesOnDataChange;

		/// <summary>
		/// Zone to use when creating new node
		/// </summary>
		protected virtual string Zone => Host.Register.DefaultZone;

		/// <summary>
		/// Starts adding a new script.
		/// </summary>
		/// <param name="folderPath">Path to the folder in which the script should be created</param>
		public override void AddNewItemToParent(string folderPath = null)
		{
			TagBrowserWindow tagBrowserWindow = new TagBrowserWindow();
			tagBrowserWindow.Zone = Zone;
			// A cancelled tag browser leaves the container unchanged.
			if (!tagBrowserWindow.ShowTags(null))
			{
				return;
			}
			// Each script is named after its tag, so a tag that already has a script opens that
			// script instead of getting a second one.
			if (Container.GetChild(tagBrowserWindow.ResolvedTag) is ScriptItem scriptItem)
			{
				Scripts.Edit(scriptItem, "html/project_component/Scripting.htm");
				return;
			}
			DataChangeScriptItem dataChangeScriptItem = new DataChangeScriptItem(Locator.Current.GetInstance<Core.IRuntime>(), base.Register);
			// The name must be the resolved tag so that the lookup above finds this script next
			// time.
			dataChangeScriptItem.Name = tagBrowserWindow.ResolvedTag;
			dataChangeScriptItem.DisplayFolder = folderPath;
			// The script is added to the container before the editor opens it.
			Container.AddChild(dataChangeScriptItem);
			Scripts.Edit(dataChangeScriptItem, "html/project_component/Scripting.htm");
		}

		/// <summary>
		/// Create a node to be added as a child of this node
		/// </summary>
		/// <param name="script"></param>
		/// <returns>DataChangeScriptNode</returns>
		protected override IBaseNode CreateNode(object script)
		{
			// Any subject that is not a DataChangeScriptItem, null included, throws here.
			return new DataChangeScriptNode(script as DataChangeScriptItem ?? throw new ArgumentNullException("script", "Must supply a valid value for DataChangeScriptableObject"), base.ModeProvider, base.Register);
		}
	}
}
