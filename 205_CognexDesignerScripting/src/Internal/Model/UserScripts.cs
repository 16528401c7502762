/*
 * Acts as the container for user script items. For each registered child that is a UserScriptItem,
 * it records the item in the register under its Name and hands it to the function manager as a new
 * function. Other children are ignored here.
 */
namespace Cognex.Designer.Scripting.Internal.Model {
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;

    #region Container for all user script items

    [TypeName("UserScripts")]
    [AutoImport(ConflictResolution.Ignore)]
    public class UserScripts : ScriptContainer {
        /// <summary>
        /// Both services are looked up from Host once, during construction.
        /// </summary>
        private readonly IRegister register = Host.GetService<IRegister>();
        private readonly IFunctionManager functionManager = Host.Functions;

        public const string DisplayName = "UserScripts";

        protected override void OnRegisterChild(IProjectComponent component) {
            UserScriptItem userScriptItem = component as UserScriptItem;
            if (userScriptItem != null) {
                // Skipped for non-UserScriptItem children because of the null check above.
                this.register.RegisterComponent(userScriptItem, userScriptItem.Name);
                this.functionManager.AddNewFunction(userScriptItem);
            }
        }
    }

    #endregion
}
