/*
 * Exports a menu action through MEF composition; executing it calls Grouping.Group.
 */
using System.Composition;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit
{
    [Export(typeof(IMenuAction))]
    internal class GroupAction : HmiAction
    {
        protected override void OnExecute(object obj)
        {
            // The obj argument passed to OnExecute is not used.
            Grouping.Group();
        }
    }
}
