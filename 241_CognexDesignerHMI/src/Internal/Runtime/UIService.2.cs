#region Using Directives

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

#endregion

namespace Cognex.Designer.HMI.Internal.Runtime
{
    #region UIService

    /// <summary>
    /// Provides management of the user interface within the HMI application.
    /// </summary>
    [ComponentZone("Runtime")]
    [AutoImport(ConflictResolution.UseCurrent)]
    [TypeName("UIService")]
    [Layer(ApplicationLayer.Zone, 0d)]
    public partial class UIService : ProjectComponentContainerService, ICpuScheduler
    {
        #region UIService Members

        /// <summary>
        /// A reference to the Coordinate Mapper
        /// </summary>
        public static UICoordinateMapper CoordinateMapper
        {
            get
            {
                return coordinateMapper ?? (coordinateMapper = new UICoordinateMapper());
            }
        }

        /// <summary>
        /// Provides a global keyboard listener for HMI pages.
        /// </summary>
        public static KeyboardListener KeyboardListener
        {
            get
            {
                return keyboardListener ?? (keyboardListener = new KeyboardListener());
            }
        }

        /// <summary>
        /// Provides access to the page navigator within each scene or type of HMI application.
        /// </summary>
        public static IPageNavigator Navigator
        {
            get
            {
                return navigator;
            }

            set
            {
                navigator = value;
            }
        }

        /// <summary>The name the service is registered under (the IDE's page category asks for "Pages").</summary>
        public new const string ServiceName = "Pages";

        /// <summary>
        /// Gets all loaded pages.
        /// </summary>
        public static IEnumerable<Page> Pages
        {
            get
            {
                // This resolves the registered service instance on every call, so the result
                // reflects pages added or removed since the last read.
                return
                    ((UIService)Host.Register.GetComponent(ServiceName)).
                    ChildComponents.OfType<Page>();
            }
        }
        #endregion

        #region UIService Functions

        /// <summary>
        /// Sets the default boundaries that will be used to initialize the scene.
        /// </summary>
        public static void SetDefaultBounds()
        {
            CoordinateMapper.DefaultHmiBounds = GetHmiBounds();
        }

        #endregion

        #region IProjectComponentContainerService Members

        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <returns>
        /// The name of the service.
        /// </returns>
        protected override string GetServiceName()
        {
            return ServiceName;
        }

        /// <summary>
        /// Called when the container is disabled.
        /// </summary>
        protected override void OnDisabled()
        {
            UIManager.Enabled = false;
            Blinker.Disable();
        }

        /// <summary>
        /// Called when the container is enabled.
        /// </summary>
        protected override void OnEnabled()
        {
            UIManager.Enabled = true;
            Blinker.Enable();
        }

        /// <summary>
        /// Called when a new project is started.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            // The default page for a new project is 1024x768 and is marked as the default page.
            Page page = new Page(pageOwner, pageServiceProvider, pageDependencyService, pageComponentLocator)
            {
                Name = DefaultPageName,
                Width = 1024,
                Height = 768,
                BackgroundColor = Colors.WhiteSmoke,
                IsDefault = true,
            };

            AddChild(page);
        }

        /// <summary>
        /// Called when a child component is registered.
        /// </summary>
        /// <param name="component">
        /// The component that was registered as a child.
        /// </param>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            // Only children that implement IElement are prepared. Other components are registered
            // by the base call without further handling.
            IElement element = component as IElement;

            if (null == element)
            {
                return;
            }

            element.Prepare();
        }

        /// <summary>
        /// Called when service is started. Also sets up the keypress script that
        /// allows users to enact an action on a keypress.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // The host is built when the application starts, not here, so pages registered after
            // this point are still included.
            applicationHost.Started += OnApplicationStarted;

            var scriptsService = ((ProjectComponentContainer)scriptService).ChildComponents.OfType<KeyPressScripts>();
            // This makes sure exactly one KeyPressScripts container exists and avoids adding a
            // duplicate when a project already saved one.
            if (!scriptsService.Any())
            {
                ((ProjectComponentContainer)scriptService).AddChild(new KeyPressScripts());
            }

            // A new mapper replaces any lazily created one, so each start begins without earlier
            // bounds.
            coordinateMapper = new UICoordinateMapper();

            // This is only a warning. Startup continues and the runtime host is created with no
            // pages.
            if (StartupInfo.IsRuntimeMode() && !Pages.Any())
            {
                logger.Warn(NoPagesWarning);
            }

            RefreshThreads();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the drawing bounds for the largest display that will hold all
        /// of our pages currently being displayed.
        /// </summary>
        /// <returns>
        /// The bounds.
        /// </returns>
        private static Rect GetHmiBounds()
        {
            // With no pages, an empty Rect at the origin is returned, not a Rect built from the
            // infinite starting values.
            if (Pages.Any() == false)
            {
                // If we don't have any pages, return an empty rect.
                return new Rect();
            }

            // Initialize our points to extremas, that we will evaluate
            // against all of the pages.
            double xMin = double.PositiveInfinity;
            double yMin = double.PositiveInfinity;
            double xMax = double.NegativeInfinity;
            double yMax = double.NegativeInfinity;

            foreach (var page in Pages)
            {
                if (page.X < xMin)
                {
                    xMin = page.X;
                }
                if (page.Y < yMin)
                {
                    yMin = page.Y;
                }
                if ((page.X + page.Width) > xMax)
                {
                    xMax = page.X + page.Width;
                }
                if ((page.Y + page.Height) > yMax)
                {
                    yMax = page.Y + page.Height;
                }
            }

            // The result is the union of all page rectangles. For example, pages at (0,0) 1024x768
            // and (1024,0) 800x600 give (0,0,1824,768).
            return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
        }

        /// <summary>
        /// Creates the page host for the runtime, adds all of the pages to it
        /// and makes it the navigator.
        /// </summary>
        private void OnApplicationStarted(object sender, EventArgs e)
        {
            // Hosting only happens in runtime mode. In the designer the pages stay as they are.
            if (!StartupInfo.IsRuntimeMode())
            {
                return;
            }

            // When this startup key is present, pages are served through the remote host instead
            // of the local runtime host. In both branches every page is added before Init, and the
            // navigator is set only after Init.
            if (StartupInfo.Exists("DISABLE_COGNEX_HMI_RUNTIME_LOCKDOWN"))
            {
                // Create a remote host control, and add all of the pages to it.
                var remoteHostControl = new RemotePageHost(StartupInfo, DependencyService, ComponentLocator);

                foreach (Page page in Pages)
                {
                    remoteHostControl.AddPage(page);
                }

                // Trigger the initialization.
                remoteHostControl.Init();

                Navigator = remoteHostControl;
            }
            else
            {
                var runtimeHostControl = new RuntimePageHost(StartupInfo, DependencyService, ComponentLocator);

                foreach (Page page in Pages)
                {
                    runtimeHostControl.AddPage(page);
                }

                runtimeHostControl.Init();

                Navigator = runtimeHostControl;
            }
        }

        #region Threading Methods

        string ICpuScheduler.Name => schedulerName;

        [Saved]
        public bool[] CoresToUse
        {
            // One flag per core, persisted with the project. It is sanitized against the physical
            // core count before use, so a saved array of the wrong length does not reach the
            // affinity mask as it stands.
            get { return coresToUse; }
            set { coresToUse = value; }
        }

        /// <summary>The priority the scheduler's threads are asked to run at (ICpuScheduler).</summary>
        [Saved]
        public ThreadPriority ThreadPriority { get; set; }

        /// <summary>
        /// Can be called again after CoresToUse changes. The work is queued, not run inline, so it
        /// happens later on the dispatcher of the calling thread.
        /// </summary>
        public void RefreshThreads()
        {
            // Threading must take place on the same thread that was used to construct the UI controls and components.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(ApplyThreadAffinity));
        }

        /// <summary>
        /// Runs on the dispatcher thread that RefreshThreads queued it from. It compares the
        /// sanitized selection with the last applied one, so calling it again with the same
        /// selection changes nothing.
        /// </summary>
        private void ApplyThreadAffinity()
        {
            // Check for user changes from config
            bool[] currentCoresToUse = ProcessorLockedThreadHelper.SanitizeCoresToUse(CoresToUse, CpuInfo.PhysicalCoreCount);

            // No changes?
            if (ProcessorLockedThreadHelper.CompareArray(currentCoresToUse, appliedCoresToUse))
            {
                return;
            }

            // The selection is recorded before the affinity calls, so if one of them throws, the
            // same selection is not tried again on a later refresh.
            appliedCoresToUse = currentCoresToUse;

            ProcessThread thread = ProcessorLockedThreadHelper.GetCurrentThread();

            // Are all cores selected?
            if (currentCoresToUse.All((b) => b))
            {
                if (!isThreadAffinityLocked)
                {
                    return;
                }

                try
                {
                    // The process affinity mask allows again every processor the process may use
                    // and clears the earlier restriction.
                    thread.ProcessorAffinity = Process.GetCurrentProcess().ProcessorAffinity;
                    thread.ResetIdealProcessor();
                    // This balances the BeginThreadAffinity call made when the thread was pinned.
                    // isThreadAffinityLocked keeps the two calls paired.
                    Thread.EndThreadAffinity();

                    isThreadAffinityLocked = false;
                }
                catch (Exception ex)
                {
                    logger.ErrorException("Exception while trying to initialize the process.", ex);
                }

                return;
            }

            // This is called before the OS-level affinity change, so the runtime keeps this
            // managed thread on its current OS thread. Otherwise the ProcessThread being changed
            // could stop matching the managed thread. Pinning again while already pinned skips the
            // call, so it stays paired with a single end call.
            if (!isThreadAffinityLocked)
            {
                Thread.BeginThreadAffinity();
            }

            isThreadAffinityLocked = true;

            // Configure list of cores to use
            IntPtr mask = ProcessorLockedThreadHelper.ToProcessorAffinityMask(currentCoresToUse, CpuInfo.IsHyperThreadingEnabled);

            try
            {
                // Set current thread's affinity and preferred CPU
                thread.ProcessorAffinity = mask;
                // The ideal processor is taken from the same mask, so the preferred CPU is always
                // one of the allowed cores.
                thread.IdealProcessor = ProcessorLockedThreadHelper.GetIdealProcessorIndex(mask);
            }
            catch (Exception ex)
            {
                logger.ErrorException("Exception while trying to set the Current Thread's ideal processor.", ex);
            }
        }
        #endregion

        #endregion

        #region Private Fields

        private static UICoordinateMapper coordinateMapper;

        private static KeyboardListener keyboardListener;

        private static IPageNavigator navigator;

        private static readonly ILogger logger;

        private bool[] coresToUse;

        private bool[] appliedCoresToUse;

        private bool isThreadAffinityLocked;

        #endregion

        #region Static Constructor

        static UIService()
        {
            logger = LogManager.GetLogger(typeof(UIService));
        }
        #endregion
    }
    #endregion
}
