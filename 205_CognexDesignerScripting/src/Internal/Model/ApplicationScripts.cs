/*
 * Script container for application scripts; on import conflicts the auto-import keeps the source
 * value.
 */
using NLog;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Scripting.Internal.Model
{
    [TypeName("ApplicationScripts")]
    [AutoImport(ConflictResolution.UseSourceValue)]
    public class ApplicationScripts : ScriptContainer
    {
    }
}
