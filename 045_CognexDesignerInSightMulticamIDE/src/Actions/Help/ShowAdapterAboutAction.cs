/*
 * Adds the adapter About entry to the IDE menu via a MEF export. The constructor reads the About
 * item from IHelpItems and copies its title and open delegate, and running the entry invokes that
 * delegate.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class ShowAdapterAboutAction : MenuActionBase
    {
        private readonly Action _showDialogAction;

        [ImportingConstructor]
        public ShowAdapterAboutAction(IHelpItems helpItems)
        {
            Path = S.Adapter_MenuItem_AdapterAbout;
#pragma warning disable 612
            ActionType = ActionType.MenuItem; // ShowInModalDialog in the first commit: this version's menu has MenuItem
#pragma warning restore 612

            var helpItem = helpItems.GetAdapterAbout();
            DisplayName = helpItem.Title;
            _showDialogAction = helpItem.Open;
            // Position 2.1 is the highest value among these help actions; the others use 0.1, 1.1,
            // 1.2 and 1.3.
            Position = 2.1;
        }

        protected override void OnExecute(object obj)
        {
            // The null-conditional call makes execution do nothing when the help item provided no
            // Open delegate.
            _showDialogAction?.Invoke();
        }

        protected override bool CanExecute(object obj)
        {
            // Execution is allowed for any argument, including null.
            return true;
        }
    }
}
