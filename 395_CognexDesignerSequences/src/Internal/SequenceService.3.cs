using System;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Sequences.Internal
{
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.ObjectModel.Internal;
	
	/// <summary>
	/// Project layer at order -10000.0; an imported service of the same kind is overwritten.
	/// </summary>
	[Cognex.Designer.Core.TypeName("SequenceService")]
	[Cognex.Designer.Core.ObjectModel.Internal.Layer(Cognex.Designer.Core.ObjectModel.Internal.ApplicationLayer.Project, -10000.0)]
	[AutoImport(Cognex.Designer.Core.Internal.ConflictResolution.Overwrite)]
	public sealed class SequenceService : ProjectComponentContainerService, IProjectSettingHost
	{
		/// <summary>
		/// Gets or sets the Sequence settings.
		/// </summary>
		[Cognex.Designer.Core.Saved]
		public TaskSettings Settings { get; set; }

		/// <summary>
		/// Get settings
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IProjectSetting GetSetting()
		{
			return Settings;
		}
		/// <summary>
		/// Gets the service name.
		/// </summary>
		/// <returns>'Sequences'</returns>
		protected override string GetServiceName()
		{
			return ("Sequences");
		}

		/// <summary>
		/// Called when the service is disabled.
		/// </summary>
		protected override void OnDisabled()
		{
			base.OnDisabled();
			// Disabling the service turns off every task; Host_RunTimeStarted turns them all back
			// on.
			foreach (var child in GetAll<Task>())
			{
				child.Enabled = false;
			}
		}

		/// <summary>
		/// Called when the service is started.
		/// </summary>
		protected override void OnStart()
		{
			base.OnStart();
			// A project loaded without saved settings gets defaults, so GetSetting and the call
			// below never see null after start.
			if (Settings == null)
			{
				Settings = new TaskSettings();
			}
			Settings.UpdateGcManagerValues();
			// Handler is attached on every start; tasks disabled in OnDisabled are only re-enabled
			// when the runtime starts.
			Host.RunTimeStarted += Host_RunTimeStarted;
		}

		/// <summary>
		/// Called when a new project is create.
		/// </summary>
		protected override void OnNewProjectStarted()
		{
			Task setupProject = new Task();
			setupProject.Name = "Setup Project";
			// Both names refer to the same task, so the sequence is added to "Setup Project"
			// itself.
			Task testSequence = setupProject;
			testSequence.AddChild(new Sequence {Name = "Acquire And Inspect"});
			AddChild(testSequence);
		}

		/// <summary>
		/// Called when the run time starts; enables all tasks.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Host_RunTimeStarted(object sender, EventArgs e)
		{
			foreach (var child in GetAll<Task>())
			{
				child.Enabled = true;
			}
		}

		/// <summary>
		/// Create block of type
		/// </summary>
		/// <param name="blockType"></param>
		/// <param name="parent">the parent component</param>
		/// <param name="offsetX"></param>
		/// <param name="offsetY"></param>
		/// <param name="name"></param>
		/// <returns>block</returns>
		public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
		{
			// The block is created with its parent, then has its offsets and parent set before
			// CompleteInitialization, so initialization sees the final position and parent.
			var temp = Host.Addins.CreateComponent<IBlock>(blockType, name, parent);
			temp.OffsetX = offsetX;
			temp.OffsetY = offsetY;
			temp.Parent =  parent;
			temp.CompleteInitialization();
			return temp;
		}
	}
}
