/*
 * Holds the HMI pages as child components, turns the UI manager and the blinker on and off with
 * the service, and prepares each element child as it registers. On start it makes sure key-press
 * scripts exist, resets the coordinate mapper and, in runtime mode only, builds the page host that
 * becomes both the main window and the navigator. Static members share one keyboard listener,
 * mapper, window and navigator, while Pages always reads the children of the UIService instance
 * found in the host register.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Services;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.Resources;
using Cognex.Designer.HMI.Internal.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.HMI.Internal.KeyPress;
using NLog;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    [AutoImport(ConflictResolution.OverwriteExisting)]
    [Layer(ApplicationLayer.Infrastructure, -500000)]
    [TypeName("UIService")]
    public class UIService : ProjectComponentContainerService
    {
        static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created on first read of KeyboardListener and kept for the process.
        /// </summary>
        static KeyboardListener _keyboardListener;

        /// <summary>
        /// Created on first read of CoordinateMapper, but OnStart replaces it with a new instance
        /// on every start.
        /// </summary>
        static UICoordinateMapper _coordinateMapper;

        protected override string GetServiceName()
        {
            return StringId.UIService;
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

        /// <summary>
        /// Only children that are IElement get Prepare; other components are registered by the base
        /// class alone.
        /// </summary>
        protected override void OnRegisterChild(IProjectComponent component)
        {
            base.OnRegisterChild(component);

            var element = component as IElement;
            if (element == null)
                return;

            element.Prepare();
        }

        protected override void OnStart()
        {
            base.OnStart();

            var scriptService = (ScriptService)Host.Register.GetComponent(StringId.ScriptService);
            // The check keeps repeated starts from adding a second KeyPressScripts child.
            if (!scriptService.ContainsChild(StringId.KeyPressScripts))
                scriptService.AddChild(new KeyPressScripts());

            // Replacing the mapper here drops any DefaultHmiBounds set before this start.
            _coordinateMapper = new UICoordinateMapper();

            // Outside runtime mode no page host, main window or navigator is created.
            if (!HostEnvironment.RunTimeMode)
                return;

            var runtimePageHost = new RuntimePageHost();
            foreach (Page page in Pages)
            {
                runtimePageHost.AddPage(page);
            }
            
            runtimePageHost.Init();

            MainWindow = runtimePageHost;
            UIService.Navigator = runtimePageHost;

            // With no pages the warning is logged and the window stays fully transparent.
            if (Pages.Any())
                return;

            _logger.Warn(StringId.NoPages);
            MainWindow.Opacity = 0;
        }

        protected override void OnNewProjectStarted()
        {
            // A new project gets one 1024 by 768 page marked as the default.
            var newPage = new Page
                              {
                                  Name = "Page0"
                              };

            newPage.Width = 1024;
            newPage.Height = 768;
            newPage.BackgroundColor = Colors.WhiteSmoke;
            newPage.IsDefault = true;

            AddChild(newPage);
        }

        /// <summary>
        /// Returns the smallest rectangle covering all pages; for pages at (0,0) sized 100x50 and
        /// at (200,10) sized 100x100 it gives x1=0, y1=0, x2=300, y2=110, so Rect(0,0,300,110).
        /// With no pages it returns an empty rectangle instead of the infinite starting values.
        /// </summary>
        private static Rect GetDefaultBounds()
        {
            if (!Pages.Any())
                return new Rect(0, 0, 0, 0);

            var x1 = double.PositiveInfinity;
            var y1 = double.PositiveInfinity;
            var x2 = double.NegativeInfinity;
            var y2 = double.NegativeInfinity;
            using (var pagesEnumerator = Pages.GetEnumerator())
            {
                while (pagesEnumerator.MoveNext())
                {
                    Page page = pagesEnumerator.Current;
                    if (page.X + page.Width > x2)
                        x2 = page.X + page.Width;

                    if (page.X < x1)
                        x1 = page.X;

                    if (page.Y + page.Height > y2)
                        y2 = page.Y + page.Height;

                    if (page.Y < y1)
                        y1 = page.Y;
                }
            }

            return new Rect(x1, y1, x2 - x1, y2 - y1);
        }

        static public void SetDefaultBounds()
        {
            // Going through the CoordinateMapper property creates a mapper if OnStart has not run
            // yet.
            CoordinateMapper.DefaultHmiBounds = GetDefaultBounds();
        }

        public static KeyboardListener KeyboardListener => _keyboardListener ?? (_keyboardListener = new KeyboardListener());

        public static UICoordinateMapper CoordinateMapper => _coordinateMapper ?? (_coordinateMapper = new UICoordinateMapper());

        public static Window MainWindow { get; set; }

        public static IPageNavigator Navigator { get; set; }

        public static IEnumerable<Page> Pages
        {
            get
            {
                var uiService = (UIService) Host.Register.GetComponent(StringId.UIService);
                return uiService.ChildComponents.OfType<Page>();
            }
        }
    }
}
