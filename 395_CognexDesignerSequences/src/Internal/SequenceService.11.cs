using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.ServiceLocator;


namespace Cognex.Designer.Sequences.Internal
{
    [AutoImport(ConflictResolution.Replace)]
    [TypeName("SequenceService")]
    [Layer(ApplicationLayer.Core, -10000d)]
    public sealed partial class SequenceService : ProjectComponentContainerService, IProjectSettingHost
    {
        [Saved]
        public TaskSettings Settings
        {
            get;
            set;
        }

        public IProjectSetting GetSetting()
        {
            return Settings;
        }

        protected override string GetServiceName()
        {
            return "SequenceService";
        }

        /// <summary>
        /// Disabling the service switches off every task it holds; they are turned on again only by
        /// a later Started event.
        /// </summary>
        protected override void OnDisabled()
        {
            base.OnDisabled();

            Task[] tasks = GetAll<Task>();

            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i].Enabled = false;
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            // A project loaded without saved settings gets defaults, so later code can rely on
            // Settings being non-null after start.
            if (Settings == null)
            {
                Settings = new TaskSettings();
            }

            Settings.UpdateGcManagerValues();

            // Tasks are enabled only once the instance reports it has started, not here, so none
            // run while the service itself is still starting.
            Instance.Started += Instance_Started;
        }

        protected override void OnNewProjectStarted()
        {
            // Only new projects get this default task; loaded projects keep their saved tasks.
            Task task = new Task(Context) { Name = "Sequence Task" };
            base.AddChild(task);
        }

        /// <summary>
        /// Event handler when the instance has started.
        /// Enables all the sequences.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Instance_Started(object sender, EventArgs e)
        {
            var sequences = this.GetAll<Task>();

            for (int i = 0; i < sequences.Length; i++)
            {
                sequences[i].Enabled = true;
            }
        }

        /// <summary>
        /// Create a block defined by this function parameters.
        /// </summary>
        /// <param name="blockType">Type of BlockComponent to be created</param>
        /// <param name="parent">Parent to the BlockComponent to be created</param>
        /// <param name="offsetX">Offset X to the entity in coordinate space of that of DisplayPort.</param>
        /// <param name="offsetY">Offset Y to the entity in coordinate space of that of DisplayPort.</param>
        /// <param name="name">Name of the BlockComponent</param>
        /// <returns>Representing IBlock Interface of the Created BlockComponent</returns>
        public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
        {
            // Creation runs through the located IComponentFactory, so the concrete block comes
            // from whichever factory is registered; the result is used as IBlock, so blockType
            // must yield one.
            IBlock block = Locator.Current.GetInstance<IComponentFactory>().CreateComponent<IBlock>(blockType, name, parent);
            block.OffsetX = offsetX;
            block.OffsetY = offsetY;
            block.Parent = parent;
            // Offsets and parent are all set before this call, so initialization sees the final
            // position and parent.
            block.CompleteInitialization();
            return block;
        }
    }
}
