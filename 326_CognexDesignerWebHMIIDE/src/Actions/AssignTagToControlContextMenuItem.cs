/*
 * Exports a shared context menu entry, labeled from a resource string, that reports itself visible
 * only for memory tags and whose default execute step does nothing.
 */
using System.Composition;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;

namespace Cognex.Designer.WebHMI.IDE.Actions
{
    [Designer.IDE.ExportContextMenuEntry(typeof(Properties.Resources), nameof(Properties.Resources.AssignToControl), OrderSet = 0d, CategorySet = "5Existing")]
    [Shared]
    public class AssignTagToControlContextMenuItem : AssignBindingSourceToBindingTargetMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // A null subject or any other type yields false.
            return subject is IMemoryTag;
        }
    }
}
