using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.ObjectModel.Internal.SystemObjects;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using System;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
  public class DataChangeCategoryScriptNode : ScriptCategoryNode, IDefaultExport
  {
    protected DataChangeCategoryScriptNode(string displayName, IDevEnvModeProvider modeProvider, IRegister register):
      base(displayName, modeProvider, register)
    {
      // Data change script nodes are accepted as children of this folder, for example when a node
      // is dropped here.
      base.AddCompatibleType(typeof(DataChangeScriptNode));
    }

    /// <summary>
    /// Gets the default URL for this help item
    /// </summary>
    public override string HelpTopic
    {
      get
      {
        return "VisionProTasks_Script_DC_Scripts";
      }
    }

    /// <summary>
    /// Gets the description for this node.
    /// </summary>
    public override string Description
    {
        get { return Resources.AddScriptThatExecutesOnDataChange; }
    }

    /// <summary>
    /// Subclasses can override this to browse tags from a zone other than the register's default.
    /// </summary>
    protected virtual string Zone
    {
      get { return Host.Register.DefaultZone; }
    }

    /// <summary>
    /// Gets called when a new data change script is created from the given parent folder.
    /// </summary>
    /// <param name="folderPath">The path to the folder where to create the script in.</param>
    public override void AddNewItemToParent(string folderPath = null)
    {
      var selector = new TagBrowserWindow
      {
        Zone = Zone
      };
      // ShowTags returns a nullable result, so both cancel (false) and null stop here; only an
      // explicit true goes on.
      if (selector.ShowTags(null) != true)
      {
        return;
      }

      // The script is named after the tag, so an existing child with that tag's name means a
      // script already exists. That script is opened for editing instead of adding a duplicate.
      ScriptItem script = Container.GetChild(selector.ResolvedTag) as ScriptItem;
      if (script != null)
      {
        Scripts.Edit(script, "Scripting_EditScript");
        return;
      }

      // The script's name is the resolved tag, which is how a data change script is tied to the
      // tag it watches.
      var item = new DataChangeScriptItem(Locator.Current.GetInstance<IRuntime>(), base.Register);
      item.Name = selector.ResolvedTag;
      // A null folderPath leaves the script outside any display folder.
      item.DisplayFolder = folderPath;
        
      Container.AddChild(item);
      Scripts.Edit(item, "Scripting_EditScript");
    }

    /// <summary>
    /// Overridden from <see cref="ProjectFolderNode.CreateNode(object)"/>
    /// </summary>
    protected override IBaseNode CreateNode(object script)
    {
      var item = script as DataChangeScriptItem;
      if (!(script is DataChangeScriptItem))
      {
        // The exception is thrown for any subject that is not a DataChangeScriptItem, null
        // included.
        throw new ArgumentNullException("subject", "finder");
      }
      return new DataChangeScriptNode(item, ModeProvider, Register);
    }
  }
}
