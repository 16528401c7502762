/*
 * Gives the Copy, Cut and Delete entries one shared visibility rule on top of BaseMenuItem.
 */
using Cognex.Designer.Editor.Modes;
using System.Linq;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.HMI.Internal;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    internal abstract class ElementMenuItem : BaseMenuItem
    {
        protected ElementMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty selection hides the entry; All by itself would return true for an empty
            // array.
            if(selectedNodes.Any())
            {
                // Stricter than the HMIEditor entries, because each node must also be an
                // ElementNode.
                return selectedNodes.All(n => n is ElementNode && n.Subject is IElement && !(n.Subject is Page));
            }

            return false;
        }
    }
}
