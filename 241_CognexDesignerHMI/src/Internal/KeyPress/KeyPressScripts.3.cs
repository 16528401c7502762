using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Utils.Internal;
using Cognex.Designer.Core.ObjectModel.Internal.Extensions;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.HMI;
using Cognex.Designer.Core.ModelContextFactory.Internal;
using Cognex.Designer.Scripting.Internal.Debugger;
using Cognex.Designer.Scripting.Internal.Debugger.Model;
using Cognex.Utils.Internal.Main;
using System.ComponentModel;
// ADDITIONAL USING CLAUSES CAN BE ADDED INSIDE THIS COMMENTED REGION.
// (Additional using clauses need to be inside this region so that they can be preserved
// if the scripting code is changed and reformatted.)
// #USING-USERCODE-START#

// #USING-USERCODE-END#

namespace Cognex.Designer.HMI.Internal.KeyPress
{
    // ATTRIBUTES ADDED HERE WILL BE PRESERVED WHEN SCRIPTS HAVE THEIR CODE REGENERATED.

    // #ATTRIBUTE-USERCODE-START#

    // #ATTRIBUTE-USERCODE-END#
    [AutoImport(ConflictResolution.Owner)]
    [TypeName("KeyPressScripts")]
    public class KeyPressScripts : ScriptContainer
    {
    }
}
