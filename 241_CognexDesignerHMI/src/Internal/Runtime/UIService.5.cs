/*
 * Holds the project's HMI pages and exposes shared static helpers: a coordinate mapper, a keyboard
 * listener and the current page navigator. The default HMI bounds are computed as the union of all
 * page rectangles. On start, a handler is hooked to the meta-variable manager; in runtime mode it
 * builds either a remote or a local page host, loads every page into it and makes it the
 * navigator. The service also pins the dispatcher thread to a saved set of cores. RefreshThreads
 * queues the affinity work, which applies a new mask or restores the process mask when every core
 * is selected.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Designer.Implementation.Threading;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace Cognex.Designer.HMI.Internal.Runtime
{
	[TypeName("UIService")]
	[AutoImport(ConflictResolution.UseExisting)]
	[ComponentZone("Runtime")]
	[Layer(ApplicationLayer.Common, 0.0)]
	public partial class UIService : ProjectComponentContainerService, ICpuScheduler
	{
		/// <summary>
		/// When this key is present in the startup info, a remote page host is built instead of a
		/// runtime page host.
		/// </summary>
		private const string RemoteHostStartupKey = "REMOTE_PAGE_HOST";

		private static readonly ILogger logger = LogManager.GetLogger(typeof(UIService));

		private static UICoordinateMapper _coordinateMapper;

		private static KeyboardListener _keyboardListener;

		/// <summary>
		/// This is the saved per-core selection and is never applied directly; it is first passed
		/// through SanitizeCoresToUse with the physical core count.
		/// </summary>
		private bool[] coresToUse;

		/// <summary>
		/// Holds the last sanitized selection that was applied, so a repeated refresh with the same
		/// cores does nothing.
		/// </summary>
		private bool[] uiThreadCurrentAffinity;

		/// <summary>
		/// True from the BeginThreadAffinity call until the matching EndThreadAffinity, so begin
		/// and end calls stay paired.
		/// </summary>
		private bool adjustingProcessorAffinity;

		public static UICoordinateMapper CoordinateMapper
		{
			get
			{
				// The mapper is created lazily, but OnStart replaces it with a fresh instance.
				return UIService._coordinateMapper ?? (UIService._coordinateMapper = new UICoordinateMapper());
			}
		}

		public static KeyboardListener KeyboardListener
		{
			get
			{
				return UIService._keyboardListener ?? (UIService._keyboardListener = new KeyboardListener());
			}
		}

		public static IPageNavigator Navigator { get; set; }

		public static IEnumerable<Page> Pages
		{
			get
			{
				// Pages are read from the registered "UIService" component so static callers need
				// no instance; only direct children of type Page are returned.
				return from p in ((UIService)Register.GetComponent("UIService")).ChildComponents
				where p is Page
				select p as Page;
			}
		}

		[Saved]
		public bool[] CoresToUse
		{
			get
			{
				return this.coresToUse;
			}
			set
			{
				this.coresToUse = value;
			}
		}

		public static void SetDefaultBounds()
		{
			UIService.CoordinateMapper.DefaultHmiBounds = UIService.computeDefaultBounds();
		}

		private static Rect computeDefaultBounds()
		{
			// With no pages, an empty rectangle at the origin is returned rather than one built
			// from infinities.
			if (!UIService.Pages.Any<Page>())
			{
				return new Rect(0.0, 0.0, 0.0, 0.0);
			}
			double minX = double.PositiveInfinity;
			double maxX = double.NegativeInfinity;
			double minY = double.PositiveInfinity;
			double maxY = double.NegativeInfinity;
			foreach (Page page in UIService.Pages)
			{
				if (page.X < minX)
				{
					minX = page.X;
				}
				if (page.Width + page.X > maxX)
				{
					maxX = page.Width + page.X;
				}
				if (page.Y + page.Height > maxY)
				{
					maxY = page.Height + page.Y;
				}
				if (page.Y < minY)
				{
					minY = page.Y;
				}
			}
			// For example, pages (0,0,1024,768) and (1024,0,800,600) give Rect(0,0,1824,768).
			return new Rect(minX, minY, maxX - minX, maxY - minY);
		}

		protected override string GetServiceName()
		{
			return "UIService";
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
			Page page = new Page(pageContext, bindingContext, styleContext, scriptContext)
			{
				Name = "Page0"
			};
			page.Width = 1024.0;
			page.Height = 768.0;
			page.BackgroundColor = Colors.WhiteSmoke;
			page.IsDefault = true;
			this.AddChild(page);
		}

		protected override void OnRegisterChild(IProjectComponent component)
		{
			base.OnRegisterChild(component);
			if (component is IElement)
			{
				(component as IElement).Prepare();
			}
		}

		protected override void OnStart()
		{
			base.OnStart();
			// Host creation waits until meta variables have started. Every page is added before
			// Init, and Navigator is set only after Init.
			metaVarManager.Started += delegate(object sender, EventArgs args)
			{
				if (!startupInfo.IsRuntimeMode())
				{
					return;
				}
				if (startupInfo.Exists(RemoteHostStartupKey))
				{
					RemotePageHost remotePageHost = new RemotePageHost(startupInfo, pageLayout, runtimeConsole);
					foreach (Page page in UIService.Pages)
					{
						remotePageHost.AddPage(page);
					}
					remotePageHost.Init();
					UIService.Navigator = remotePageHost;
					return;
				}
				RuntimePageHost runtimePageHost = new RuntimePageHost(startupInfo, pageLayout, runtimeConsole);
				foreach (Page page2 in UIService.Pages)
				{
					runtimePageHost.AddPage(page2);
				}
				runtimePageHost.Init();
				UIService.Navigator = runtimePageHost;
			};
			// A KeyPressScripts child is added only if the script service has none.
			if (!scriptService.ChildComponents.OfType<KeyPressScripts>().Any<KeyPressScripts>())
			{
				scriptService.AddChild(new KeyPressScripts());
			}
			UIService._coordinateMapper = new UICoordinateMapper();
			if (startupInfo.IsRuntimeMode() && !UIService.Pages.Any<Page>())
			{
				UIService.logger.Warn("Either no pages were defined in RuntimeSetup or the RuntimeSetup version is too old and the script needs to be regenerated.");
			}
			// The work is queued, so the affinity change runs after OnStart returns.
			this.RefreshThreads();
		}

		public void RefreshThreads()
		{
			// The work is queued on the current thread's dispatcher, so the thread that owns that
			// dispatcher is the one whose affinity changes.
			Dispatcher.CurrentDispatcher.BeginInvoke(new Action(this.DoAdjustThreadAffinity), new object[0]);
		}

		private void DoAdjustThreadAffinity()
		{
			bool[] array = ProcessorLockedThreadHelper.SanitizeCoresToUse(this.CoresToUse, CpuInfo.PhysicalCoreCount);
			if (ProcessorLockedThreadHelper.CompareArray(array, this.uiThreadCurrentAffinity))
			{
				return;
			}
			// The selection is recorded before it is applied, so if applying fails, the same
			// selection is not tried again.
			this.uiThreadCurrentAffinity = array;
			ProcessThread processThread = (ProcessThread)ProcessorLockedThreadHelper.GetCurrentThread();
			// When every core is selected, the thread is unpinned; if it was never pinned, there
			// is nothing to undo.
			if (array.All((bool useCore) => useCore))
			{
				if (!this.adjustingProcessorAffinity)
				{
					return;
				}
				try
				{
					// The process affinity mask allows again every processor the process may use.
					processThread.ProcessorAffinity = Process.GetCurrentProcess().ProcessorAffinity;
					processThread.ResetIdealProcessor();
					Thread.EndThreadAffinity();
					this.adjustingProcessorAffinity = false;
				}
				catch (Exception ex)
				{
					UIService.logger.ErrorException("Error setting UI thread affinity.", ex);
				}
				return;
			}
			// BeginThreadAffinity is called only when pinning starts, so later mask changes need
			// just one EndThreadAffinity.
			if (!this.adjustingProcessorAffinity)
			{
				Thread.BeginThreadAffinity();
			}
			this.adjustingProcessorAffinity = true;
			IntPtr processorAffinityMask = ProcessorLockedThreadHelper.ToProcessorAffinityMask(array, CpuInfo.IsHyperThreadingEnabled);
			try
			{
				processThread.ProcessorAffinity = processorAffinityMask;
				// The ideal processor is taken from within the same mask.
				processThread.IdealProcessor = ProcessorLockedThreadHelper.GetIdealProcessorIndex(processorAffinityMask);
			}
			catch (Exception ex2)
			{
				UIService.logger.ErrorException("Error setting UI thread ideal processor", ex2);
			}
		}

		string ICpuScheduler.Name
		{
			get
			{
				return schedulerName;
			}
		}
	}
}
