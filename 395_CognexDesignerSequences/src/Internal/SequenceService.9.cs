/*
 * Keeps the saved task settings and reacts to lifecycle events: enabling reorders every sequence,
 * disabling turns every task off, and starting makes sure settings exist, refreshes their values
 * and subscribes to the board manager. Tasks are switched back on only when that manager raises
 * Started. A new project gets one default task, and a static helper builds and positions blocks
 * through the locator's component factory.
 */
using Cognex.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.Internal
{
    [TypeName("SequenceService")]
    [AutoImport(ConflictResolution.SelfRenamed)]
    [Layer(ApplicationLayer.Application, -10000)]
    public sealed partial class SequenceService : ProjectComponentContainerService, IProjectSettingHost
    {
        #region Configurations
        [Saved]
        public TaskSettings Settings { get; set; }

        public IProjectSetting GetSetting()
        {
            return Settings;
        }
        #endregion

        #region IApplicationService

        protected override string GetServiceName() { return @"Sequences"; }

        protected override void OnEnabled()
        {
            base.OnEnabled();
            foreach (Sequence sequence in GetAll<Sequence>())
            {
                sequence.UpdateOrder();
            }
        }

        protected override void OnDisabled()
        {
            base.OnDisabled();
            foreach (Task Task in GetAll<Task>())
            {
                Task.Enabled = false;
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Settings can still be null here, for example before any saved value was assigned, so
            // a default instance is created before it is used.
            if (Settings == null)
            {
                Settings = new TaskSettings();
            }

            Settings.UpdateGcManagerValues();

            // Tasks stay disabled after start until this handler runs.
            BoardManager.Started += new System.EventHandler<System.EventArgs>(OnBoardManager_Started);
        }

        protected override void OnNewProjectStarted()
        {
            Task task = new Task(DefaultTaskLocation);
            task.Name = @"Task";
            AddChild(task);
        }

        private void OnBoardManager_Started(object sender, System.EventArgs e)
        {
            foreach (Task Task in GetAll<Task>())
            {
                Task.Enabled = true;
            }
        }

        #endregion

        #region Helper methods

        public static IBlock CreateBlock(System.Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
        {
            IBlock block = Locator.Current.GetInstance<IComponentFactory>().CreateComponent<IBlock>(blockType, name, parent);

            block.OffsetX = offsetX;
            block.OffsetY = offsetY;
            block.Parent = parent;

            // This call comes after the offsets and parent are assigned, so those values are
            // already in place when it runs.
            block.CompleteInitialization();

            return block;
        }
        #endregion
    }
}
