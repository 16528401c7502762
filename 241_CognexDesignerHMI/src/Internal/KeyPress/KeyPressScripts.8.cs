/*
 * Declares the key-press script container type, registered by type name and auto-imported so that
 * a conflicting entry is replaced.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.HMI.Internal.KeyPress
{
    [TypeName(nameof(KeyPressScripts))]
    [AutoImport(ConflictResolution.Replace)]
    public class KeyPressScripts : ScriptContainer
    {
    }
}
