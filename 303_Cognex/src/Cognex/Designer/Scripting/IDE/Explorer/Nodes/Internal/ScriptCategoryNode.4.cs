using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.ObjectModel.Internal.SystemObjects;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
  /// <summary>
  /// Extends the CategoryNode to provide additional support for scripts.
  /// </summary>
  public abstract class ScriptCategoryNode : CategoryNode
  {
    protected ScriptCategoryNode(string displayName, IDevEnvModeProvider modeProvider, IRegister register)
      : base(displayName, modeProvider, register)
    {
    }

    /// <summary>
    /// Gets the <see cref="ScriptContainer"/> for this folder.
    /// </summary>
    protected ScriptContainer Container
    {
      get
      {
        // Null when the subject is not a ScriptContainer; members that use Container assume a
        // script container subject.
        return Subject as ScriptContainer;
      }
    }

    /// <summary>
    /// Categories whose set of scripts cannot be changed by the user override this to return true.
    /// </summary>
    internal virtual bool ChildrenFixed
    {
        get { return false; }
    }
  }
}
