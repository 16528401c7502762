/*
 * Hosts the HMI pages at runtime and pins the UI thread to chosen CPU cores. The service registers
 * as "HMI" and switches UIManager and Blinker on and off with its enabled state. A new project
 * gets one default page. On start it hooks the hub, makes sure a KeyPressScripts script exists,
 * replaces the coordinate mapper and queues a core-affinity refresh. When the hub starts in
 * runtime mode, every page is handed to a remote or a local page host, which then becomes the
 * Navigator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Implementation;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    [ComponentZone("Runtime")]
    [TypeName("UIService")]
    [AutoImport(ConflictResolution.UseExisting)]
    [Layer(ApplicationLayer.Services, 0d)]
    public partial class UIService : ProjectComponentContainerService, ICpuScheduler
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(UIService));

        private static UICoordinateMapper coordinateMapper;

        private static KeyboardListener keyboardListener;

        private bool threadsLocked;

        public static UICoordinateMapper CoordinateMapper
        {
            // Built on first access, but OnStart replaces it, so a reference taken before start
            // points to the old mapper.
            get { return coordinateMapper ?? ( coordinateMapper = new UICoordinateMapper() ); }
        }

        public static KeyboardListener KeyboardListener
        {
            get { return keyboardListener ?? ( keyboardListener = new KeyboardListener() ); }
        }

        public static IPageNavigator Navigator { get; set; }

        public static IEnumerable<Page> Pages
        {
            // Looks up the component registered as "HMI" and keeps its Page children; the cast
            // requires that component to be a UIService, and each enumeration queries again.
            get { return ( (UIService)Cognex.Designer.Core.Internal.Host.Register.GetComponent( "HMI" ) ).ChildComponents.OfType<Page>(); }
        }

        public static void SetDefaultBounds()
        {
            CoordinateMapper.DefaultHmiBounds = GetDefaultRectFromPageLocations();
        }

        protected override string GetServiceName()
        {
            return "HMI";
        }

        protected override void OnDisabled()
        {
            UIManager.Enabled = false;
            Blinker.Disable();
        }

        protected override void OnEnabled()
        {
            UIManager.Enabled = true;
            Blinker.Enable();
        }

        protected override void OnNewProjectStarted()
        {
            // A new project starts with one 1024 by 768 page, marked as the default.
            Page newPage = new Page( pageStartupInfo, pageFileService, pageCoordinateMapper )
            {
                Name = "Main",
                Width = 1024,
                Height = 768,
                BackgroundColor = Colors.WhiteSmoke,
                IsDefault = true,
            };
            AddChild( newPage );
        }

        protected override void OnRegisterChild( IProjectComponent component )
        {
            base.OnRegisterChild( component );
            // Elements are prepared as soon as they are registered as children.
            if ( component is IElement element )
                element.Prepare();
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The page host and Navigator are only built once the hub raises Started.
            hub.Started += OnHubStarted;

            // Adds the key-press script container only when none exists, so repeated starts do not
            // add duplicates.
            if ( !scriptService.ChildComponents.OfType<KeyPressScripts>().Any() )
                scriptService.AddChild( new KeyPressScripts() );

            coordinateMapper = new UICoordinateMapper();

            if ( startupInfo.IsRuntimeMode() && !Pages.Any() )
                Logger.Warn( "No pages are available in runtime mode." );

            RefreshThreads();
        }

        /// <summary>
        /// Calculates the bounds of all pages defined.
        /// </summary>
        private static Rect GetDefaultRectFromPageLocations()
        {
            // Infinite seeds let the first page set all four edges. For pages (0,0,1024,768) and
            // (1024,0,800,600) the result is x=0, y=0, x2=1824, y2=768, giving Rect(0,0,1824,768).
            double x = double.PositiveInfinity;
            double y = double.PositiveInfinity;
            double x2 = double.NegativeInfinity;
            double y2 = double.NegativeInfinity;

            // Without pages the seeds would stay infinite and give a negative width, which the
            // Rect constructor rejects, so an empty rectangle is returned instead.
            if ( !Pages.Any() )
                return new Rect(0, 0, 0, 0);

            foreach ( Page page in Pages )
            {
                if( page.X < x ) 
                    x = page.X;
                if( page.Y < y ) 
                    y = page.Y;
                if( page.X + page.Width > x2 ) 
                    x2 = page.X + page.Width;
                if( page.Y + page.Height > y2 ) 
                    y2 = page.Y + page.Height;
            }

            return  new Rect( x, y, x2 - x, y2 - y );
        }

        private void OnHubStarted( object sender, EventArgs e )
        {
            // Outside runtime mode no host is created and Navigator is left unchanged.
            if ( !startupInfo.IsRuntimeMode() )
                return;

            // The "IntegratedDevelopment" startup entry selects the remote host. In both branches
            // the pages are added before Init, and Navigator is set only after Init returns.
            if ( startupInfo.Exists( "IntegratedDevelopment" ) )
            {
                var host = new RemotePageHost( startupInfo, container, fileService );
                foreach ( Page page in Pages )
                    host.AddPage( page );

                host.Init();
                Navigator = host;
            }
            else
            {
                var host = new RuntimePageHost( startupInfo, container, fileService );
                foreach ( Page page in Pages )
                    host.AddPage( page );

                host.Init();
                Navigator = host;
            }
        }

        #region Runtime Core Affinity

        string ICpuScheduler.Name => schedulerName;

        [Saved]
        public bool[] CoresToUse { get; set; }

        /// <summary>
        /// Applies the cores selected for the runtime to the current thread.
        /// </summary>
        public void RefreshThreads()
        {
            // Queued on the calling thread's dispatcher, so the affinity applies to that thread
            // and takes effect after this call returns.
            Dispatcher.CurrentDispatcher.BeginInvoke( new Action( ApplyThreadAffinity ) );
        }

        private void ApplyThreadAffinity()
        {
            // When the sanitized selection equals the last applied one, nothing is done.
            bool[] cores = ProcessorLockedThreadHelper.SanitizeCoresToUse( CoresToUse, CpuInfo.PhysicalCoreCount );
            if ( ProcessorLockedThreadHelper.CompareArray( cores, appliedCores ) )
                return;

            ProcessThread thread = ProcessorLockedThreadHelper.GetCurrentThread();

            // Selecting every core means no restriction; if the thread was never locked, there is
            // nothing to undo.
            if ( cores.All( core => core ) )
            {
                if ( !threadsLocked )
                    return;

                // All cores are selected, so the thread may run on any processor again.
                try
                {
                    // The process affinity mask allows again every processor the process may use.
                    thread.ProcessorAffinity = Process.GetCurrentProcess().ProcessorAffinity;
                    thread.ResetIdealProcessor();
                    // Balances the BeginThreadAffinity call made when the thread was first locked.
                    Thread.EndThreadAffinity();
                    threadsLocked = false;
                    // appliedCores changes only on success, so a failed reset is tried again on
                    // the next refresh.
                    appliedCores = cores;
                }
                catch ( Exception ex )
                {
                    Logger.ErrorException( "Failed to reset ideal processor for current thread. Error: ", ex );
                }
                return;
            }

            // threadsLocked makes BeginThreadAffinity run once per lock, which keeps Begin and End
            // calls paired.
            if ( !threadsLocked )
            {
                Thread.BeginThreadAffinity();
                threadsLocked = true;
            }

            // The mask is built from the sanitized core flags and whether hyper-threading is on,
            // then widened to IntPtr for the affinity property.
            int selectedMask = ProcessorLockedThreadHelper.ToProcessorAffinityMask( cores, CpuInfo.IsHyperThreadingEnabled );
            try
            {
                thread.ProcessorAffinity = (IntPtr)selectedMask;
                thread.IdealProcessor = ProcessorLockedThreadHelper.GetIdealProcessorIndex( selectedMask );
                // If the assignment throws, appliedCores keeps its old value and the thread stays
                // marked as locked.
                appliedCores = cores;
            }
            catch ( Exception ex )
            {
                Logger.ErrorException( "UIService.RefreshThreads()", ex );
            }
        }
        #endregion
    }
}
