/*
 * Declares an empty subclass of ScriptContainer; all of its members come from that base class, and
 * the two attributes only attach metadata to it.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.HMI.Internal.KeyPress
{
    [TypeName("KeyPressScripts")]
    [AutoImport(ConflictResolution.Replace)]
    public class KeyPressScripts : ScriptContainer
    {
    }
}
