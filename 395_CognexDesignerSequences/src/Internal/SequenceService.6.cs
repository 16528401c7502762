/*
 * Runs the service that holds the project's tasks and sequences, and exposes its saved task
 * settings as the project setting. Enabling the service reorders every sequence, and disabling it
 * turns every task off. Each analysis start turns the tasks back on through the handler that
 * OnStart subscribes. A new project gets one task with the default name, and CreateBlock builds
 * blocks through the located component factory.
 */
using Cognex.Designer.Core;
using Cognex.ServiceLocator;
using System;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics;

namespace Cognex.Designer.Sequences.Internal
{
    [TypeName("SequenceService")]
    [AutoImport(ConflictResolution.Ignore)]
    [Cognex.Designer.Core.ObjectModel.Internal.Layer(ApplicationLayer.Application, -10000d)]
    public sealed partial class SequenceService : ProjectComponentContainerService, IProjectSettingHost
    {
        [Saved]
        public TaskSettings Settings { get; set; }

        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        protected override string GetServiceName()
        {
            return LocalizedStrings.SequenceServiceDisplayName;
        }

        protected override void OnEnabled()
        {
            base.OnEnabled();
            foreach(var sequence in GetAll<Sequence>())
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
            // If Settings is still null at start, a default with Background on is created, so
            // UpdateGcManagerValues never runs on null.
            if (Settings == null)
            {
                Settings = new TaskSettings();
                Settings.Background = true;
            }
            Settings.UpdateGcManagerValues();
            // The subscription is made only once the service has started, so tasks switched off by
            // OnDisabled come back on at the next analysis start.
            Analysis.Started += OnAnalysisStarted;
        }

        protected override void OnNewProjectStarted()
        {
            var task = new Task(taskContext);
            task.Name = LocalizedStrings.DefaultSequenceName;
            this.AddChild((IProjectComponent)task);
        }

        private void OnAnalysisStarted(object sender, EventArgs e)
        {
            var tasks = GetAll<Task>();
            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i].Enabled = true;
            }
        }

        public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
        {
            var componentFactory = Locator.Current.GetInstance<IComponentFactory>();
            var block = componentFactory.CreateComponent<IBlock>(blockType, name, parent);
            block.OffsetX = offsetX;
            block.OffsetY = offsetY;
            block.Parent = parent;
            // This runs last, so initialization sees the final offsets and the parent.
            block.CompleteInitialization();
            return block;
        }
    }
}
