/*
 * Adds a context-menu entry, shown only for Task subjects, that opens a task properties dialog set
 * up with the task's start generator. If the dialog returns true, the generator held by the window
 * is written back to the task.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Sequences.IDE.Internal.Windows;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.Sequences.IDE.Properties;
using System.Composition;


namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._TaskMode), OrderSet = 1, CategorySet = "1New")]
    [Shared]
    public class TaskPropertiesMenuItem : SingleSubjectMenuItem
    {
        protected override void InternalExecuteDefault(object subject)
        {
            Task task = subject as Task;
            if (task != null)
            {
                TaskPropertiesWindow window = new TaskPropertiesWindow();
                // The start generator is cast to TaskStartGenerator, so a generator of any other
                // type throws InvalidCastException here.
                window.TaskGenerator = (TaskStartGenerator)((Cognex.Designer.Sequences.Internal.Task) task).TaskStartGenerator;

                bool? returnCode = WindowManager.ShowCenteredDialog(window);

                // returnCode is a nullable bool, so comparing it with true means that both false
                // and null (window closed without a result) leave the task's generator unchanged.
                bool result = true;
                if (returnCode == result)
                {
                    task.TaskStartGenerator = window.TaskGenerator;
                }
            }
        }
        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Task;
        }

    }
}
