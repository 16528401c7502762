namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    using System.Composition;
    using Cognex.Designer.IDE.Explorer.ContextMenu;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;

    #region Using Directives


    #endregion
    /// <summary>
    /// A context menu item to configure a task
    /// </summary>
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._TaskMode), null, OrderSet = 1, CategorySet = "1New")]
    [Shared]
    public class TaskPropertiesMenuItem : SingleSubjectMenuItem
    {
        /// <summary>
        /// Executes the menu item operation.
        /// </summary>
        /// <param name="subject">The item on which the operation is to be performed.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // Subjects that are not tasks are ignored, and InternalGetIsVisible hides the entry
            // for them, so this cast should always succeed when the menu is shown.
            if (subject is Task task)
            {
                var window = new TaskPropertiesWindow { TaskGenerator = task.TaskStartGenerator };
                // ShowCenteredDialog returns a nullable bool; only an explicit true counts as
                // confirmation, so closing or cancelling leaves the task's trigger unchanged.
                if (UI.Utils.WindowManager.ShowCenteredDialog(window) == true)
                {
                    // The task's start generator is replaced only after the user confirms.
                    task.TaskStartGenerator = window.TaskGenerator;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the menu item is visible.
        /// </summary>
        /// <param name="subject">The item on which the operation is to be performed.</param>
        /// <returns>true if the item is visible; otherwise false.</returns>
        protected override bool InternalGetIsVisible(object subject)
        {
            return subject is Task;
        }
    }
}
