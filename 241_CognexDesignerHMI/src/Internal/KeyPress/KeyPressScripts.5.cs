/*
 * Declares KeyPressScripts as an empty subclass of ScriptContainer, so it adds no members and all
 * its behaviour comes from the base class and the two attributes.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Legacy.ViewModels.PropertyGrid;
using Cognex.Designer.Core.Resources;
using Cognex.Designer.Core.Validation;
using Cognex.Designer.Implementation;
using Cognex.Designer.Core.Legacy.ViewModels.PropertyGrid.Internal;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.HMI.Internal.KeyPress
{
    /// <summary>
    /// The attributes pass the name "KeyPressScripts" and the Replace conflict-resolution value to
    /// the designer's type handling.
    /// </summary>
    [Cognex.Designer.Core.TypeName("KeyPressScripts")]
    [Cognex.Designer.Core.ObjectModel.Internal.AutoImport(Cognex.Designer.Core.Internal.ConflictResolution.Replace)]
    public class KeyPressScripts : Cognex.Designer.Scripting.Internal.Model.ScriptContainer
    {
    }
}
