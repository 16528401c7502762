/*
 * Provides a context-menu entry that moves the selected blocks into a sub-task, registered as a
 * shared export that needs the SubTask feature. The IsVisible method decides whether the entry is
 * shown and the IsEnabled method whether it can be clicked. The Execute method filters the
 * selection down to blocks and hands them to MoveToSubTask.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    using System.Composition;
    using System.Linq;
    using System.Reflection;

    using Cognex.Diagnostics;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Implementation;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.UI.Utils;

    [ExportContextMenuEntry(typeof(Resources), "_CreateSubTask", null, RequiredFeatureSet = "SubTask", CategorySet = "1New", OrderSet = 1d)]
    [Shared]
    public partial class MoveToSubTaskMenuItem : BaseMenuItem
    {
        private readonly IRegister register;

        [ImportingConstructor]
        public MoveToSubTaskMenuItem(IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider)
        {
            this.register = register;
        }

        private struct SelectionInfo
        {
            public string SelectionName { get; set; }

            public string SelectionSourcePath { get; set; }

            public string SelectionDestinationPath { get; set; }

            public string SelectionDestinationName { get; set; }
        }

        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // The entry shows only if at least one selected subject is a block other than a
            // sub-task in/out block.
            if (selectedNodes.Any(n => n.Subject is IBlock && !(n.Subject is Cognex.Designer.Sequences.Internal.Blocks.SubTaskInOutBlock)))
            {
                // Even with such a block, a selection made up entirely of sequences hides the
                // entry.
                return !selectedNodes.All(p => p.Subject is Cognex.Designer.Sequences.Internal.Sequence);
            }

            return false;
        }

        public override bool IsEnabled(IBaseNode[] selectedNodes)
        {
            // Every selected subject is checked, not just blocks. A subject with no
            // RequiredContainer attribute never disables the entry. One whose required container
            // type cannot take a SubTask (IsAssignableFrom is false) disables it.
            if (!selectedNodes.Select(n => n.Subject.GetType().GetCustomAttribute<RequiredContainerAttribute>())
                .Any(n => n != null && !n.RequiredContainerType.IsAssignableFrom(typeof(Cognex.Designer.Sequences.Internal.Blocks.SubTask))))
            {
                return base.IsEnabled(selectedNodes);
            }

            return false;
        }

        public override void Execute(IBaseNode[] selectedNodes)
        {
            // Sub-task in/out blocks and non-block subjects are dropped here, matching the
            // IsVisible filter.
            this.MoveToSubTask(selectedNodes.Select(n => n.Subject).OfType<IBlock>().Where(p => !(p is Cognex.Designer.Sequences.Internal.Blocks.SubTaskInOutBlock)).ToArray());
        }
    }
}
