/*
 * Holds user script items. Whenever a child is registered, a UserScriptItem is also registered
 * under its current Name and added to the function manager as a new function. Other child types
 * get neither step.
 */
namespace Cognex.Designer.Scripting.Internal.Model
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;

    #region Container for all user script items

    [TypeName("UserScripts")]
    [AutoImport(ConflictResolution.Ignore)]
    public class UserScripts : ScriptContainer
    {
        /// <summary>
        /// Both services are taken from Host once, when the container is constructed.
        /// </summary>
        private readonly IRegister register = Host.GetService<IRegister>();
        private readonly IFunctionManager functionManager = Host.Functions;

        public const string DisplayName = "UserScripts";

        protected override void OnRegisterChild(IProjectComponent component)
        {
            UserScriptItem userScriptItem = component as UserScriptItem;
            if (userScriptItem != null)
            {
                // Uses Name as it is at registration time, which is the handle's short name if a
                // handle is already set.
                this.register.RegisterComponent(userScriptItem, userScriptItem.Name);
                this.functionManager.AddNewFunction(userScriptItem);
            }
        }
    }

    #endregion
}
