using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;

using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;

using Cognex.Designer.Runtime;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.HMI.Internal.Runtime
{
	/// <summary>
	/// UIService is the base UI container service provider to which all pages are immediately added.
	/// </summary>
	[AutoImport(ConflictResolution.Override)]
	[Layer(ApplicationLayer.System, -500000)]
	[TypeName("UIService")]
	public class UIService : ProjectComponentContainerService
	{
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private static KeyboardListener _keyboardListener;

        private static UICoordinateMapper _coordinateMapper;

		/// <summary>
		/// Created on first access and shared across all instances.
		/// </summary>
		public static KeyboardListener KeyboardListener => _keyboardListener ?? (_keyboardListener = new KeyboardListener());

        /// <summary>
        /// Gets the UI Coordinate mapper.
        /// </summary>
        /// <value>The UI Coordinate mapper.</value>
		public static UICoordinateMapper CoordinateMapper => _coordinateMapper ?? (_coordinateMapper = new UICoordinateMapper());

        /// <summary>
        /// Gets or sets the main window.
        /// </summary>
        /// <value>The main window.</value>
		public static Window MainWindow { get; set; }

        /// <summary>
        /// Gets or sets the page navigator.
        /// </summary>
        /// <value>The page navigator.</value>
		public static IPageNavigator Navigator { get; set; }

        /// <summary>
        /// Looks up the registered service instance on each call rather than using this instance,
        /// so the result reflects whatever is currently registered under ServiceName.
        /// </summary>
        public static IEnumerable<Page> Pages => ((UIService)(object)Host.Register.GetComponent(UIService.ServiceName)).ChildComponents.OfType<Page>();

        public static void SetDefaultBounds()
        {
            UIService.CoordinateMapper.DefaultHmiBounds = GetBoundingRect();
        }

        /// <summary>
		/// Gets the name of the service.
		/// </summary>
		/// <returns>The name of the service.</returns>
		protected override string GetServiceName()
		{
			return UIService.ServiceName;
		}

        /// <summary>
		/// Disables the element container.
		/// </summary>
		protected override void OnDisabled()
		{
			UIManager.Enabled = false;

            Blinker.Disable();
        }

        /// <summary>
        /// Enables the element container.
        /// </summary>
        protected override void OnEnabled()
        {
            UIManager.Enabled = true;

            Blinker.Enable();
        }

        /// <summary>
        /// Called when a component is added to the entity.
        /// </summary>
        /// <param name="component">A project component.</param>
        protected override void OnRegisterChild(IProjectComponent component)
		{
			base.OnRegisterChild(component);

            // Only children that are elements are prepared; other components are registered
            // without preparation.
            IElement element = component as IElement;

            if (element != null)
			{
                element.Prepare();
			}
		}

        /// <summary>
        /// Starts the service and, in runtime mode, shows all pages in a page host.
        /// </summary>
        protected override void OnStart()
		{
            base.OnStart();

            var scriptService = (ScriptService)Host.Register.GetComponent(StringConstants.ScriptServiceName);

            // Checked first so repeated starts do not add a second key-press script container.
            if (!scriptService.ContainsChild(StringConstants.KeyPressConfigurationServiceName))
            {
                scriptService.AddChild(new KeyPressScripts());
            }

            // A fresh mapper on every start discards bounds set on an earlier run;
            // SetDefaultBounds has to be called after start to refill them.
            _coordinateMapper = new UICoordinateMapper();

            // Outside runtime mode the service stops here and no page host is created.
            if (!Cognex.Designer.Core.Internal.HostEnvironment.RunTimeMode)
            {
                return;
            }

            var pageHost = new RuntimePageHost();

            foreach (var page in Pages)
            {
                pageHost.AddPage(page);
            }

            // Init runs only after every page has been added, so the host sees the full page set.
            pageHost.Init();

            MainWindow = pageHost;

            Navigator = pageHost;

            // The host window is still assigned but made fully transparent, so MainWindow and
            // Navigator are never null after a runtime start.
            if (!Pages.Any())
            {
                Logger.Warn("Cannot start, no pages");

                MainWindow.Opacity = 0;
            }
        }

		/// <summary>
		/// A new project has been started.
		/// </summary>
		protected override void OnNewProjectStarted()
		{
			// A new project always starts with one 1024x768 page marked as the default.
			var page = new Page { Width = 1024, Height = 768, BackgroundColor = Colors.WhiteSmoke };

            page.Name = "Page";

            page.IsDefault = true;

            AddChild(page);
		}

        static Rect GetBoundingRect()
        {
            // Seeded with opposite infinities so the first page always replaces every bound.
            double minX = double.PositiveInfinity;
            double maxX = double.NegativeInfinity;
            double minY = double.PositiveInfinity;
            double maxY = double.NegativeInfinity;

            // With no pages the infinite seeds would reach the Rect constructor and produce a
            // negative-infinity size, so an empty project maps to a zero rectangle at the origin.
            if (!Pages.Any())
                return new Rect(0, 0, 0, 0);

            foreach (var page in UIService.Pages)
            {
                if (page.X < minX)
                    minX = page.X;

                if (page.Y < minY)
                    minY = page.Y;

                if (page.X + page.Width > maxX)
                    maxX = page.Width + page.X;

                if (page.Y + page.Height > maxY)
                    maxY = page.Y + page.Height;
            }

            // Worked example: pages at (0,0) 1024x768 and (1024,0) 800x600 give Rect(0, 0, 1824,
            // 768), the box enclosing every page.
            return new Rect(minX, minY, maxX - minX, maxY - minY);
        }
    }
}
