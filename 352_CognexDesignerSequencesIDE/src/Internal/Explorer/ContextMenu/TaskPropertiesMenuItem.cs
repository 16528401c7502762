namespace Cognex.Designer.Sequences.IDE.Internal.Explorer.ContextMenu
{
    using System.Composition;
    using Cognex.Designer.IDE.Explorer.ContextMenu;

    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;
    using Cognex.Designer.Sequences.IDE.Properties;
    using Cognex.Designer.Sequences.Internal;

    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._TaskTrigger), null, CategorySet = "1New", OrderSet = 1d)]
    public class TaskPropertiesMenuItem : SingleSubjectMenuItem
    {
        [ImportingConstructor]
        public TaskPropertiesMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// Executes the menu item.
        /// </summary>
        /// <param name="subject">The object to operate on.</param>
        protected override void InternalExecuteDefault(object subject)
        {
            // Any subject other than a Task is ignored, so nothing opens.
            var task = subject as Task;
            if (task != null)
            {   
             var taskpropwin = new TaskPropertiesWindow(task.TaskStartGenerator);
            // Only a true result applies the choice; false or null (cancel or close) leaves the
            // trigger unchanged.
            var res = Cognex.Designer.UI.Utils.WindowManager.ShowCenteredDialog(taskpropwin);     
                // The return means this body runs at most once.
                while (res == true)
                {
                    task.TaskStartGenerator = taskpropwin.ViewModel.SelectedTaskTrigger.TriggerGenerator;
                    return;
                }
               
            }
        }

        /// <summary>
        /// Determines whether the menu item is visible.
        /// </summary>
        /// <param name="subject">The object to check the visibility for.</param>
        /// <returns>True, if it's visible otherwise false.</returns>
        protected override bool InternalGetIsVisible(object subject)
        {
            // Hides the entry for every subject that execution would ignore.
            return subject is Task;
        }
    }
}
