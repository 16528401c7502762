/*
 * Adds a web support entry to the IDE menu via a MEF export. The constructor reads the support
 * item's title and open delegate from IHelpItems, and executing the entry runs that delegate.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class SupportOnWebAction : MenuActionBase
    {
        private readonly Action _showDialogAction;

        [ImportingConstructor] 
        public SupportOnWebAction(IHelpItems helpItems)
        {
            var helpItem = helpItems.GetSupportOnWeb();
            DisplayName = helpItem.Title;
            ActionType = ActionType.MenuItem; // ShowInModalDialog in the first commit: this version's menu has MenuItem
            Path = S.Adapter_MenuItem_Support;
            _showDialogAction = helpItem.Open;
            // Position 1.2 falls between the Explorer guide at 1.1 and the reference guide at 1.3.
            Position = 1.2;
        }
        protected override void OnExecute(object obj)
        {
            // If the support item supplied no Open delegate, this call does nothing.
            _showDialogAction?.Invoke();
        }

        protected override bool CanExecute(object obj)
        {
            // The argument is ignored and execution is always permitted.
            return true;
        }
    }
}
