using Cognex.Designer.VisionPro.Common;
using Cognex.Designer.VisionPro.Interfaces;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation
{
  /// <summary>
  /// Implements a runtime database provider singleton exported with MEF
  /// for runtime databse access.
  /// </summary>
  [Export(typeof(IRuntimeDatabaseProvider))]
  [Shared]
  internal class RuntimeDatabaseProvider : SQLiteRuntimeDatabaseProviderBase
  {
  }
}
