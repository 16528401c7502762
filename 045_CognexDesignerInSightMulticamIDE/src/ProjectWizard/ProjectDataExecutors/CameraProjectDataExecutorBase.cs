/*
 * Builds a starter vision project from wizard camera data. Derived executors supply the user view
 * and the blocks to add, while the shared Process path switches the view, creates a new empty
 * project, removes devices that were not chosen, lets the subclass add blocks, and then waits
 * until every registered InSight tool block's sensor reports Online. After that it rewrites each
 * block's cells, refreshes its results and builds the HMI: a Main page with each block's display
 * in a two-column grid, one page per camera, a header on every page and a trigger button per task.
 * The map from tool block to its display is filled while the Main page is built, and the
 * trigger-button placement reads that map, so pages must be built before the buttons are placed.
 */
using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using Cognex.Common;
using Cognex.Designer.Controller.Utilities;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using Cognex.Designer.InSight.Multicam;
using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.InSight.Multicam.IDE;
using Cognex.Designer.InSight.Multicam.IDE.Init.Interfaces;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard;
using Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectData;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor.ProjectData;
using Cognex.Designer.Remote.Editor.ProjectSelection;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Task = System.Threading.Tasks.Task;

namespace Cognex.Designer.InSight.Multicam.IDE.ProjectWizard.ProjectDataExecutors
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Shared wizard pipeline for camera projects; subclasses choose which project data they
    /// handle, unpack it into a path and camera list, and add the task blocks.
    /// </summary>
    internal abstract class CameraProjectDataExecutorBase : IProjectDataExecutor
    {
        /// <summary>
        /// View shown first during processing; its LayoutID also becomes the layout mode of the new
        /// project.
        /// </summary>
        protected abstract IUserView UserView { get; }

        public string ProcessMessage => Resources.GeneratingJob;

        protected const string InSightToolBlockDefaultName = "Spreadsheet";
        protected const string TaskDefaultName = "InspectionTask";
        /// <summary>
        /// Spreadsheet cell whose contents are published to the Main page for each tool block; it
        /// supplies the image display that later placement is measured from.
        /// </summary>
        protected const string ImageLoc = "A0";
        /// <summary>
        /// Gap used throughout the layout: page edges, space below displays, and spacing between
        /// stacked buttons.
        /// </summary>
        protected const double Margin = 10.0;
        /// <summary>
        /// Height of the title label that AddPageHeader places at the top of each page.
        /// </summary>
        protected const double LabelHeight = 80.0;

        private static readonly Cognex.Diagnostics.Logging.ILogger Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(CameraProjectDataExecutorBase));

        protected readonly IDevEnvViewManager _devEnvViewManager;
        protected readonly IWebElementCreator _creator;
        private readonly IProjectSource _projectSource;
        private readonly IDeploymentService _deploymentService;
        private readonly IComponentFactory _factory;
        private readonly DeviceService _deviceService;
        private readonly IRemoteConnectionService _connectionService;
        private readonly IObjectToWebElementsConverter _converter;
        private readonly IGeneralProjectSettings _projectSettings;
        private readonly ITagSynchronizer _tagSynchronizer;
        private readonly IInSightInitializationHelper _initializationHelper;
        /// <summary>
        /// Stays null until CreateWebPages runs; maps each tool block to the display published for
        /// it on the Main page.
        /// </summary>
        private Dictionary<InSightToolBlock, CjsDisplayProxy> _cjsDisplayProxiesPerToolBlock;

        // The services the derived executors hand over, in the order they pass them.
        protected CameraProjectDataExecutorBase(IProjectSource projectSource, IDeploymentService deploymentService, IComponentFactory componentFactory,
            DeviceService deviceService, IRemoteConnectionService remoteConnectionService, IDevEnvViewManager devEnvViewManager,
            IObjectToWebElementsConverter converter, IWebElementCreator creator, IGeneralProjectSettings generalProjectSettings,
            ITagSynchronizer tagSynchronizer, IInSightInitializationHelper inSightInitializationHelper)
        {
            _projectSource = projectSource;
            _deploymentService = deploymentService;
            _factory = componentFactory;
            _deviceService = deviceService;
            _connectionService = remoteConnectionService;
            _devEnvViewManager = devEnvViewManager;
            _converter = converter;
            _creator = creator;
            _projectSettings = generalProjectSettings;
            _tagSynchronizer = tagSynchronizer;
            _initializationHelper = inSightInitializationHelper;
        }

        public abstract bool Supports(Type projectDataType);

        public abstract Task<bool> Process(IProjectData projectData);

        /// <summary>
        /// The steps depend on their order: the view and layout mode are set before the project is
        /// created, unselected devices are removed before blocks are added, and the InSight wait
        /// runs only after the blocks exist. An exception from the first four steps is logged,
        /// shown to the user and rethrown. Failures inside WaitForInSight are handled there, so
        /// they do not reach this method and it still returns true.
        /// </summary>
        protected async Task<bool> Process(Uri projectPath, IEnumerable<CameraData> cameraData)
        {
            bool isOk;

            try
            {
                _devEnvViewManager.ChangeView(UserView);

                SetupNewEmptyProject(projectPath);

                RemoveDevices(cameraData);

                // Only the string Id of each camera reaches the subclass; GetIndex can turn ids of
                // the form used here into camera numbers.
                AddBlocks(cameraData.Select(x => x.Id));

                await WaitForInSight();

                // Done!
                isOk = true;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(Resources.JobGeneratorError, ex);
                MessageBox.Show(Resources.JobGeneratorWarning, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Warning);
                throw;
            }

            return isOk;
        }

        public abstract void AddBlocks(IEnumerable<string> camIds);

        /// <summary>
        /// Creates a multi-camera acquisition block in the task. The offsets are set before
        /// CompleteInitialization and the block is added to the task only afterwards. Camera 0 is
        /// excluded first, so it ends up included only if it appears in camIds. Each listed id is
        /// then switched on, so an id listed twice just sets the same flag again.
        /// </summary>
        protected MultiCameraBlock AddAcquireBlock(IEnumerable<int> camIds, Cognex.Designer.Sequences.Internal.Task task, double offsetX = 0, double offsetY = 0)
        {
            var multiAcq = _factory.CreateComponent<IBlock>(typeof(MultiCameraBlock), "", task);

            ((ITaskPoint)multiAcq).OffsetX = offsetX;
            ((ITaskPoint)multiAcq).OffsetY = offsetY;

            multiAcq.CompleteInitialization();

            ((MultiCameraBlock)multiAcq).SetIncluded(0, false);

            foreach (var id in camIds)
            {
                ((MultiCameraBlock)multiAcq).SetIncluded(id, true);
            }

            task.AddChild((IProjectComponent)multiAcq);

            return (MultiCameraBlock)multiAcq;
        }

        /// <summary>
        /// Creates a tool block named "Spreadsheet" and places it 300 to the right of the given X
        /// offset. With both blocks at the default offsets, the acquire block sits at X 0 and this
        /// one at X 300.
        /// </summary>
        protected InSightToolBlock AddInSightToolBlock(Cognex.Designer.Sequences.Internal.Task task, double offsetX = 0, double offsetY = 0)
        {
            var newSpread = _factory.CreateComponent<Cognex.Designer.Sequences.IBlock>(typeof(Cognex.Designer.InSight.InSightToolBlock), "Spreadsheet", task);

            ((ITaskPoint)newSpread).OffsetX = 300 + offsetX;
            ((ITaskPoint)newSpread).OffsetY = offsetY;

            newSpread.CompleteInitialization();
            task.AddChild((IProjectComponent)newSpread);

            return (InSightToolBlock)newSpread;
        }

        /// <summary>
        /// Removes every "Cam" in the id and parses what remains as an int, so "Cam3" gives 3. An
        /// id that leaves no digits, such as "Cam", makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        protected int GetIndex(string camId)
        {
            return Convert.ToInt32(camId.Replace("Cam", ""));
        }

        /// <summary>
        /// Hook called for each registered tool block once all sensors are Online, just before that
        /// block's results are refreshed.
        /// </summary>
        protected virtual void UpdateCells(InSightToolBlock inSightToolBlock)
        {

        }

        /// <summary>
        /// Hook run right after the project source has created the new project, before devices are
        /// removed or blocks are added.
        /// </summary>
        protected virtual void OnNewEmptyProjectCreated()
        {
        }

        /// <summary>
        /// Hook run last, after every page has its header and the Main page has its trigger
        /// buttons.
        /// </summary>
        protected virtual void OnMainWebPageCreated(WebPage mainPage)
        {
        }

        /// <summary>
        /// Finds the first tool block in the task and returns the point 10 below its recorded
        /// display. For example, a display at (10, 140) with height 480 gives (10, 630). It returns
        /// null when the task has no tool block or the block has no entry. It reads the map built
        /// in CreateWebPages, so it must run after that map exists.
        /// </summary>
        protected virtual Point? GetTriggerOnceButtonLocation(Cognex.Designer.Sequences.Internal.Task task)
        {
            Point? result = null;
            var inSightToolBlock = task.ChildComponents.OfType<InSightToolBlock>().FirstOrDefault<InSightToolBlock>();

            if (inSightToolBlock != null
                && _cjsDisplayProxiesPerToolBlock.TryGetValue(inSightToolBlock, out var value))
            {
                result = new Point?(new Point(value.X, value.Y + value.Height + 10f));
            }

            return result;
        }

        protected void MakeVerticalSpaceOnPage(WebPage page, double spaceHeight, bool onTopOfThePage)
        {
            // Grows the page so the lowest element plus the new space and a margin fits; for a
            // bottom edge at 600 and 130 of space the page becomes at least 740. An empty page
            // counts its lowest element as 0.
            var requiredHeight = (int)Math.Ceiling(spaceHeight + page.WebElements.Select(e => e.Y + e.Height).DefaultIfEmpty(0.0).Max() + Margin);

            if (page.Height < requiredHeight)
            {
                page.Height = requiredHeight;
            }

            // Moving every existing element down by spaceHeight frees a band at the top. The
            // height computed above already counts that space, so the shifted content still fits.
            if (onTopOfThePage)
            {
                foreach (var webElement in page.WebElements)
                {
                    webElement.Y += spaceHeight;
                }
            }
        }

        /// <summary>
        /// Runs the post-creation work in order: wait for sensors, update cells and results, then
        /// build pages. Any exception here is logged and shown as a warning but not rethrown, so
        /// the caller continues as if it succeeded.
        /// </summary>
        private async Task WaitForInSight()
        {
            try
            {
                await WaitForInitialization();

                UpdateCellsAndResults();

                await CreateWebPages();
            }
            catch (Exception e)
            {
                Logger.ErrorException("Exception in task of WaitForInSight: ", e);
                MessageBox.Show(Resources.JobGeneratorWarning, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        private async Task WaitForDevicesInitialized()
        {
            if (!await _initializationHelper.WaitForDevicesInitializedAsync())
            {
                throw new Exception("Failed to wait for Multicam devices to initialize.");
            }
        }

        /// <summary>
        /// Removes each InSight device whose Name matches no CameraData Id. ToList takes a snapshot
        /// first, so the child collection is not changed while it is being enumerated. An empty
        /// cameraData makes All true for every device, so every device is removed.
        /// </summary>
        private void RemoveDevices(IEnumerable<CameraData> cameraData)
        {
            foreach (var inSightDevice in _deviceService.ChildComponents.OfType<Cognex.Designer.InSight.Multicam.Device.InSightDevice>().Where(inSightDevice => cameraData.All(cd => cd.Id != inSightDevice.Name)).ToList())
            {
                _deviceService.RemoveChild(inSightDevice);
            }
        }

        /// <summary>
        /// Returns a task that completes when each registered tool block's sensor has raised
        /// StateChanged with Online. The counters are captured by the local handler, and count is
        /// fixed by the loop below before the task is handed back.
        /// </summary>
        private Task WaitForInitialization()
        {
            var tcs = new TaskCompletionSource<object>();

            var count = 0;
            var initializedCount = 0;

            void handler(object sender, SolmetorStateChangedEventArgs e)
            {
                var sensor = sender as SolmetorInSight;
                if (sensor == null)
                {
                    return;
                }

                // Each sensor unsubscribes once it reports Online, so it is counted only once and
                // intermediate states are ignored.
                if (e.State != SolmetorInSightState.Online)
                {
                    return;
                }

                // Unsubscribing before counting means a later Online report from the same sensor
                // cannot push the count past the number of subscribed sensors.
                sensor.StateChanged -= handler;

                if (e.State == SolmetorInSightState.Online)
                {
                    initializedCount++;
                }

                // The task completes only once every subscribed sensor has reported Online; a
                // sensor that reports any other state is not yet counted and keeps waiting for
                // Online. With no tool blocks registered, count stays 0 and no handler ever fires,
                // so the task also never completes.
                if (initializedCount == count)
                {
                    tcs.SetResult(null);
                }
            }

            foreach (var block in Host.Register.GetAll().OfType<InSightToolBlock>())
            {
                count++;
                block.InSight.StateChanged += handler;
            }

            return tcs.Task;
        }

        /// <summary>
        /// The layout mode is written into the settings before New creates the project, and the
        /// subclass hook runs only after the project exists.
        /// </summary>
        private void SetupNewEmptyProject(Uri projectPath)
        {
            _projectSettings.Settings.LayoutMode = UserView.LayoutID;

            _projectSource.New(projectPath);

            OnNewEmptyProjectCreated();
        }

        private async Task SetupTask()
        {
            await _deploymentService.SendToController(Array.Empty<string>());

            var sequences = ((SequenceService)Host.Register.GetComponent("Sequences.Default")).ChildComponents.OfType<Cognex.Designer.Sequences.Internal.Sequence>();

            foreach (var sequence in sequences)
            {
                await NotifyMultiCameraBlockOfStart(sequence);
            }
        }

        /// <summary>
        /// Makes the sensor produce a fresh result first, then pulls those results into the tool
        /// block, so values written by UpdateCells show up in the block.
        /// </summary>
        private void RefreshResults(InSightToolBlock inSightToolBlock)
        {
            inSightToolBlock.InSight.MakeNewResult(true, false);
            inSightToolBlock.UpdateFromInSightResults();
        }

        private async Task NotifyMultiCameraBlockOfStart(Cognex.Designer.Sequences.Internal.Sequence sequence)
        {
            await (Task<object>)_connectionService.GetDefaultConnection().Post("@top/" + sequence.Handle.Name + "." + SequenceConstants.EventTrigger, new object[0]);

            _tagSynchronizer.SyncOnce();
        }

        /// <summary>
        /// Walks every tool block in the register, which includes the blocks the subclass just
        /// added.
        /// </summary>
        private void UpdateCellsAndResults()
        {
            foreach (var inSightToolBlock in Host.Register.GetAll().OfType<InSightToolBlock>())
            {
                UpdateCells(inSightToolBlock);

                RefreshResults(inSightToolBlock);
            }
        }

        /// <summary>
        /// Reuses the first registered web page as Main, or creates one through the "hmiweb1"
        /// service, and then renames it and sets its title to Main. Each tool block's display is
        /// published in a two-column grid: block 0 at (10, 10), block 1 at (670, 10), block 2 at
        /// (10, 600) and block 3 at (670, 600). Headers are added only after all pages and
        /// navigation buttons exist, so the shift moves everything down. Trigger buttons come after
        /// the headers, so their position uses each display's shifted Y.
        /// </summary>
        private async Task CreateWebPages()
        {
            var pages = new List<WebPage>();
            var allComponents = Host.Register.GetAll();

            var mainPage = allComponents.OfType<WebPage>().FirstOrDefault();
            if (mainPage == null)
            {
                var webUiService = (WebUIService)Host.Register.GetComponent("hmiweb1");
                mainPage = (WebPage)webUiService.CreateNewPage(string.Empty);
            }

            if (mainPage == null)
            {
                return;
            }

            Host.Register.ChangeComponentName(mainPage.Handle, "Main");
            mainPage.SetTitle("Main");
            pages.Add(mainPage);

            _cjsDisplayProxiesPerToolBlock = new Dictionary<InSightToolBlock, CjsDisplayProxy>();

            // Sorted by the CameraPath string. Both this query and cameraIndexes are deferred, so
            // they are evaluated again each time they are enumerated.
            var toolBlocks = allComponents.OfType<InSightToolBlock>().OrderBy(block => block.InSight.CameraPath);
            var devices = _deviceService.ChildComponents.OfType<Cognex.Designer.InSight.Multicam.Device.InSightDevice>();
            var cameraIndexes = toolBlocks.Select(GetCameraIndex);

            var count = 0;
            foreach (var toolBlock in toolBlocks)
            {
                var locationX = (count % 2 == 0 ? 0.0 : 660.0) + Margin;
                var location = new Point(locationX, count / 2 * 590.0 + Margin);

                await new PublishToWebPageHelper(toolBlock.Spreadsheet, _converter).PublishAsHmiControls(new SolmetorCellLocation(ImageLoc), mainPage, location);

                // Records the last display on the Main page, which is the one just published for
                // this block.
                _cjsDisplayProxiesPerToolBlock.Add(toolBlock, mainPage.WebElements.OfType<CjsDisplayProxy>().LastOrDefault());

                var cameraIndex = GetIndex(toolBlock.InSight.CameraPath);
                // On Main, each block gets one button under its own display that leads to its
                // camera page.
                AddNavigationButtons(mainPage, false, new[] { cameraIndex });

                // Matches the device to the block by CameraPath. If none matches, the device is
                // null and CreateCameraPage returns an unnamed, empty page.
                var device = devices.FirstOrDefault(d => d.CameraPath == toolBlock.InSight.CameraPath);
                pages.Add(CreateCameraPage(device, cameraIndexes));

                count++;
            }

            foreach (var page in pages)
            {
                AddPageHeader(page);
            }

            var tasks = ((SequenceService)Host.Register.GetComponent("Sequences.Default")).ChildComponents.OfType<Cognex.Designer.Sequences.Internal.Task>();
            foreach (var task in tasks)
            {
                AddTriggerOnceButton(mainPage, task);
            }

            OnMainWebPageCreated(mainPage);
        }

        /// <summary>
        /// Names the page InSightCameraPage{n} with title Camera{n} and converts the device into
        /// web elements at (10, 10). Navigation buttons are added only if that conversion succeeds.
        /// They lead to Main and every other camera: with indexes {1, 2, 3}, the page for camera 2
        /// gets Main, Camera1 and Camera3.
        /// </summary>
        private WebPage CreateCameraPage(Cognex.Designer.InSight.Multicam.Device.InSightDevice device, IEnumerable<int> cameraIndexes)
        {
            WebPage webPage = ((WebUIService)Host.Register.GetComponent("hmiweb1")).CreateNewPage(string.Empty);
            if (device != null)
            {
                var index = GetIndex(device.CameraPath);
                Host.Register.ChangeComponentName(webPage.Handle, GetCameraPageName(index));
                webPage.SetTitle(GetCameraTitle(index));

                if (_converter.TryConvert(device, webPage, new Point(Margin, Margin), false, out var webelements))
                {
                    var otherIndexes = cameraIndexes.Except(new List<int> { index });
                    AddNavigationButtons(webPage, true, otherIndexes);
                }
            }

            return webPage;
        }

        /// <summary>
        /// Stacks buttons so their right edge lines up with the last display, starting 10 below it.
        /// Each button moves the next one down by its height plus 10. A display at X 10, width 640,
        /// Y 10, height 480 puts the buttons at X 450 and Y 500, 550 and so on. A page with no
        /// display gets no buttons.
        /// </summary>
        private void AddNavigationButtons(WebPage page, bool addMainPageButton, IEnumerable<int> cameraIndexes)
        {
            var display = page.WebElements.OfType<CjsDisplayProxy>().LastOrDefault();
            if (display != null)
            {
                var num = display.X + display.Width - 200.0;
                var num2 = display.Y + display.Height + Margin;
                if (addMainPageButton)
                {
                    var cjsButtonProxy = AddButtonToSwitchPages(page, num, num2, "Main", "Main");
                    num2 += cjsButtonProxy.Height + Margin;
                }
                foreach (var camIndex in cameraIndexes)
                {
                    var cjsButtonProxy2 = AddButtonToSwitchPages(page, num, num2, GetCameraPageName(camIndex), GetCameraTitle(camIndex));
                    num2 += cjsButtonProxy2.Height + Margin;
                }
            }
        }

        /// <summary>
        /// Places a 120×40 "Trigger Once" button under the task's display. Its click raises the
        /// task's trigger event, and its Enabled state is bound to a runtime-state expression.
        /// Nothing is added when no location is found.
        /// </summary>
        private void AddTriggerOnceButton(WebPage page, Cognex.Designer.Sequences.Internal.Task task)
        {
            var nextLocation = GetTriggerOnceButtonLocation(task);
            if (nextLocation.HasValue)
            {
                var cjsButtonProxyy = _creator.CreateElement<CjsButtonProxy>(page, nextLocation.Value);

                string text = "InspectionTaskTriggerOnceButton";
                int num = 0;

                // Makes the name unique among the page's children by trying the base name, then
                // the base name followed by 1, 2 and so on.
                while (page.ChildComponents.Any((IProjectComponent projectComponent) => projectComponent.Name == text))
                {
                    text = string.Format("{0}{1}", "InspectionTaskTriggerOnceButton", ++num);
                }

                Host.Register.ChangeComponentName(cjsButtonProxyy.Handle, text);
                cjsButtonProxyy.Width = 120.0;
                cjsButtonProxyy.Height = 40.0;
                cjsButtonProxyy.Text = "Trigger Once";

                cjsButtonProxyy.ClickCommand = new DynamicCommand
                {
                    Target = DevicesService.VariablesServiceToken + "/" + task.Name + "." + SequenceConstants.EventTrigger
                };

                ((Cognex.Designer.WebHMI.WebElement)cjsButtonProxyy).AddBinding("Enabled", new ExpressionData
                {
                    Expression = "$runtimestate() === G4GVLXRcTx.Running",
                    ExpressionType = typeof(bool),
                    ExpectedReturnType = typeof(bool)
                });
            }
        }

        /// <summary>
        /// Creates a 200×40 button named after the target page. Its command sends the page id as
        /// the PageId parameter. The button is returned so the caller can move the next one down by
        /// its height.
        /// </summary>
        private CjsButtonProxy AddButtonToSwitchPages(WebPage page, double locationX, double locationY, string pageId, string text)
        {
            var cjsButtonProxy = _creator.CreateElement<CjsButtonProxy>(page, new Point(locationX, locationY));

            Host.Register.ChangeComponentName(cjsButtonProxy.Handle, pageId + "_GoToSwitchPageButton");

            cjsButtonProxy.Width = 200.0;

            cjsButtonProxy.Height = 40.0;

            cjsButtonProxy.Text = "Go to " + text;

            var dynamicCommand = new DynamicCommand();

            dynamicCommand.Target = "InSightDisplayLightPage";

            dynamicCommand.ParameterValues = new SortedDictionary<string, object>
            {
                {
                    "PageId",
                    pageId
                }
            };

            cjsButtonProxy.ClickCommand = dynamicCommand;

            return cjsButtonProxy;
        }

        /// <summary>
        /// Shifts the page content down 130 and fills the top band. The band holds a centered title
        /// label 80 tall across the full page width, and a 160×40 run/pause button right-aligned at
        /// Y 90. On a page 1300 wide that button sits at X 1130 and spans Y 90 to 130, inside the
        /// band.
        /// </summary>
        private void AddPageHeader(WebPage page)
        {
            var spaceHeight = 130.0;
            MakeVerticalSpaceOnPage(page, spaceHeight, true);

            var cjsLabelProxy = _creator.CreateElement<CjsLabelProxy>(page, new Point(0.0, 0.0));

            Host.Register.ChangeComponentName(cjsLabelProxy.Handle, "PageTitle");

            // Uses the page width as it stands after MakeVerticalSpaceOnPage, which changes only
            // the height.
            cjsLabelProxy.Width = page.Width;
            cjsLabelProxy.Height = LabelHeight;
            cjsLabelProxy.FontSize = 32;
            cjsLabelProxy.TextAlignment = CjsTextAlignment.Center;
            cjsLabelProxy.BackgroundColor = new CjsColor(byte.MaxValue, 0, 0, 0);
            cjsLabelProxy.Text = page.Title;

            var webElement = _creator.CreateElement<CjsRunPauseProxy>(page, new Point(page.Width - Margin - 160.0, 90.0));

            Host.Register.ChangeComponentName(webElement.Handle, "RunPauseButton");
            webElement.Width = 160.0;
            webElement.Height = 40.0;
        }

        /// <summary>
        /// This name is both the camera page's component name and the PageId its navigation buttons
        /// send, so the two must stay in step.
        /// </summary>
        private string GetCameraPageName(int index)
        {
            return string.Format("InSightCameraPage{0}", index);
        }

        private string GetCameraTitle(int index)
        {
            return string.Format("Camera{0}", index);
        }

        private void UpdateNames()
        {
            var sequence = (Cognex.Designer.Sequences.Internal.Task)((SequenceService)Host.Register.GetComponent("Sequences.Default")).GetChild("InspectionTask");

            Host.Register.ChangeComponentName(sequence, "InspectionTask");
        }

        /// <summary>
        /// Takes a tool block, so it can be used directly as a method group in the index query.
        /// </summary>
        private int GetCameraIndex(InSightToolBlock inSightToolBlock)
        {
            return GetIndex(inSightToolBlock.InSight.CameraPath);
        }
    }
}
