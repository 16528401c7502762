/*
 * Adds a Help menu entry, exported through System.Composition as an IMenuAction, that opens a
 * guide taken from the help items when the action is constructed. The guide's title becomes the
 * display name, and its Open method is stored as the delegate that runs on execute. The entry is
 * always enabled and is visible only when the startup info reports IsStarfish.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
    using System;
    using System.Composition;
    using Cognex.Designer.IDE.MainMenu;
    using Cognex.Designer.InSight.IDE;

    [Export(typeof(IMenuAction))]
    internal class ShowD900Guide : MenuActionBase
    {
        private readonly Action action;
        private readonly IMultiCameraStartupInfo startupInfo;

        [ImportingConstructor]
        public ShowD900Guide(IHelpItems helpItems, IMultiCameraStartupInfo startupInfo)
        {
            IHelpItem helpItem = helpItems.GetIsD900Guide();
            base.DisplayName = helpItem.Title;
            action = helpItem.Open;
            this.startupInfo = startupInfo;
            base.Path = Properties.Resources.Menu_ReferenceHelp;
            base.ActionType = ActionType.MenuItem; // Button in the first commit: this version's menu has MenuItem
            base.Position = 1.3;
        }
        protected override void OnExecute(object obj)
        {
            // If no open delegate was captured, executing does nothing instead of throwing.
            action?.Invoke();
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }

        public override bool IsVisible
        {
            get
            {
                return startupInfo.IsStarfish;
            }
        }
    }
}
