/*
 * Registers child components that are UserScriptItem instances by recording each under its Name in
 * register, then adding it to functionManager as a new function.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Scripting.Internal.Model
{
    [AutoImport(ConflictResolution.Overwrite)]
    [TypeName("UserScripts")]
    public class UserScripts : ScriptContainer
    {
        protected override void OnRegisterChild(IProjectComponent component)
        {
            UserScriptItem item = component as UserScriptItem;
            // Null or any other component type yields null from the cast and is silently ignored.
            if (item == null)
            {
                return;
            }

            register.RegisterComponent(item, item.Name);

            functionManager.AddNewFunction(item);
        }
    }
}
