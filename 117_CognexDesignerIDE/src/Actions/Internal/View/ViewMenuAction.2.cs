namespace Cognex.Designer.IDE.Actions.Internal.View
{
    using System;
    using System.Composition;
    using Cognex.Designer.IDE.MainMenu;

    /// <summary>
    /// Represents the Menu Action for View.
    /// This is the placeholder where the sub menu items (ex: Explorer, 
    /// Toolbox, Properties, Error List etc) can be attached.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class ViewMenuAction : MenuActionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ViewMenuAction"/> class.
        /// </summary>
        public ViewMenuAction()
        {
            // This entry is the parent menu, and the submenu actions attach beneath it by using
            // the same path, "Menu.View".
            this.ActionType = ActionType.MenuItem;
            this.Path = "Menu.View";
            this.DisplayName = Cognex.Designer.IDE.Properties.Resources._View;
            // At 0.3, View sits between siblings at 0.1 and 0.5 on the same path; positions are
            // fractional so that new entries can be slotted between existing ones.
            this.Position = 0.3;
        }

        /// <summary>
        /// Action to execute.
        /// The View menu itself does nothing when executed.
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        protected override void OnExecute(object obj)
        {
        }

        /// <summary>
        /// Checks if the action can be executed
        /// </summary>
        /// <param name="obj">Command parameters passed in from UI control.</param>
        /// <returns>True or False</returns>
        protected override bool CanExecute(object obj)
        {
            // The parent menu is always enabled, so its submenu can always be opened.
            return true;
        }
    }
}
