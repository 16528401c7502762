/*
 * Hosts the project's screen pages as child components and drives the runtime UI. On start it adds
 * key-press scripts if they are missing and resets the shared coordinate mapper. Only in runtime
 * mode does it then build a RuntimePageHost from every registered Page and publish it as the
 * static MainWindow and Navigator. Enabling and disabling switch UIManager and Blinker together.
 * SetDefaultBounds stores the union rectangle of all pages in the mapper, and Pages finds this
 * service through the host register, so both need the service to be registered.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;

using NLog;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    [Layer(ApplicationLayer.PresentationLogic, -500000d)]
    [AutoImport(ConflictResolution.Undefined)]
    [TypeName("UIService")]
    public class UIService : ProjectComponentContainerService
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private static UICoordinateMapper coordinateMapper;

        public static KeyboardListener KeyboardListener { get; } = new KeyboardListener();

        /// <summary>
        /// Creates the mapper on first access. OnStart replaces it with a new instance, so a
        /// reference taken before a start keeps pointing at the old mapper.
        /// </summary>
        public static UICoordinateMapper CoordinateMapper => coordinateMapper ?? (coordinateMapper = new UICoordinateMapper());

        public static Window MainWindow { get; set; }

        public static IPageNavigator Navigator { get; set; }

        public static IEnumerable<Page> Pages => ((UIService) Host.Register.GetComponent(TypeNames.UIService)).ChildComponents.OfType<Page>();

        public static void SetDefaultBounds()
        {
            CoordinateMapper.DefaultHmiBounds = DoCalculateDefaultBounds();
        }

        protected override string GetServiceName()
        {
            return TypeNames.UIService;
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

        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            // Each element is prepared at the moment it is registered as a child, before any
            // start.
            if (component is IElement element)
            {
                element.Prepare();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            var scripts = (ScriptService) ((IRegister) Host.Register).GetComponent(TypeNames.ScriptService);

            // Checking first keeps the script service from getting a second KeyPressScripts when
            // the project already holds one.
            if (!scripts.ContainsChild(TypeNames.KeyPressScripts))
            {
                scripts.AddChild(new KeyPressScripts());
            }

            coordinateMapper = new UICoordinateMapper();

            // Outside runtime mode the scripts and mapper are still set up, but no window is built
            // and MainWindow and Navigator keep their previous values.
            if (!HostEnvironment.RunTimeMode)
            {
                return;
            }

            var runtimePageHost = new RuntimePageHost();

            foreach (var page in Pages)
            {
                runtimePageHost.AddPage(page);
            }

            runtimePageHost.Init();
            MainWindow = runtimePageHost;
            Navigator = runtimePageHost;

            // With no pages the window is still created and assigned, but it is made fully
            // transparent after a warning is logged.
            if (!Pages.Any())
            {
                logger.Warn(ResourceText.UIService_LogWarning_EmptyProjectThereAreNoScreensHaveYouPasted);
                MainWindow.Opacity = 0;
            }
        }

        protected override void OnNewProjectStarted()
        {
            // A new project starts with one default 1024×768 screen.
            var page = new Page {Name = "Screen1", Width = 1024, Height = 768, BackgroundColor = Colors.WhiteSmoke, IsDefault = true};

            AddChild(page);
        }

        private static Rect DoCalculateDefaultBounds()
        {
            // An empty project gives a zero rectangle; otherwise the infinite seed values would
            // give a negative size.
            if (!Pages.Any())
            {
                return new Rect(0, 0, 0, 0);
            }

            var minX = double.PositiveInfinity;
            var minY = double.PositiveInfinity;
            var maxX = double.NegativeInfinity;
            var maxY = double.NegativeInfinity;

            foreach (var page in Pages)
            {
                if (page.X < minX)
                {
                    minX = page.X;
                }

                if (page.Y < minY)
                {
                    minY = page.Y;
                }

                if (page.X + page.Width > maxX)
                {
                    maxX = page.X + page.Width;
                }

                if (page.Y + page.Height > maxY)
                {
                    maxY = page.Y + page.Height;
                }
            }

            // Example: pages at (0,0) sized 1024×768 and at (1100,0) sized 800×600 give minX 0,
            // maxX 1900, maxY 768, so Rect(0,0,1900,768).
            return new Rect(minX, minY, maxX - minX, maxY - minY);
        }
    }
}
