/*
 * Holds the project's tasks as child components and exposes its saved TaskSettings as the project
 * setting. On start it makes sure settings exist, calls UpdateGcManagerValues on them and
 * subscribes to the host's runtime start, which enables every Task child. Disabling the service
 * disables them all. A new project begins with one task holding one sequence.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Sequences.Internal
{
	[AutoImport(ConflictResolution.ReplaceOlderVersion)]
	[TypeName("SequenceService")]
	[Layer(ApplicationLayer.Layer2, -10000d)]
	public sealed class SequenceService : ProjectComponentContainerService, IProjectSettingHost
	{
		[Saved]
		public TaskSettings Settings { get; set; }

		public IProjectSetting GetSetting()
		{
			return Settings;
		}

		protected override string GetServiceName()
		{
			return "Sequences";
		}

		/// <summary>
		/// Offsets and parent are assigned before CompleteInitialization, so they are already set
		/// when initialization completes.
		/// </summary>
		static public 	IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
		{
			var cEmbeddedApplicationComponent = Host.Addins.CreateComponent<IBlock>(blockType, name, parent);
			cEmbeddedApplicationComponent.OffsetX = offsetX;
			cEmbeddedApplicationComponent.OffsetY = offsetY;
			cEmbeddedApplicationComponent.Parent = parent;
			cEmbeddedApplicationComponent.CompleteInitialization();
			
			return cEmbeddedApplicationComponent;
		}

		protected override void OnDisabled()
		{
			base.OnDisabled() ;

			foreach (Task task in this.GetAll	<Task>())
			{
				task.Enabled = false ;
			}
		}
		   
		protected override void OnStart()
		{
			base.OnStart();

			// Settings stays null when none was restored, so defaults are created here before the
			// next line uses them.
			if (Settings == null)
			{
				Settings = new TaskSettings();
			}
			
			Settings.UpdateGcManagerValues();
			// Each time the runtime starts, RunLoadedHandler re-enables the tasks that OnDisabled
			// switched off.
			Cognex.Designer.Core.Internal.Host.RunTimeStarted += RunLoadedHandler;
		}

		protected override void OnNewProjectStarted()
		{
			Task task = new Task();
			task.Name = "Task 1";

			Sequence seq = new Sequence();
			seq.Name = "Sequence 1";
			task.AddChild(seq);

			AddChild(task);
		}
		void RunLoadedHandler(object sender, EventArgs ev)
		{
			Task[] tasks = GetAll<Task>();
			for (
				int i = 0
				; i < tasks.Length
				; i++
			)
			{
				tasks[i].Enabled = true;
			}
		}
	}
}
