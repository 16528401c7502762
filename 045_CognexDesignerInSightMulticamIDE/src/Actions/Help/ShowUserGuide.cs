/*
 * Adds the adapter user guide entry to the IDE menu via a MEF export. The constructor copies the
 * guide's title and open delegate from IHelpItems, and executing the entry calls that delegate.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class ShowUserGuide : MenuActionBase
    {
        private readonly Action _showDialogAction;

        [ImportingConstructor]
        public ShowUserGuide(IHelpItems helpItems)
        {
            var helpItem = helpItems.GetAdapterUserGuide();
            DisplayName = helpItem.Title;
            ActionType = ActionType.MenuItem; // ShowInModalDialog in the first commit: this version's menu has MenuItem
            Path = S.Adapter_MenuItem_AdapterUserGuide;
            _showDialogAction = helpItem.Open;
            // Position 0.1 is the lowest value among these help actions.
            Position = 0.1;
        }
        protected override void OnExecute(object obj)
        {
            // The null-conditional invoke turns a missing delegate into a no-op.
            _showDialogAction?.Invoke();
        }

        protected override bool CanExecute(object obj)
        {
            // The argument is ignored and execution is always allowed.
            return true;
        }
    }
}
