/*
 * Sets up a new project in which all cameras are acquired together in the single Main task.
 * AddBlocks adds one acquire block covering every camera index. That block fans out to one InSight
 * tool block per camera, and the tool blocks are placed in a diagonal staircase. Process accepts
 * only NewMultiCameraSynchronousProjectData and passes its path and camera data to the base
 * Process overload. Supports reports that same data type. The trigger-once button location is a
 * fixed point.
 */
using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
#pragma warning restore 1591
#pragma warning restore 1591

using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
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
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.IDE.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Task = Cognex.Designer.Sequences.Internal.Task;

#pragma warning disable 0809

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectDataExecutors
{
    [Export(typeof(IProjectDataExecutor))]
    internal class MultiCameraSynchronousProjectDataExecutor : CameraProjectDataExecutorBase
    {
        private readonly AdvancedUserView _advancedUserView;

        [ImportingConstructor]
        public MultiCameraSynchronousProjectDataExecutor(IProjectSource projectSource,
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
            // Only the existing Main task is used, and no tasks are added, however many cameras
            // there are.
            var task = (Task)((SequenceService)Host.Register.GetComponent(Constants.Sequences)).GetChild(@".!Main");
            task.TaskStartGenerator = new ContinuousEventGenerator();

            // One acquire block receives every camera index, so all cameras are acquired in the
            // same run of the task.
            var acquireBlock = AddAcquireBlock(camIds.Select(c => GetIndex(c)), task, 0, 0);
            // Each tool block moves 1 right and 150 down from the previous one. For example, the
            // third camera's block lands at (2, 300).
            double x = 0;
            double y = 0;

            foreach (var camId in camIds)
            {
                var block2 = AddInSightToolBlock(task, x, y);
                x++;
                y = y + 150;
                // Each camera's exit socket on the shared acquire block feeds only that camera's
                // tool block.
                task.AddLink(acquireBlock, $@"{camId}.Exit", block2, "EntrySocket", false);
            }
        }


        /// <inheritdoc />
        public override async Task<bool> Process(IProjectData projectData)
        {
            var synchronousProjectData = projectData as NewMultiCameraSynchronousProjectData;
            // Data of any other type returns false without starting any processing.
            return synchronousProjectData == null
                       ? false
                       : await Process(synchronousProjectData.ProjectPath, synchronousProjectData.CameraData);
        }

        /// <inheritdoc />
        public override bool Supports(Type projectDataType)
        {
            return projectDataType == typeof(NewMultiCameraSynchronousProjectData);
        }

        /// <summary>
        /// Returns (10, 90) whatever task is passed in.
        /// </summary>
        protected override Point? GetTriggerOnceButtonLocation(Task task)
        {
            return new Point(10, 90);
        }
    }
}
