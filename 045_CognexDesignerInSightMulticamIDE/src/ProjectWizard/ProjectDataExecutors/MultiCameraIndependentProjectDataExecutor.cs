/*
 * Sets up a new project in which each camera runs in its own sequence task. AddBlocks reuses the
 * existing Main task and adds more tasks until there is one per camera. Each task restarts
 * continuously and holds an acquire block for its one camera, linked to an InSight tool block.
 * Process accepts only NewMultiCameraIndependentProjectData and passes its project path and camera
 * data to the base Process overload. Supports reports that same data type.
 */
using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
#pragma warning restore 1591
#pragma warning restore 1591

using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.Multicam.IDE.Exports;
using Cognex.Designer.InSight.Multicam.IDE.Init.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.ProjectData;
using Cognex.Designer.Remote.Editor.ProjectSelection;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Task = Cognex.Designer.Sequences.Internal.Task;

#pragma warning disable 0809

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectDataExecutors
{
    /// <summary>
    /// Exported as IProjectDataExecutor so the composition container can gather it with the other
    /// executors, which Supports then tells apart.
    /// </summary>
    [Export(typeof(IProjectDataExecutor))]
    internal class MultiCameraIndependentProjectDataExecutor : CameraProjectDataExecutorBase
    {
        /// <summary>
        /// Injected by the importing constructor and exposed as UserView.
        /// </summary>
        private readonly AdvancedUserView _advancedUserView;

        [ImportingConstructor]
        public MultiCameraIndependentProjectDataExecutor(IProjectSource projectSource,
            IDeploymentService deploymentService, IComponentFactory componentFactory, DeviceService deviceService,
            IRemoteConnectionService remoteConnectionService, AdvancedUserView advancedUserView,
            IDevEnvViewManager devEnvViewManager, IObjectToWebElementsConverter converter,
            IWebElementCreator creator, IGeneralProjectSettings generalProjectSettings,
            ITagSynchronizer tagSynchronizer, IInSightInitializationHelper inSightInitializationHelper) 
            : base(projectSource, deploymentService, componentFactory, deviceService, remoteConnectionService,
                   devEnvViewManager, converter, creator, generalProjectSettings, tagSynchronizer, 
                   inSightInitializationHelper)
        {
            _advancedUserView = advancedUserView;
        }

        /// <inheritdoc />
        protected override IUserView UserView => _advancedUserView;

        public override void AddBlocks(IEnumerable<string> camIds)
        {
            // Index i in this list is the task for the camera at index i in camIds.
            var tasks = new List<Task>();
            var sequenceService = (SequenceService)Host.Register.GetComponent(Constants.Sequences);
            // The existing Main task is always the first entry, so only the remaining cameras need
            // new tasks.
            tasks.Add((Task)sequenceService.GetChild(@".!Main"));

            // camIds is enumerated several times (Count, ElementAt), so it must return the same
            // items in the same order each time.
            int camCount = camIds.Count();

            // For example, three cameras give Main plus two added tasks. With one or zero cameras
            // nothing is added, and with zero the loop below does nothing.
            while (tasks.Count() < camCount)
            {
                tasks.Add(Automation.Tasks.AddTask(@".!Main", true));
            }

            for (int i = 0; i < camCount; i++)
            {
                var task = tasks[i];
                // Each task gets its own continuous start generator, so the cameras run
                // independently of one another.
                task.TaskStartGenerator = new ContinuousEventGenerator();
                string camId = camIds.ElementAt(i);

                // The single-element index list limits this acquire block to one camera. Both
                // blocks sit at (0, 0), which is fine because each task holds only this pair.
                var multiCamAcquireBlock = AddAcquireBlock(new List<int> { GetIndex(camId) }, task, 0, 0);
                var toolBlock = AddInSightToolBlock(task, 0, 0);
                // The acquire block's exit socket is named after the camera ID, so camId must
                // match the ID that the acquire block uses.
                task.AddLink(multiCamAcquireBlock, $@"{camId}.Exit", toolBlock, "EntrySocket", false);
            }
        }

        /// <inheritdoc />
        public override async Task<bool> Process(IProjectData projectData)
        {
            var camIndependentProjectData = projectData as NewMultiCameraIndependentProjectData;
            // Data of any other type returns false without starting any processing.
            return camIndependentProjectData == null
                       ? false
                       : await Process(camIndependentProjectData.ProjectPath, camIndependentProjectData.CameraData);
        }

        /// <inheritdoc />
        public override bool Supports(Type projectDataType)
        {
            return projectDataType == typeof(NewMultiCameraIndependentProjectData);
        }
    }
}
