/*
 * Holds the project's tasks and sequences as a service, with one settings object that is saved
 * with the project and returned as its project setting. Starting the service creates default
 * settings if none exist, applies them through UpdateGcManagerValues and subscribes to runtime
 * start, at which point every task is enabled. Disabling the service turns every task off, and
 * enabling it reorders each sequence.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.Internal
{
	[TypeName("SequenceService")]
	[Layer(ApplicationLayer.Device, -10000)]
	[AutoImport(ConflictResolution.ReplaceExisting)]
	public sealed class SequenceService : ProjectComponentContainerService, IProjectSettingHost
	{
		private readonly IRuntime runtime;
		private readonly IRegister register;
		private readonly ISystemInformation systemInformation;
		private readonly IEnumerable<ITaskContentVerifier> contentVerifiers;
		private TaskSettings settings;

		public const string DisplayName = "Tasks";
		public const string SavePath = "Sequences";
		public const string SequenceCountSavePath = "SequencesCount";

		[Saved]
		public TaskSettings Settings
		{
			get { return settings; }
			set { settings = value; }
		}

		public IProjectSetting GetSetting()
		{
			return Settings;
		}

		protected override string GetServiceName()
		{
			return DisplayName;
		}

		protected override void OnEnabled()
		{
			base.OnEnabled();

			foreach (var sequence in GetAll<Sequence>())
			{
				sequence.UpdateOrder();
			}
		}

		protected override void OnDisabled()
		{
			base.OnDisabled();

			foreach (var task in GetAll<Task>())
			{
				task.Enabled = false;
			}
		}

		protected override void OnStart()
		{
			base.OnStart();

			// Settings is still null here unless something assigned it earlier, so a fresh default
			// turns background garbage collection on.
			if (Settings == null)
			{
				Settings = new TaskSettings();
				Settings.BackgroundGarbageCollection = true;
			}

			Settings.UpdateGcManagerValues();
			runtime.Started += OnRuntimeStarted;
		}

		protected override void OnNewProjectStarted()
		{
			var task = new Task(register, systemInformation, contentVerifiers);
			// The first task takes the service name plus "1", so a service named X yields X1.
			task.Name = Name + "1";
			AddChild(task);
		}

		private void OnRuntimeStarted(object sender, EventArgs e)
		{
			foreach (var task in GetAll<Task>())
			{
				task.Enabled = true;
			}
		}

		public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
		{
			var block = Locator.Current.GetInstance<IComponentFactory>(null).CreateComponent<IBlock>(blockType, name, parent);
			block.OffsetX = offsetX;
			block.OffsetY = offsetY;
			block.Parent = parent;
			// Initialization is completed last so that the offsets and parent are already set when
			// it runs.
			block.CompleteInitialization();
			return block;
		}
	}
}
