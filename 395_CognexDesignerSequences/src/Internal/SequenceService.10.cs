/*
 * Manages a project's sequence tasks as child components of a container service and stores their
 * settings. Disabling the service switches every child task off. Starting it makes sure settings
 * exist, refreshes their GC manager values and subscribes to the settings-loaded signal, whose
 * handler switches every task back on. A new project begins with one task named "Task". A static
 * helper builds blocks through the located component factory.
 */
using System;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Scripting;
using Cognex.Designer.Sequences.Scripting;
using Cognex.ServiceLocator;
using static Cognex.Designer.Core.Utility;
using Task = Cognex.Designer.Sequences.Internal.Task;

namespace Cognex.Designer.Sequences.Internal
{
    [Layer(ApplicationLayer.Root, -10_000d)]
    [TypeName("SequenceService")]
    [AutoImport(ConflictResolution.Replace)]
    public sealed partial class SequenceService : ProjectComponentContainerService, IProjectSettingHost
    {
        [Saved]
        public TaskSettings Settings { get; set; }

        public IProjectSetting GetSetting() => this.Settings;

        protected override string GetServiceName() => nameof(SequenceService);

        protected override void OnDisabled()
        {
            base.OnDisabled();

            var tasks = GetAll<Task>();

            for (var i = 0; i < tasks.Length; i++)
            {
                tasks[i].Enabled = false;
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Falls back to default settings so that UpdateGcManagerValues below always has an
            // object to act on.
            if (this.Settings == null)
            {
                this.Settings = new TaskSettings();
            }

            this.Settings.UpdateGcManagerValues();

            this.WhenSettingsAreLoaded.Started += this.OnSettingsAreLoaded;
        }

        protected override void OnNewProjectStarted()
        {
            // The task name is fixed, so each new project starts with exactly one child called
            // "Task".
            AddChild(new Task(this.taskContext) {Name = "Task"});
        }

        private void OnSettingsAreLoaded(object obj, EventArgs e)
        {
            var tasks = GetAll<Task>();

            for (var i = 0; i < tasks.Length; i++)
            {
                tasks[i].Enabled = true;
            }
        }

        public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY,
            string name)
        {
            var block = Locator.Current.GetInstance<IComponentFactory>().CreateComponent<IBlock>(blockType, name, parent);
            block.OffsetX = offsetX;
            block.OffsetY = offsetY;
            block.Parent = parent;
            // Offsets and parent are assigned first, so they are already set when
            // CompleteInitialization runs.
            block.CompleteInitialization();

            return block;
        }
    }
}
