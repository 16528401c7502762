/*
 * Lists WebHMI data-change scripts in the explorer and creates new ones, each tied to the web HMI
 * script zone. Adding an item first asks the user for a tag in a tag browser limited to that zone.
 * If a script for that tag already exists, that script is opened for editing; otherwise a new one
 * is created and then opened. Scripts of the WebHMI data-change type get their own node type, and
 * all others get the base class node.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.ServiceLocator;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.ExplorerIntegration
{
   internal class WebHMIDataChangeCategoryScriptNode : DataChangeCategoryScriptNode, IDefaultExport
   {
      protected override string Zone
      {
         get { return WebHMIIDEGlobals.ScriptZones.WebHMIScriptZone; }
      }

      public override void AddNewItemToParent(string folderPath = null)
      {
         TagBrowserWindow tagBrowserWindow = new TagBrowserWindow();
         tagBrowserWindow.Zone = Zone;
         // If the tag browser returns false, the add stops and nothing is created.
         if (!tagBrowserWindow.ShowTags(null))
            return;

         // Scripts are keyed by the resolved tag name, so a lookup under that name finds a script
         // already bound to this tag.
         ScriptItem existingItem = this.Container.GetChild(tagBrowserWindow.ResolvedTag) as ScriptItem;
         if (existingItem != null)
         {
            Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(existingItem, WebHMIIDEGlobals.ScriptZones.WebHMIScriptZone, -1, -1, -1);
            return;
         }

         WebHMIDataChangeScriptItem scriptableObject = new WebHMIDataChangeScriptItem(this.Register);
         // The new script's name is the tag itself, which is what lets the lookup above find it
         // the next time this tag is chosen.
         scriptableObject.Name = tagBrowserWindow.ResolvedTag;
         scriptableObject.DisplayFolder = folderPath;

         this.Container.AddChild(scriptableObject);

         Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(scriptableObject, WebHMIIDEGlobals.ScriptZones.WebHMIScriptZone, -1, -1, -1);
      }

      protected override IBaseNode CreateNode(object script)
      {
         if (script is WebHMIDataChangeScriptItem)
            return new WebHMIDataChangeScriptNode(script as WebHMIDataChangeScriptItem, ModeProvider, Register);
         return base.CreateNode(script);
      }
   }
}
