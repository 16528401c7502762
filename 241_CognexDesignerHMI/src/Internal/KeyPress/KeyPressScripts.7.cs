/*
 * Declares an empty script container registered under the type name KeyPressScripts; it adds no
 * members of its own.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.HMI.Internal.KeyPress
{
    /// <summary>
    /// Conflict resolution is given as a cast numeric value rather than a named enum member.
    /// </summary>
    [TypeName("KeyPressScripts")]
    [AutoImport((ConflictResolution)6)]
    public class KeyPressScripts : ScriptContainer
    {
    }
}
