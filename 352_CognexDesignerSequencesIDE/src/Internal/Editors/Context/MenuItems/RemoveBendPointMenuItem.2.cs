/*
 * Adds a context-menu command that removes selected bend points: it is shown when the selection
 * holds at least one BendPointViewModel, and running it calls RemoveBendPoint on each of them.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Context;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.IDE.Properties;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources;
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._RemoveBendPoint), null, OrderSet = 10, CategorySet = "3Standard", IconSet = @"pack://application:,,,/Cognex.Designer.Themes;component/Images/18_action_Cancel_16xLG.png")]
    class RemoveBendPointMenuItem : BlockMenuItem
    {
        /// <summary>
        /// The mode provider arrives through MEF composition and is passed straight to
        /// BlockMenuItem.
        /// </summary>
        [ImportingConstructor]
        public RemoveBendPointMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Other node types in a mixed selection are ignored, so only bend points are removed.
            selectedNodes.OfType<BendPointViewModel>().ToList().ForEach(p => p.RemoveBendPoint());
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            return selectedNodes.Any(n => n is BendPointViewModel);
        }

    }
}
