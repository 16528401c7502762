/*
 * Project-level service that owns Task components, each holding Sequence children, plus a saved
 * TaskSettings object. On start it makes sure settings exist, refreshes their values and
 * subscribes to the host's run-time start event, which re-enables every task, while disabling the
 * service switches every task off. A new project receives one task containing one sequence.
 * CreateBlock builds and positions blocks for callers, and GetString resolves numeric text ids
 * used for names.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Sequences.Internal
{
    [AutoImport(ConflictResolution.UseExisting)]
    [Layer(ApplicationLayer.BusinessLogic, -10000d)]
    [TypeName("SequenceService")]
    public sealed class SequenceService : Cognex.Designer.Core.ObjectModel.Internal.ProjectComponentContainerService, Cognex.Designer.Core.Internal.IProjectSettingHost
    {
        private TaskSettings settings;

		[Saved]
        public TaskSettings Settings {
            get {
				return settings;
            }
            set {
				settings = value;
            }
        }

		/// <summary>
		/// Returns the same TaskSettings instance through IProjectSetting, and gives null until
		/// Settings has been assigned, for example by OnStart.
		/// </summary>
		public Cognex.Designer.Core.Internal.IProjectSetting GetSetting() {
			return Settings;
		}

        protected override string GetServiceName()
        {
            return (string) GetString(4756);
        }

        protected override void OnDisabled()
        {
            base.OnDisabled();
            Task[] allTasks = base.GetAll<Task>();
            for (int i = 0; i < allTasks.Length; i++)
            {
                Task task = allTasks[i];
                task.Enabled = false;
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Settings can still be null at this point, and UpdateGcManagerValues below needs an
            // instance.
            if (Settings == null)
            {
                Settings = new TaskSettings();
            }
            Settings.UpdateGcManagerValues();
            Host.RunTimeStarted += new EventHandler(OnRunTimeStarted);
        }

        protected override void OnNewProjectStarted()
        {
            Task task = new Task();
            task.Name = (string) GetString(6284);
            Sequence item = new Sequence();
            item.Name = (string) GetString(6296);
            task.AddChild(item);
            AddChild(task);
        }

        private void OnRunTimeStarted(object sender, EventArgs e)
        {
            Task[] source = base.GetAll<Task>();
            for (int i = 0; i < source.Length; i++)
            {
                Task task = source[i];
                task.Enabled = true;
            }
        }

        /// <summary>
        /// Creates the block through the add-in locator, applies the offsets and the parent, and
        /// calls CompleteInitialization only after they are set.
        /// </summary>
        public static IBlock CreateBlock(Type blockType, IApplicationComponent parent, double offsetX, double offsetY, string name)
        {
            IBlock block = ((IAddinLocator) Host.Addins).CreateComponent<IBlock>(blockType, name, parent);
            block.OffsetX = offsetX;
            block.OffsetY = offsetY;
            block.Parent = parent;
            block.CompleteInitialization();
            return block;
        }

        /// <summary>
        /// Callers cast the returned object to string.
        /// </summary>
        internal static object GetString(int id)
        {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
    }
}
