using System;

namespace Cognex.Designer.IDE.MainMenu
{
    /// <summary>
    /// Default action. Invokes the given Action.
    /// </summary>
    public class DefaultAction : UserActionBase
    {
        Action action;

        /// <summary>
        /// Throws if the delegate was never assigned, as it is null by default.
        /// </summary>
        protected override void ExecuteAction()
        {
            action();
        }
    }
}
