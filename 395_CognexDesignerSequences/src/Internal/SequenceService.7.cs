/*
 * Manages a project's Task and Sequence child components and keeps a saved TaskSettings object. On
 * enable it refreshes each sequence's order, and on disable it switches every task off. Tasks are
 * switched back on by the runtime Started handler, which OnStart subscribes after ensuring
 * settings exist. A new project starts with one default task, and CreateBlock builds blocks
 * through the located component factory.
 */
using System;
using Cognex.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation.Scripting.Internal;
using Cognex.ServiceLocator;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Cognex.Designer.Sequences.Internal
{
	[Layer(ApplicationLayer.ExtensionPoint, -10000d)]
	[AutoImport(ConflictResolution.Replace)]
	[TypeName("SequenceService")]
	public sealed class SequenceService : ProjectComponentContainerService, IProjectSettingHost
	{
		[Saved]
		public TaskSettings Settings { get; set; }

		/// <summary>
		/// Returns null until OnStart creates defaults, unless a saved value was loaded.
		/// </summary>
		public IProjectSetting GetSetting()
		{
			return this.Settings;
		}

		protected override string GetServiceName()
		{
			return "SequenceService";
		}

		protected override void OnEnabled()
		{
			base.OnEnabled();
			foreach (Sequence sequence in base.GetAll<Sequence>())
			{
				sequence.UpdateOrder();
			}
		}

		protected override void OnDisabled()
		{
			base.OnDisabled();
			foreach (Task task in base.GetAll<Task>())
			{
				task.Enabled = false;
			}
		}

		protected override void OnStart()
		{
			base.OnStart();
			// No saved settings were loaded, so defaults are created before UpdateGcManagerValues
			// runs.
			if (Settings == null)
			{
				this.Settings = new TaskSettings();
			}
			this.Settings.UpdateGcManagerValues();
			CogRuntime.Runtime.Started += this.OnCoginizeRuntimeStarted;
		}

		protected override void OnNewProjectStarted()
		{
			this.AddChild(new Task() { Name = "Task 1" });
		}

		private void OnCoginizeRuntimeStarted(object sender, EventArgs e)
		{
			foreach (Task task in base.GetAll<Task>())
			{
				task.Enabled = true;
			}
		}

		public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
		{
			IBlock block = Locator.Current.GetInstance<IComponentFactory>().CreateComponent<IBlock>(blockType, name, parent);
			block.OffsetX = offsetX;
			block.OffsetY = offsetY;
			block.Parent = parent;
			// Called last, so initialization sees the final offsets and parent.
			block.CompleteInitialization();
			return block;
		}
	}
}
