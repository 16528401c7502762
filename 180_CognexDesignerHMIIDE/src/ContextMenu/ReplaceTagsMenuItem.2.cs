/*
 * Adds a replace-tags command to the context menu when every selected node's subject is an element
 * other than a page. Execution does not use the selection, and with no IsEnabled override,
 * enablement follows the base class.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources;
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.ReplaceTags), null,
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/GoToReference_5542.png",
        OrderSet = 0,
        CategorySet = "5HMIEditor")]
    internal class ReplaceTagsMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public ReplaceTagsMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // The selected nodes are not passed to the action.
            Actions.Edit.ReplaceTags();
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // An empty selection hides the entry, because Any fails before All could succeed on no
            // items.
            return selectedNodes.Any() && selectedNodes.All(p =>
            {
                if (!(p.Subject is IElement)) return false;

                return !(p.Subject is Controls.Internal.Page);
            });
        }
    }
}
