/*
 * Adds an explorer context-menu entry that edits a task's start generator in a modal dialog.
 * Visibility limits the entry to Task subjects. Running it copies the task's current generator
 * into the window and shows the window centered. The generator is written back only when the
 * dialog returns true.
 */
using System.Composition;
using System.Windows;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Explorer.ContextMenu;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.IDE.Internal.Windows;



namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    [Shared]
    [Cognex.Designer.IDE.Explorer.ContextMenu.ExportContextMenuEntry(typeof(Resources), nameof(Resources._TaskMode),
        OrderSet = 1,
        CategorySet = "1New")]
    public class TaskPropertiesMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            var task = subject as Task;
            // This guard repeats the visibility check, so a non-Task subject that still reaches
            // here does nothing.
            if (task == null) return;
            var tpwindow = new TaskPropertiesWindow();
            // The window starts from the task's existing generator, so the user edits the current
            // settings.
            tpwindow.TaskGenerator = task.TaskStartGenerator;
            var result = WindowManager.ShowCenteredDialog(tpwindow);
            // Cancel or close gives false or null, which leaves the task unchanged. `== true`
            // alone already covers the HasValue test. The cast throws if the window's generator is
            // not a TaskStartGenerator.
            if(result.HasValue && result == true)
            task.TaskStartGenerator = (TaskStartGenerator)tpwindow.TaskGenerator;
            

        }

        protected override bool InternalGetIsVisible(object subject)
        {
            // Tasks are the only subjects for which the entry appears.
            return (subject is Task);
        }
    }
}
