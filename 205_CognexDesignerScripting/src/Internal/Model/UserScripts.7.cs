/*
 * Container for user scripts that, when a child is registered, files each user script item under
 * its name in the component register and hands the same item to the function manager.
 */
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Core.FunctionSupport;
using Cognex.Designer.Core;
using Cognex.Designer.Core.CodeGenerator.Worker;
using Cognex.Designer.Core.CodeGenerator;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Resources.Internal;
using Cognex.Designer.Core.Resources;
using Cognex.Diagnostics;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.API;

namespace Cognex.Designer.Scripting.Internal.Model
{
  /// <summary>
  /// Used to create the Scripts/User Scripts container.
  /// </summary>
  [TypeName("UserScripts")]
  [AutoImport(ConflictResolution.WarnOnConflict)]
  public class UserScripts : ScriptContainer
  {
    ///<inheritdoc/>
    protected override void OnRegisterChild(IProjectComponent component)
    {
      UserScriptItem usi = component as UserScriptItem;
      // Any other component type leaves the as cast null, so it gets no registration and no
      // function here.
      if (usi!=null)
      {
        ((IRegister)this.ComponentRegister).RegisterComponent(usi, usi.Name);
        // The explicit cast throws InvalidCastException if the item does not implement IFunction.
        this.FunctionManager.AddNewFunction((IFunction)usi);
      }
    }
  }
}
