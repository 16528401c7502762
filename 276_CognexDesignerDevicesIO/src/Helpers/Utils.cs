/*
 * Looks up a user script by ID through the registered "ScriptService" component and its "Scripts"
 * child container, returning null if the service, the container or the script is missing or not of
 * the expected type.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    using Cognex.Designer.Core.Internal.Host;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Scripting.Internal;
    using Cognex.Designer.Scripting.Internal.Model;

    public abstract class Utils
    {
        public static UserScriptItem FindUserScript(string scriptId)
        {
ScriptService component = Register.GetComponent("ScriptService"/**/) as ScriptService;
							if (component == null)
{
return null;
}
							ScriptContainer child = component.GetChild("Scripts"/**/) as ScriptContainer;
if (child == null)
							{
return null;
}
 	  	return child.GetChild(scriptId) as UserScriptItem;
}
    }
}
