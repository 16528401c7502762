/*
 * A script container type with no members of its own; its attributes set its type name and have
 * conflicting auto-imports merged.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Diagnostics;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Diagnostics;

using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.Internal.KeyPress
{
	[TypeName("KeyPressScripts")]
	[AutoImport(ConflictResolution.Merge)]

	public class KeyPressScripts : ScriptContainer
	{
	}
}
