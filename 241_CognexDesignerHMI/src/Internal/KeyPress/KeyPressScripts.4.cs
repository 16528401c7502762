/*
 * Declares an empty KeyPressScripts class whose behavior comes entirely from its ScriptContainer
 * base and the attributes applied to it.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Scripting.Internal.Model;
namespace Cognex.Designer.HMI.Internal.KeyPress
{
	/// <summary>
	/// The name string here matches the class name exactly.
	/// </summary>
	[TypeName("KeyPressScripts")]
	[AutoImport(ConflictResolution.Prefix)]
	public class KeyPressScripts : ScriptContainer
	{
	}
}
