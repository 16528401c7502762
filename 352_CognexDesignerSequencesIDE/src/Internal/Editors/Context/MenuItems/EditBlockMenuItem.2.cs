/*
 * Adds a context menu entry that opens the block properties editor through BlockPropertiesHelper.
 * CanEdit decides whether the entry is enabled, and both calls pass an empty string as the second
 * argument. A type-based filter decides visibility.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Settings;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [ExportContextMenuEntry(typeof(Resources), "_Edit", CategorySet = "1New")]
    [System.Composition.Shared]
    class EditBlockMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // The cast throws InvalidCastException if the subject is not an IApplicationComponent.
            BlockPropertiesHelper.OpenEditor((Cognex.Designer.Core.IApplicationComponent)subject, "");
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // The order of checks matters. SubTaskInOutBlock is rejected first, and SubTask is
            // accepted even without implementing IBlock. Any other IBlock is shown unless it is a
            // Sequence, so a Sequence block stays hidden.
            if (subject is SubTaskInOutBlock)
                return false;
            if (subject is SubTask)
                return true;
            if (!(subject is IBlock))
                return false;
            return !(subject is Sequence);
        }

        protected override bool InternalGetIsEnabled(object subject)
        {
            return BlockPropertiesHelper.CanEdit((Cognex.Designer.Core.IApplicationComponent)subject, "");
        }
    }
}
