/*
 * Adds a context-menu entry to the explorer that is visible only for Task nodes. Executing it
 * opens a task properties window on the task's start generator and writes the edited generator
 * back to the task when the window returns true. [Shared] makes the composition container reuse
 * one instance for every request.
 */
using System;
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    /// <summary>
    /// Menu item to launch the Task Properties Window.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._TaskMode), null, OrderSet = 1.0f, CategorySet = "1New")]
    public class TaskPropertiesMenuItem : SingleSubjectMenuItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InternalExecuteDefault(Object subject)
        {
            Task task = subject as Task;
            // The visibility check should keep other subjects from reaching here, but this guard
            // still returns quietly if one does.
            if (null == task)
            {
                return;
            }

            TaskPropertiesWindow taskPropertiesWindow = new TaskPropertiesWindow();
            // The window starts from the task's current start generator.
            taskPropertiesWindow.TaskGenerator = task.TaskStartGenerator;

            bool? result = WindowManager.ShowCenteredDialog(taskPropertiesWindow);
            if (result == true)
            {
                // A false or null result leaves the task's generator unchanged.
                task.TaskStartGenerator = taskPropertiesWindow.TaskGenerator;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool InternalGetIsVisible(Object subject)
        {
            // The is test also accepts subclasses of Task, so the entry shows for them too.
            return subject is Task;
        }
    }
}
