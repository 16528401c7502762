/*
 * Adds the reference guide entry to the IDE menu via a MEF export. The constructor takes the title
 * and open delegate from IHelpItems.GetReferenceGuide, and executing the entry invokes that
 * delegate.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.InSight.Multicam.IDE.Actions.Help
{
    [Export(typeof(IMenuAction))]
    internal class VC2ReferenceGuideAction : MenuActionBase
    {
        private readonly Action _showDialogAction;

        [ImportingConstructor]
        public VC2ReferenceGuideAction(IHelpItems helpItems)
        {
            var helpItem = helpItems.GetReferenceGuide();
            DisplayName = helpItem.Title;
            Path = S.Adapter_MenuItem_ReferenceGuide;
#pragma warning disable 612
            ActionType = ActionType.MenuItem; // ShowInModalDialog in the first commit: this version's menu has MenuItem
#pragma warning restore 612

            _showDialogAction = helpItem.Open;
            // Position 1.3 is the highest value among the entries using 1.x.
            Position = 1.3;
        }
        protected override void OnExecute(object obj)
        {
            // A null Open delegate makes execution a no-op.
            _showDialogAction?.Invoke();
        }

        protected override bool CanExecute(object obj)
        {
            // Returns true for every argument, so this entry never refuses to run.
            return true;
        }
    }
}
