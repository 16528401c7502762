/*
 * Adds the Explorer user guide entry to the IDE menu via a MEF export. The constructor takes the
 * title and open delegate from IHelpItems.GetExplorerUserGuide, and executing the entry invokes
 * that delegate.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class ShowExplorerUserGuideAction : MenuActionBase
    {
        private readonly Action _showDialogAction;

        [ImportingConstructor]
        public ShowExplorerUserGuideAction(IHelpItems helpItems)
        {
            // The MEF container supplies helpItems through this importing constructor, and the
            // item is fetched once when the action is built.
            var helpItem = helpItems.GetExplorerUserGuide();
            DisplayName = helpItem.Title;
            Path = S.Adapter_MenuItem_ExplorerReferenceGuide;
#pragma warning disable 612
            ActionType = ActionType.MenuItem; // ShowInModalDialog in the first commit: this version's menu has MenuItem
#pragma warning restore 612

            _showDialogAction = helpItem.Open;
            // Position 1.1 sets where this entry sits among the other help actions.
            Position = 1.1;
        }
        protected override void OnExecute(object obj)
        {
            // When the item has no Open delegate, execution does nothing and raises no error.
            _showDialogAction?.Invoke();
        }

        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
