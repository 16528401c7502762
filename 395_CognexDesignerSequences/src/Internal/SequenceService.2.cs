/*
 * Keeps the project's tasks as child components and switches them on and off with the service.
 * OnDisabled sets every contained Task's Enabled to false, and each RunTimeStarted event raised by
 * the host after OnStart sets them all back to true. OnStart also creates TaskSettings when none
 * was loaded, so GetSetting returns a non-null object once the service has started. A new project
 * starts with one Task holding one Sequence. CreateBlock builds blocks through the add-in factory.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences.Internal;
using System;

namespace Cognex.Designer.Sequences.Internal
{
    [Layer(ApplicationLayer.AlgorithmsFoundation, -10000)]
    [AutoImport(ConflictResolution.Overwrite)]
    [TypeName("SequenceService")]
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

        protected override void OnDisabled()
        {
            base.OnDisabled();
            Task[] all = GetAll<Task>();
            foreach (Task item in all)
            {
                item.Enabled = false;
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // A null here means no saved settings were loaded, so a default instance is made
            // before its GC values are refreshed.
            if (Settings == null)
            {
                Settings = new TaskSettings();
            }
            Settings.UpdateGcManagerValues();
            Host.RunTimeStarted += UpdateTasksState;
        }

        protected override void OnNewProjectStarted()
        {
            Task task = new Task
            {
                Name = "Task"
            };
            task.AddChild(new Sequence
            {
                Name = "Sequence"
            });
            AddChild(task);
        }

        private void UpdateTasksState(object sender, EventArgs e)
        {
            Task[] all = GetAll<Task>();
            foreach (Task task in all)
            {
                task.Enabled = true;
            }
        }

        public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
        {
            IBlock block = Host.Addins.CreateComponent<IBlock>(blockType, name, parent);
            block.OffsetX = offsetX;
            block.OffsetY = offsetY;
            block.Parent = parent;
            // Offsets and parent are set first, so CompleteInitialization runs on a block that is
            // already positioned under its parent.
            block.CompleteInitialization();
            return block;
        }
    }
}
