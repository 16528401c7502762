/*
 * Script container for user scripts that keeps target values on import conflicts; each registered
 * UserScriptItem child is also registered by its name and added as a function.
 */
using NLog;

using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;


namespace Cognex.Designer.Scripting.Internal.Model
{
    [AutoImport(ConflictResolution.UseTargetValue)]
    [TypeName("UserScripts")]
    public class UserScripts : ScriptContainer
    {
        protected override void OnRegisterChild(IProjectComponent component)
        {
            UserScriptItem script = component as UserScriptItem;

            // Children of any other type are ignored.
            if (script != null)
            {
                Host.Register.RegisterComponent(script, script.Name);
                Host.Functions.AddNewFunction(script);
            }
        }
    }
}
