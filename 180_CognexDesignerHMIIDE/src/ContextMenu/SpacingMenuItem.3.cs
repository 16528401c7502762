using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Actions;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.HMI.IDE.ContextMenu
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Listed in the "4HMIEditor" category at order 2; the visible label comes from
    /// Resources.Spacing.
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources.Spacing), CategorySet = "4HMIEditor", OrderSet = 2)]
    internal class SpacingMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpacingMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider">The mode provider.</param>
        [ImportingConstructor]
        public SpacingMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
        {
            // Stored for later use when the sub-items are built.
            this.modeProvider = modeProvider;
        }

        /// <summary>
        /// Held alongside the base class so GetSubItems can hand the same provider to each created
        /// entry.
        /// </summary>
        private readonly IDevEnvModeProvider modeProvider;

        /// <summary>
        /// Determines whether this instance is visible.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns></returns>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Only offered for a multi-selection of two or more nodes, where every subject is an
            // IElement and none is a Page; spacing a page or a single element has no meaning here.
            return selectedNodes.Length > 1 && selectedNodes.All(p => p.Subject is Cognex.Designer.HMI.Internal.IElement && !(p.Subject is Cognex.Designer.HMI.Controls.Internal.Page));
        }

        /// <summary>
        /// Gets the sub items.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        /// <returns></returns>
        public override IEnumerable<IBaseNodeContextMenuEntry> GetSubItems(IBaseNode[] selectedNodes)
        {
            // Each sub-item acts on the current editor selection through Spacing and ignores the
            // node argument; modeProvider is passed to every entry.
            return new List<IBaseNodeContextMenuEntry>
            {
                //distribute elements with equal spacings
                ContextMenuHelper.CreateMenuItem(
                    Resources.EqualHorizontalSpacing,
                    Resources.EqualHorizontalSpacing_ToolTip,
                    node => Spacing.HorizontalSpacingEqual(),
                    modeProvider),

                //distribute elements with equal spacings
                ContextMenuHelper.CreateMenuItem(
                    Resources.EqualVerticalSpacing,
                    Resources.EqualVerticalSpacing_ToolTip,
                    node => Spacing.VerticalSpacingEqual(),
                    modeProvider),

                //remove horizontal extra spaces.
                ContextMenuHelper.CreateMenuItem(
                    Resources.RemoveHorizontalSpacing,
                    Resources.RemoveHorizontalSpacing_ToolTip,
                    node => Spacing.RemoveHorizontalSpacing(),
                    modeProvider),

                //remove vertical extra spaces.
                ContextMenuHelper.CreateMenuItem(
                    Resources.RemoveVerticalSpacing,
                    Resources.RemoveVerticalSpacing_ToolTip,
                    node => Spacing.RemoveVerticalSpacing(),
                    modeProvider)
            };
        }

        /// <summary>
        /// Executes the specified selected nodes.
        /// </summary>
        /// <param name="selectedNodes">The selected nodes.</param>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            //has no implementation
        }
    }
}
