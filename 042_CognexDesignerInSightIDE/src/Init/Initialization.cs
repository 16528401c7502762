using System.Collections.Generic;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.Acquisition;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Remote;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using static Cognex.InSight.Controls.Display.Internal.DisplayCellTemplateController;
using Cognex.InSight.Controls.ViewModels;
using Cognex.InSight.Controls.Wpf;
using Cognex.ServiceLocator;
using Cognex.Designer.InSight.IDE.ViewModels.Acquisition;

namespace Cognex.Designer.InSight.IDE.Init
{
    /// <summary>
    /// This class defines methods and properties used for the initialization of the InSight
    /// Component.
    /// </summary>
    public class Initialization : IInitialization
    {   
        /// <summary>
        /// Registers the copied-cell type under its full name so it can be resolved from that
        /// string, and ties it to the cell template kind so template handling recognises it.
        /// </summary>
        public Initialization()
        {
            SystemTypeResolver.Add("Cognex.InSight.Controls.Display.Internal.DisplayCellTemplateController.CopiedCellData", typeof(CopiedCellData));

            TemplateRegister.RegisterTemplateType(
                typeof(CopiedCellData), CellTemplateType);
        }

        /// <inheritdoc />
        bool IInitialization.Initialize()
        {
            // Always reports success; the dialog factory is only registered here, and dialogs are
            // built later on demand.
            PropertySheetFactory.RegisterPropertySheet<AcquireImageDialog>(
                "AcquireImageDialog",
                CreateAcquireImageDialog);
            return true;
        }

        /// <summary>
        /// Called to create a new AcquireImageDialog.
        /// </summary>
        /// <param name="args">The arguments for creating the dialog.</param>
        /// <returns>The new AcquireImageDialog.</returns>
        internal static AcquireImageDialog CreateAcquireImageDialog(FunctionEditDialogCreateParams args)
        {
            PropertySheetConfiguration configuration =
                PropertySheetFactory.CreateConfiguration(args);

            // The trigger component is matched by name against the camera path, so a rename on
            // either side leaves the trigger source null.
            string jobItemName = args.InSight.CameraPath;

            ITriggerModeComponent triggerSource = null;

            // Only direct children of the device service are searched, and the first name match
            // wins.
            foreach (IProjectComponent component in
                ((ProjectComponentContainer)
                ((DeviceService)((IRegister)Host.Register).GetComponent("DeviceService"))).ChildComponents)
            {
                if (component is ITriggerModeComponent tsc && component.Name == jobItemName)
                {
                    triggerSource = tsc;
                    break;
                }
            }

            // The sheet block name links the dialog to a task: the first task holding a tool block
            // with this name is taken.
            string sheetBlockName = args.InSight.CogSocket.Sheet.SheetBlockName;

            Task sheetTask = findSheetTask(
                ((ProjectComponentContainer)
                ((SequenceService)((IRegister)Host.Register).GetComponent("SequenceService"))).ChildComponents,
                sheetBlockName);

            // If no task matched, sheetTask is null and no tool block is looked up.
            InSightToolBlock task = sheetTask == null
                ? null
                : findRemoteTask(((ProjectComponentContainer)sheetTask).ChildComponents, sheetBlockName);

            IRemoteConnection remoteConnection =
                Locator.Current
                    .GetInstance<IRemoteConnectionService>()
                    .GetDefaultConnection();

            var runEnvironmentFactory =
                Locator.Current.GetInstance<IComponentRunnerFactory>();

            var startupInfo = Locator.Current.GetInstance<IMultiCameraStartupInfo>();

            // The acquisition service gets the trigger source even when none matched, so it
            // receives null in that case.
            var imageService =
                new AcquireImageAcqSystemService(
                    args.Display,
                    runEnvironmentFactory,
                    sheetTask,
                    triggerSource,
                    startupInfo);

            var viewModel = new AcquireImagePropertySheetViewModel(
                configuration, imageService, args.DisplayGraphicsProvider, task);
            // Starts loading in the background; the dialog is returned before initialisation
            // finishes.
            viewModel.InitializeInBackground();

            // The same image service instance is shared by the view model and the dialog.
            return new AcquireImageDialog(viewModel, remoteConnection, imageService); 
        }

        /// <summary>
        /// Gets the task that contains a tool block with a matching sheet block name.
        /// </summary>
        /// <param name="projectComponentCollection">The collection of project components to get data from.</param>
        /// <param name="sheetBlockName">The name of the sheet block to search for.</param>
        /// <returns>The task containing the tool block, if available; otherwise, null.</returns>
        private static Task findSheetTask(
            IEnumerable<IProjectComponent> projectComponentCollection, string sheetBlockName)
        {
            // Stays null when no task contains a matching tool block.
            Task lookupTask = null;

            foreach (IProjectComponent projectComponent in projectComponentCollection)
            {
                // Only top-level tasks are candidates, but the tool block may sit at any depth
                // inside one.
                if (projectComponent is Task task &&
                    findRemoteTask(((ProjectComponentContainer)task).ChildComponents, sheetBlockName) is not null)
                {
                    lookupTask = task;
                    break;
                }
            }

            return lookupTask;
        }

        /// <summary>
        /// Gets the InSight tool block with a matching sheet block name.
        /// </summary>
        /// <param name="projectComponentCollection">The collection of project components to get data from.</param>
        /// <param name="sheetBlockName">The name of the sheet block to search for.</param>
        /// <returns>The InSight tool block, if available; otherwise, null.</returns>
        private static InSightToolBlock findRemoteTask(
            IEnumerable<IProjectComponent> projectComponentCollection, string sheetBlockName)
        {
            // Depth-first search: a tool block's own name is checked before its children, and the
            // first match in document order is returned.
            InSightToolBlock returnTask = null;

            foreach (IProjectComponent projectComponent in projectComponentCollection)
            {
                if (projectComponent is InSightToolBlock task
                    && task.InSight.CogSocket.Sheet.SheetBlockName == sheetBlockName)
                {
                    returnTask = task;
                    break;
                }

                // A tool block that is also a container but does not match is still searched
                // inside.
                if (projectComponent is IProjectComponentContainer projectComponentContainer)
                {
                    returnTask = findRemoteTask(projectComponentContainer.ChildComponents, sheetBlockName);
                    // A null result from one branch must not stop the search, so only a hit ends
                    // the loop.
                    if (returnTask != null)
                    {
                        break;
                    }
                }
            }

            return returnTask;
        }
    }
}
