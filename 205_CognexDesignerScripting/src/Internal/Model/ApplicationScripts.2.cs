/*
 * Script container published under the type name ApplicationScripts; all of its behavior comes
 * from ScriptContainer.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.AttributeInfo;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Functions;

namespace Cognex.Designer.Scripting.Internal.Model
{
    /// <summary>
    /// When an auto-import hits a conflict, the incoming component is renamed instead of replacing
    /// the existing one.
    /// </summary>
    [AutoImport(ConflictResolution.RenameNewComponent)]
    [TypeName( "ApplicationScripts" )]
    public class ApplicationScripts : ScriptContainer
    {
    }
}
