using System;
using System.Windows.Media;

namespace Cognex.Designer.IDE.MainMenu
{
    /// <summary>
    /// Default action. Invokes the given Action.
    /// </summary>
    public class DefaultAction : UserActionBase
    {
        Action action;

        /// <summary>
        /// Creates a default action without a delegate.
        /// </summary>
        public DefaultAction()
        {
        }

        /// <summary>
        /// Creates a default action that invokes the given delegate, shown with the given icons.
        /// </summary>
        public DefaultAction(Action action, ImageSource icon = null, ImageSource disabledIcon = null)
        {
            this.action = action;
            Icon = icon;
            DisabledIcon = disabledIcon;
        }

        /// <summary>
        /// Throws if the delegate was never assigned, as it is null by default.
        /// </summary>
        protected override void ExecuteAction()
        {
            action();
        }
    }
}
