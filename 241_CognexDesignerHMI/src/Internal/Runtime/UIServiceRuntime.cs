/*
 * Runs the UI service that owns the HMI pages. A new project gets one default page, and once the
 * runtime starts in runtime mode every page is handed to a remote or local page host, which
 * becomes the static Navigator. Static helpers expose the page list, a lazily created coordinate
 * mapper and keyboard listener, and the rectangle enclosing all pages. Starting the service also
 * queues a dispatcher step that pins the current thread to the cores selected in CoresToUse, or
 * undoes that pinning, and it skips the work when the selection has not changed.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Controls.Internal.Remote;
using Cognex.Designer.HMI.Internal.KeyPress;
using Cognex.Designer.Scripting.Internal;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Cognex.Diagnostics.Logging;
using System.Diagnostics;
using Cognex.Designer.Core.Internal.Process;
using System.Threading;
using Cognex.Designer.Implementation.Threading;
using System;

namespace Cognex.Designer.HMI.Internal.Runtime
{
	[Layer(ApplicationLayer.VisionProApp)]
	[ComponentZone("Runtime")]
	[TypeName("UIService")]
	[AutoImport(ConflictResolution.ReplaceExisting)]
	public partial class UIService : ProjectComponentContainerService, ICpuScheduler
	{
		private static UICoordinateMapper coordinateMapper;

		private static Cognex.Designer.UI.Utils.KeyboardListener keyboardListener;

		public static UICoordinateMapper CoordinateMapper => coordinateMapper ?? (coordinateMapper = new UICoordinateMapper());

		public static Cognex.Designer.UI.Utils.KeyboardListener KeyboardListener => keyboardListener ?? (keyboardListener = new Cognex.Designer.UI.Utils.KeyboardListener());

		public static IPageNavigator Navigator { get; set; }

		/// <summary>
		/// Looks the service up by the same name GetServiceName returns, then keeps only the
		/// children that are Page instances.
		/// </summary>
		public static IEnumerable<Page> Pages => ((UIService)Register.GetComponent("UI Service")).ChildComponents.OfType<Page>();

		public static void SetDefaultBounds()
		{
			// With no pages this becomes an empty rectangle at the origin.
			CoordinateMapper.DefaultHmiBounds = GetBounds();
		}

		protected override string GetServiceName()
		{
			return "UI Service";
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
			Page page = new Page(pageOwner, pageServices, pageSettings)
			{
				Name = "Page1",
				Width = 1024.0,
				Height = 768.0,
				BackgroundColor = Colors.WhiteSmoke,
				IsDefault = true
			};
			AddChild(page);
		}

		protected override void OnRegisterChild(IProjectComponent component)
		{
			base.OnRegisterChild(component);
			IElement element = component as IElement;
			// The as-cast result is used only inside this check, so element is non-null there.
			if (component is IElement)
			{
				element.Prepare();
			}
		}

		protected override void OnStart()
		{
			base.OnStart();
			// The page host is built from this handler, so pages are attached only after the
			// runtime has started.
			projectRuntime.Started += OnRuntimeStarted;
			// A KeyPressScripts container is added only when none exists, so starting again does
			// not duplicate it.
			if (!scriptService.ChildComponents.OfType<KeyPressScripts>().Any())
			{
				scriptService.AddChild(new KeyPressScripts());
			}
			// A fresh mapper replaces the previous one, so any DefaultHmiBounds set earlier is
			// lost until SetDefaultBounds runs again.
			coordinateMapper = new UICoordinateMapper();
			if (startupInfo.IsRuntimeMode())
			{
				if (!Pages.Any())
				{
					log.Warn("The UIService has no pages");
				}
			}
			RefreshThreads();
		}

		private static Rect GetBounds()
		{
			double num = double.PositiveInfinity;
			double num2 = double.NegativeInfinity;
			double num3 = double.PositiveInfinity;
			double num4 = double.NegativeInfinity;
			// Without this early return the infinite seeds would give a negative width, which a
			// WPF Rect rejects.
			if (!Pages.Any())
			{
				return new Rect(0.0, 0.0, 0.0, 0.0);
			}
			foreach (Page page2 in Pages)
			{
				num = Math.Min(num, page2.X);
				num3 = Math.Min(num3, page2.Y);
				if (page2.X + page2.Width > num2)
				{
					num2 = page2.X + page2.Width;
				}
				if (page2.Y + page2.Height > num4)
				{
					num4 = page2.Y + page2.Height;
				}
			}
			// Example: page A at (0,0) sized 1024x768 and page B at (1024,0) sized 800x600 give
			// Rect(0, 0, 1824, 768).
			return new Rect(num, num3, num2 - num, num4 - num3);
		}

		private void OnRuntimeStarted(object sender, EventArgs e)
		{
			if (!startupInfo.IsRuntimeMode())
			{
				return;
			}
			// Only the presence of the RunMode key is checked, and it selects the remote host over
			// the local one.
			if (startupInfo.Exists("RunMode"))
			{
				RemotePageHost remotePageHost = new RemotePageHost(startupInfo, pageHostServices, pageHostSettings);
				foreach (Page page in Pages)
				{
					remotePageHost.AddPage(page);
				}
				remotePageHost.Init();
				Navigator = remotePageHost;
			}
			else
			{
				RuntimePageHost runtimePageHost = new RuntimePageHost(startupInfo, pageHostServices, pageHostSettings);
				foreach (Page page2 in Pages)
				{
					runtimePageHost.AddPage(page2);
				}
				runtimePageHost.Init();
				Navigator = runtimePageHost;
			}
		}

		[Saved]
		public bool[] CoresToUse { get; set; }

		string ICpuScheduler.Name { get; } = "Cognex.Designer.HMI.UIService";

		private static readonly ILogger log = LogManager.GetLogger(typeof(UIService));

		/// <summary>
		/// Holds the last sanitized core selection that was applied and is null until the first
		/// apply.
		/// </summary>
		private bool[] ThreadState;

		private bool threadInfoCollected;

		public void RefreshThreads()
		{
			// The queued call runs later on the calling thread's dispatcher, so the affinity
			// settings apply to that thread.
			Dispatcher.CurrentDispatcher.BeginInvoke(new Action(ApplyCoresToUse));
		}

		private void ApplyCoresToUse()
		{
			bool[] array = ProcessorLockedThreadHelper.SanitizeCoresToUse(this.CoresToUse, CpuInfo.PhysicalCoreCount);
			// An unchanged selection returns early, so repeated refreshes do no work.
			if (ProcessorLockedThreadHelper.CompareArray(array, ThreadState))
			{
				return;
			}
			ThreadState = array;
			ProcessThread currentThread = (ProcessThread)ProcessorLockedThreadHelper.GetCurrentThread();
			// A selection with every core enabled means no restriction, which leads to the restore
			// branch below.
			if (!array.All(core => core))
			{
				if (!threadInfoCollected)
				{
					// threadInfoCollected makes sure BeginThreadAffinity is called only once for
					// each pinned period, pairing it with the single EndThreadAffinity in the
					// restore branch.
					Thread.BeginThreadAffinity();
				}
				threadInfoCollected = true;
				int num = ProcessorLockedThreadHelper.ToProcessorAffinityMask(array, CpuInfo.IsHyperThreadingEnabled);
				try
				{
					currentThread.ProcessorAffinity = (IntPtr)num;
					currentThread.IdealProcessor = ProcessorLockedThreadHelper.GetIdealProcessorIndex(num);
				}
				catch (Exception exception)
				{
					// ThreadState has already been updated, so the same selection is not tried
					// again until it changes.
					log.ErrorException("Failed to set the Ideal Processor on the main and runtime threads", exception);
				}
				return;
			}
			// If the thread was never pinned, there is nothing to restore.
			if (!threadInfoCollected)
			{
				return;
			}
			try
			{
				// The process affinity mask allows again every processor the process may use.
				currentThread.ProcessorAffinity = Process.GetCurrentProcess().ProcessorAffinity;
				currentThread.ResetIdealProcessor();
				Thread.EndThreadAffinity();
				threadInfoCollected = false;
			}
			catch (Exception ex2)
			{
				log.ErrorException("Failed to restore the ProcessorAffinity and Ideal Processor on the main and runtime threads", ex2);
			}
		}
	}
}
