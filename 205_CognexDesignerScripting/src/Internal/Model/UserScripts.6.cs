/*
 * Script container that puts each UserScriptItem child it is given to register into the component
 * registry under its name, then adds it as a function.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Scripting.Internal.Model
{
	[AutoImport((ConflictResolution)3)]
	[TypeName("UserScripts")]
	public class UserScripts : ScriptContainer
	{
		protected override void OnRegisterChild(IProjectComponent component)
		{
			// Children of any other type get no handling from this override.
			if (component is UserScriptItem userScriptItem)
			{
				ComponentRegistry.RegisterComponent((IApplicationComponent)userScriptItem, userScriptItem.Name);
				Functions.AddNewFunction(userScriptItem);
			}
		}
	}
}
