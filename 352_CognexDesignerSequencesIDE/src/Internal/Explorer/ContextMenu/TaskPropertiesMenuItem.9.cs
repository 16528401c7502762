/*
 * Adds a "Task Mode" context menu entry for tasks. It edits the task's start generator in a
 * properties dialog. The dialog is seeded with the current generator, and its value replaces the
 * task's generator only when the dialog returns true. The entry is shown only when the selected
 * subject is a Task.
 */
using System.Composition;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    [ExportContextMenuEntry(HeaderSet = "_Task Mode", OrderSet = 1, CategorySet = "1New")]
    [Shared]
    public class TaskPropertiesMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            // Other subject types do nothing, which matches the visibility check below.
            if (subject is Task task)
            {
                var dlg = new TaskPropertiesWindow();
                dlg.TaskGenerator = task.TaskStartGenerator;
                var ok = WindowManager.ShowCenteredDialog(dlg);
                // Cancelling leaves TaskStartGenerator as it was.
                if (ok == true)
                {
                    task.TaskStartGenerator = dlg.TaskGenerator;
                }
            }
        }

        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Task;
        }
    }
}
