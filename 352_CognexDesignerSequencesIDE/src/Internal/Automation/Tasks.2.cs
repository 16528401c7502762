/*
 * Adds and removes tasks as children of the component registered as "Tasks", cast to
 * SequenceService. AddTask builds a Task, optionally makes its name unique against existing child
 * names, then attaches it; RemoveTask detaches one by name.
 */
using System.Linq;
using Cognex.Designer.Sequences.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Automation
{
    public abstract class Tasks
    {
        public static Task AddTask(string taskName, bool generateUniqueName=false)
        {
            Task addedTask = new Task(Locator.Current.GetInstance<Core.Internal.IRegister>(null), null, null);
            if (generateUniqueName)
            {
                // Names are collected before the new task is attached, so it is checked only
                // against existing children.
                var names = GetGlobalTasks().ChildComponents.Select(c => c.Name).ToList();
                taskName = Core.ObjectModel.Internal.ObjectRegister.GenerateUniqueName(taskName, names, true);
            }
            addedTask.Name = taskName;
            GetGlobalTasks().AddChild(addedTask);
            return addedTask;
        }

        public static void SetTaskTrigger(string taskName, TaskStartGenerator trigger)
        {

        }

        public static void RemoveTask(string taskName)
        {
            GetGlobalTasks().RemoveChild(taskName);
        }

        private static SequenceService GetGlobalTasks()
        {
            return (SequenceService) Core.Internal.Host.Register.GetComponent("Tasks");
        }
    }
}
