/*
 * Keeps the project's pages as child components and gives the rest of the HMI static access to the
 * shared keyboard listener, coordinate mapper, main window and navigator. On start it adds a
 * KeyPressScripts collection to the script service if one is missing and replaces the coordinate
 * mapper. In runtime mode it also builds a RuntimePageHost from every page, which then serves as
 * both the main window and the navigator. SetDefaultBounds stores the union rectangle of all pages
 * on the current mapper, so it should run after OnStart.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using NLog;

namespace Cognex.Designer.HMI.Internal.Runtime
{
    [AutoImport(ConflictResolution.Replace)]
    [Layer(ApplicationLayer.Presentation, -500000d)]
    [TypeName("UIService")]
    public class UIService : ProjectComponentContainerService
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private static KeyboardListener _KeyboardListener;

        private static UICoordinateMapper _CoordinateMapper;

        public static KeyboardListener KeyboardListener
        {
            // Created on first read and then shared, because the field is static.
            get { return _KeyboardListener ?? (_KeyboardListener = new KeyboardListener()); }
        }

        public static UICoordinateMapper CoordinateMapper
        {
            get { return _CoordinateMapper ?? (_CoordinateMapper = new UICoordinateMapper()); }
        }

        public static Window MainWindow { get; set; }

        public static IPageNavigator Navigator { get; set; }

        public static IEnumerable<Page> Pages
        {
            // Looks up the service registered under its name rather than using an instance, and
            // filters its children to pages again on each enumeration.
            get { return ((UIService)Host.Register.GetComponent(Strings.UIServiceName)).ChildComponents.OfType<Page>(); }
        }

        public static void SetDefaultBounds()
        {
            // With no pages this is a zero-sized rectangle at the origin.
            CoordinateMapper.DefaultHmiBounds = GetBoundingBox();
        }

        protected override string GetServiceName()
        {
            return Strings.UIServiceName;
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

            // Children that are not elements are registered without being prepared.
            var element = component as IElement;
            if (element != null)
            {
                element.Prepare();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            var scriptService = (ScriptService)((IRegister)Host.Register).GetComponent(Strings.ScriptServiceName);
            // The check stops a second KeyPressScripts collection from being added when start runs
            // again.
            if (!scriptService.ContainsChild(Strings.ActionCollectionName))
            {
                scriptService.AddChild(new KeyPressScripts());
            }

            // A fresh mapper replaces any earlier one, together with any bounds already set on it.
            _CoordinateMapper = new UICoordinateMapper();

            if (HostEnvironment.RunTimeMode)
            {
                var runtimePageHost = new RuntimePageHost();
                foreach (var page in Pages)
                {
                    runtimePageHost.AddPage(page);
                }
                // Init runs only after all pages have been added.
                runtimePageHost.Init();
                MainWindow = runtimePageHost;
                Navigator = runtimePageHost;

                if (!Pages.Any())
                {
                    Logger.Warn(Strings.RecoverAlphaQueueWarning);
                    // With no pages the host window is still created, but it is fully transparent.
                    MainWindow.Opacity = 0;
                }
            }
        }

        protected override void OnNewProjectStarted()
        {
            // A new project starts with one 1024 by 768 page, marked as the default page.
            var page = new Page();
            page.Name = Strings.DefaultPageName;
            page.Width = 1024;
            page.Height = 768;
            page.BackgroundColor = Colors.WhiteSmoke;
            page.IsDefault = true;

            AddChild(page);
        }

        private static Rect GetBoundingBox()
        {
            if (!Pages.Any())
            {
                return new Rect(0, 0, 0, 0);
            }

            // The infinite seeds mean the first page sets all four edges. For example, pages
            // (0,0,1024x768) and (1024,0,800x600) give left 0, top 0, right 1824 and bottom 768.
            var left = double.PositiveInfinity;
            var top = double.PositiveInfinity;
            var right = double.NegativeInfinity;
            var bottom = double.NegativeInfinity;

            foreach (var page in Pages)
            {
                if (page.X < left)
                {
                    left = page.X;
                }

                if (page.Y < top)
                {
                    top = page.Y;
                }

                if (page.X + page.Width > right)
                {
                    right = page.X + page.Width;
                }

                if (page.Y + page.Height > bottom)
                {
                    bottom = page.Y + page.Height;
                }
            }

            // The example above gives Rect(0,0,1824,768).
            return new Rect(left, top, right - left, bottom - top);
        }
    }
}
