/*
 * Creates and removes tasks as children of the sequence service, which is fetched from the host
 * registry under the key "Sequences". Each access looks the service up again.
 */
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.ServiceLocator;



namespace Cognex.Designer.Sequences.IDE.Internal.Automation
{
	public abstract class Tasks
	{
		#region Properties

		private static SequenceService SequenceService
		{
			get { return (SequenceService)Host.Register.GetComponent("Sequences"); }
		}

		#endregion


		#region Methods

		public static Task AddTask(string taskName, bool generateUniqueName = false)
		{
			var task = new Task(Locator.Current.GetInstance<IRegister>(), null, null);
			if (generateUniqueName)
			{
				// Existing child names are collected before the new task is added, so the
				// generated name is checked only against tasks already present.
				var names = SequenceService.ChildComponents.Select(c => c.Name).ToList();
				taskName = ObjectRegister.GenerateUniqueName(taskName, names, true);
			}
			task.Name = taskName;

			SequenceService.AddChild(task);

			return task;
		}

        public static void SetTaskTrigger(string taskName, TaskStartGenerator trigger)
        {
        }

        public static void RemoveTask(string taskName)
		{
			SequenceService.RemoveChild(taskName);
		}

		#endregion
	}
}
