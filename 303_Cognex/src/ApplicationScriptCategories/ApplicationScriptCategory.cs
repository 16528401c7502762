using System;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;

namespace ApplicationScriptCategories
{
  /// <summary>
  /// This class represents a folder which contains application scripts, which are scripts that execute once the application has started.
  /// </summary>
  internal partial class ApplicationScriptCategory : ScriptCategoryNode, IDefaultExport
  {
    [System.Composition.ImportingConstructor]
    public ApplicationScriptCategory(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider, Cognex.Designer.Core.Internal.IRegister register)
      : base(Resources.Application, modeProvider, register)
    {
    }

    public override string HelpTopic
    {
      get
      {
        return "VisionProTasks_Script_Application_Scripts";
      }
    }

    public override string Description
    {
      get { return Resources.ContainsAScriptThatExecutesOnceTheApplicationHas; }
    }

    public override string DefaultActionName
    {
      get { return null; }
    }

    /// <summary>
    /// Reports a fixed set of children, unlike the base default of false.
    /// </summary>
    internal override bool ChildrenFixed
    {
      get { return true; }
    }

    /// <summary>
    /// ChildrenFixed is true, so adding an item is refused (as the copy ApplicationScripts/ApplicationScriptCategoryNode.3.cs has it).
    /// </summary>
    public override void AddNewItemToParent(string name = null)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Only ScriptItem subjects can become children; anything else ends in an exception rather than
    /// a skipped node.
    /// </summary>
    protected override IBaseNode CreateNode(object script)
    {
      var item = script as ScriptItem;
      if (!(script is ScriptItem))
      {
        // The exception is raised for a wrong type as well as for null, since the is check is
        // false for both.
        throw new ArgumentNullException("subject", "The subject is not a script item.");
      }
      // The category type is passed as the parent type so the node can tell which folder owns it.
      return new ApplicationScriptNode(item, typeof(ApplicationScriptCategory), ModeProvider, Register);
    }
  }
}
