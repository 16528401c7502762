/*
 * Declares an empty ScriptContainer subclass, so all of its behaviour comes from the base class
 * and its attributes.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting.Internal.Model;
using System.ComponentModel;

namespace Cognex.Designer.HMI.Internal.KeyPress
{
    /// <summary>
    /// The name string given here matches the class name itself.
    /// </summary>
    [TypeName("KeyPressScripts")]
    [AutoImport(ConflictResolution.Rename)]
    public class KeyPressScripts : ScriptContainer
    {
    }
}
