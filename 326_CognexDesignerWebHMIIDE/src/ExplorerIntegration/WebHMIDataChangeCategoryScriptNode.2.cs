/*
 * Handles adding data change scripts under the web HMI zone. The user picks a tag in a tag
 * browser, and the resolved tag name identifies the script. If a script with that name already
 * exists, it is opened for editing instead of being duplicated. Otherwise a new script named after
 * the tag is added to the container and then opened. CreateNode gives web HMI script items their
 * own explorer node.
 */
using System.Windows;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.ServiceLocator;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
	internal class WebHMIDataChangeCategoryScriptNode : DataChangeCategoryScriptNode, IDefaultExport
	{
		protected override string Zone
		{
			get
			{
				return ResourceStrings.ZoneWebHMI;
			}
		}

		public override void AddNewItemToParent(string folderPath = null)
		{
			TagBrowserWindow tagBrowser = new TagBrowserWindow();
			tagBrowser.Zone = this.Zone;
			// If the browser is cancelled, nothing is created or opened.
			if (!tagBrowser.ShowTags(null))
			{
				return;
			}

			// Looking the script up by tag name keeps one script per tag.
			ScriptItem existingScript = this.Container.GetChild(tagBrowser.ResolvedTag) as ScriptItem;
			if (existingScript != null)
			{
				Scripts.Edit(existingScript, ResourceStrings.DataChangeScriptFunction, -1, -1, -1);
				return;
			}

			WebHMIDataChangeScriptItem newScript = new WebHMIDataChangeScriptItem(this.Register);
			newScript.Name = tagBrowser.ResolvedTag;
			newScript.DisplayFolder = folderPath;
			// The script is added to the container before it is opened, so the editor works on an
			// item that is already registered.
			this.Container.AddChild(newScript);
			Scripts.Edit(newScript, ResourceStrings.DataChangeScriptFunction, -1, -1, -1);
		}

		protected override IBaseNode CreateNode(object script)
		{
			if (script is WebHMIDataChangeScriptItem)
			{
				// Any other script type falls back to the base node creation.
				return new WebHMIDataChangeScriptNode(script as WebHMIDataChangeScriptItem, ModeProvider, Register);
			}
			return base.CreateNode(script);
		}
	}
}
