/*
 * Exports an action whose execution calls Sizing.WidthsEqual. It declares no constructor, so it
 * sets no display name, icon, path or position itself.
 */
using System.Composition;

using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Size
{
    [Export(typeof(IMenuAction))]
#pragma warning disable CA1812 // This class is being instantiated via MEF.
    internal class EqualWidthsAction : HmiAction
#pragma warning restore CA1812
    {
        protected override void OnExecute(object obj)
        {
            Sizing.WidthsEqual();
        }
    }
}
