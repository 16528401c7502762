using System.ComponentModel;
using System.Composition;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Core.CodeGenerator.Worker;
using Cognex.Designer.Core.CodeGenerator;
using Cognex.Designer.Core.FunctionSupport;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Resources.Internal;
using Cognex.Designer.Core.Resources;
using Cognex.Diagnostics;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.API;

namespace Cognex.Designer.Scripting.Internal.Model
{
  /// <summary>
  /// Used to create the Scripts/Application Scripts container.
  /// </summary>
  [TypeName("ApplicationScripts")]
  [AutoImport(ConflictResolution.ReplaceExisting)]
  public class ApplicationScripts : ScriptContainer
  {
  }
}
