/*
 * Adds a context-menu entry keyed ReplaceTags that shows when the selection is non-empty and every
 * subject is an element other than a page. Running it calls the shared tag-replacement action.
 */
namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Cognex.Designer.HMI.IDE.Properties;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.Editor.Modes;
    using System.Composition;
    using System.Linq;

    [ExportContextMenuEntry(typeof(Resources), "ReplaceTags",
        IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/GoToReference_5542.png",
        OrderSet = 0d,
        CategorySet = "5HMIEditor")]
    class ReplaceTagsMenuItem : BaseMenuItem
    {
        [ImportingConstructor]
        public ReplaceTagsMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // The action takes no arguments, so the selected nodes are not passed on; only the
            // visibility check uses them.
            HMI.IDE.Actions.Edit.ReplaceTags();
        }

        /// <summary>
        /// IsEnabled is not overridden, so whether the entry is enabled is left entirely to the
        /// base class.
        /// </summary>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            return selectedNodes.Any() && selectedNodes.All(p => p.Subject is IElement && !(p.Subject is Page));
        }
    }
}
