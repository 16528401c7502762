/*
 * Acts as the shell's shared IHostApplication, taking over shutdown and restart requests from
 * ApplicationControl and deciding what runs once the application has shut down. OnRestart either
 * turns the request into a plain shutdown, when the restart and VISION_TOOLS_DESIGN startup
 * entries are present, or records a pending restart with its timeout and closes the main window.
 * OnShutdown just closes the main window. OnShutdownComplete may launch
 * Cognex.Designer.VisionPro.Host.exe with arguments built from startup entries, then relaunches
 * this process if a restart is pending, and finally shuts down the WPF application. The
 * restartPending and startupTimeout fields carry state from OnRestart to that point.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.VisionPro.Common;
using System.Linq;

using System.Composition;
using System.Diagnostics;
using System.Windows;
using Cognex.Diagnostics.Logging;

namespace HostShell
{
	[Export(typeof(IHostApplication))]
	[Shared]
	internal class ShellHostApplication : HostApplicationBase
	{
		/// <summary>
		/// Created once in the static constructor and used to log failures in OnShutdownComplete.
		/// </summary>
		private static readonly ILogger Logger;

		private readonly IStartupInfo startupInfo;

		/// <summary>
		/// Set only by OnRestart and read in OnShutdownComplete's finally block to decide whether
		/// RestartProcess runs.
		/// </summary>
		private bool restartPending;

		/// <summary>
		/// Timeout passed to OnRestart, which RestartProcess uses when the command line has no
		/// usable matching argument.
		/// </summary>
		private int startupTimeout;

		internal static ShellHostApplication Instance;

		/// <summary>
		/// Hands OnShutdown and OnRestart to ApplicationControl, so its shutdown and restart
		/// requests run this class's handlers.
		/// </summary>
		[ImportingConstructor]
		public ShellHostApplication(IApplicationServiceController controller, IStartupInfo startupInfo) : base(controller)
		{
			ShellHostApplication.EnsureInitialized();
			this.startupInfo = startupInfo;
			ApplicationControl.OverrideShutdown(this.OnShutdown);
			ApplicationControl.OverrideRestart(this.OnRestart);
		}

		protected override void OnShutdownComplete()
		{
			// Each early return below still runs the finally block, so a pending restart and the
			// application shutdown happen even when no host is launched.
			try
			{
				if (!this.startupInfo.Exists("OPTION_RESTART"))
				{
					return;
				}
				if (!this.startupInfo.Exists("VISION_TOOLS_DESIGN"))
				{
					return;
				}
				string text = (string)ShellHostApplication.GetStartupValue(this.startupInfo, "VISION_TOOLS_DESIGN");
				if (text == null)
				{
					return;
				}
				// The arguments are the VISION_TOOLS_DESIGN value wrapped in two looked-up
				// strings. A non-empty OPTIONS entry adds a further looked-up prefix, the options
				// and the same closing string.
				string text2 = string.Concat((string)ShellHostApplication.LookupString(768), text, (string)ShellHostApplication.LookupString(792));
				string text3 = this.startupInfo.Get("OPTIONS");
				if (!string.IsNullOrEmpty(text3))
				{
					text2 = (string)ShellHostApplication.ConcatStrings(text2, ShellHostApplication.LookupString(832), text3, ShellHostApplication.LookupString(792));
				}
				// The host executable is resolved against the app domain's base directory, and
				// with UseShellExecute false it is started directly rather than through the shell.
				ProcessStartInfo startInfo = new ProcessStartInfo((string)ShellHostApplication.CombinePath(ShellHostApplication.GetBaseDirectory(System.AppDomain.CurrentDomain), "Cognex.Designer.VisionPro.Host.exe"), text2)
				{
					UseShellExecute = false
				};
				Process process = new Process
				{
					StartInfo = startInfo
				};
				process.Start();
			}
			catch (System.Exception e)
			{
				// A failure to build or start the host is logged and swallowed, so the finally
				// block still relaunches and shuts down.
				ShellHostApplication.Logger.ErrorException("[OnRestart]", e);
			}
			finally
			{
				if (this.restartPending)
				{
					this.RestartProcess();
				}
				Application.Current.Shutdown();
			}
		}

		/// <summary>
		/// Relaunches the current executable with its own command line, minus the executable path,
		/// and puts a startup timeout argument last. If the main module or its file name is
		/// unavailable, nothing is started.
		/// </summary>
		private void RestartProcess()
		{
			ProcessModule mainModule = Process.GetCurrentProcess().MainModule;
			string fileName = (mainModule != null) ? mainModule.FileName : null;
			if (fileName == null)
			{
				return;
			}
			ProcessStartInfo processStartInfo = new ProcessStartInfo(fileName);
			System.Collections.Generic.List<string> list = System.Linq.Enumerable.ToList<string>(System.Linq.Enumerable.Skip(System.Environment.GetCommandLineArgs(), 1));
			// The filter delegate is created on first use and kept in
			// CallbackCache.ContainsFilter. The first argument it matches, if any, is taken.
			string text3 = list.FirstOrDefault(ShellHostApplication.CallbackCache.ContainsFilter ?? (ShellHostApplication.CallbackCache.ContainsFilter = new System.Func<string, bool>(ShellHostApplication.CallbackCache.Instance.ContainsText)));
			string defaultTimeoutArgument = string.Format("/STARTUP_TIMEOUT={0}", this.startupTimeout);
			bool flag = text3 != null;
			if (flag)
			{
				// The matched argument is removed and a rebuilt one is added at the end. A numeric
				// value after '=' is raised to at least 10000, so 5000 becomes 10000 and 30000
				// stays 30000. A non-numeric value falls back to the stored timeout.
				list.Remove(text3);
				int num;
				bool flag2 = int.TryParse(text3.Split(new char[]
				{
					'='
				})[1], out num);
				if (flag2)
				{
					text3 = string.Format("/STARTUP_TIMEOUT={0}", System.Math.Max(10000, num));
				}
				else
				{
					text3 = defaultTimeoutArgument;
				}
			}
			else
			{
				// With no matching argument, the stored timeout is used as is: a timeout of 20000
				// gives /STARTUP_TIMEOUT=20000.
				text3 = defaultTimeoutArgument;
			}
			list.Add(text3);
			// Arguments are joined with single spaces, and an argument containing spaces is
			// quoted so it stays whole on relaunch.
			processStartInfo.Arguments = string.Join(" ", list.Select(a => a.Contains(" ") ? "\"" + a + "\"" : a).ToArray());
			Process.Start(processStartInfo);
		}

		private void OnRestart(int timeout)
		{
			// When both entries exist and VISION_TOOLS_DESIGN has a value, the request becomes a
			// plain shutdown and restartPending is left as it is. Under these same conditions
			// OnShutdownComplete starts the host executable.
			if (this.startupInfo.Exists("OPTION_RESTART") && this.startupInfo.Exists("VISION_TOOLS_DESIGN"))
			{
				if (this.startupInfo.Get("VISION_TOOLS_DESIGN") != null)
				{
					ShellHostApplication.ShutdownApplication();
					return;
				}
			}
			// Both fields are stored before the main window closes, so OnShutdownComplete can
			// relaunch with this timeout.
			this.restartPending = true;
			this.startupTimeout = timeout;
			ShellHostApplication.CloseWindow(Application.Current.MainWindow);
		}

		private void OnShutdown()
		{
			Application.Current.MainWindow.Close();
		}
		
		static ShellHostApplication()
		{
			global::App.Startup.Bootstrapper.Initialize();
			// The bootstrap runs before the logger is fetched, ahead of any use of the type.
			ShellHostApplication.Logger = (ILogger)ShellHostApplication.GetLogger(typeof(ShellHostApplication));
		}
		internal static void EnsureInitialized()
		{
			global::App.Startup.Bootstrapper.Initialize();
		}
		internal static bool IsInstanceNull()
		{
			return ShellHostApplication.Instance == null;
		}
		internal static ShellHostApplication GetInstance()
		{
			return ShellHostApplication.Instance;
		}
		/// <summary>
		/// The helpers from here down cast their object arguments and forward to the named
		/// framework or library call. An argument of the wrong type throws InvalidCastException.
		/// </summary>
		internal static object LookupString(int id)
		{
			return StringResources.StringLookup.WF4CA2LRxw(id);
		}
		internal static object GetStartupValue(object startupInfo, object key)
		{
			return ((IStartupInfo)startupInfo).Get((string)key);
		}
		internal static object ConcatStrings(object first, object second, object third, object fourth)
		{
			return string.Concat((string)first, (string)second, (string)third, (string)fourth);
		}
		internal static object GetBaseDirectory(object domain)
		{
			return ((System.AppDomain)domain).BaseDirectory;
		}
		internal static object CombinePath(object first, object second)
		{
			return System.IO.Path.Combine((string)first, (string)second);
		}
		internal static object GetCurrentApplication()
		{
			return System.Windows.Application.Current;
		}
		internal static object FormatString(object format, object value)
		{
			return string.Format((string)format, value);
		}
		internal static object SplitString(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}
		internal static void SetArguments(object startInfo, object arguments)
		{
			((System.Diagnostics.ProcessStartInfo)startInfo).Arguments = (string)arguments;
		}
		internal static void ShutdownApplication()
		{
			Cognex.Designer.VisionPro.Common.ApplicationControl.Shutdown();
		}
		internal static void CloseWindow(object window)
		{
			((System.Windows.Window)window).Close();
		}
		internal static object GetLogger(System.Type type)
		{
			return Cognex.Diagnostics.Logging.LogManager.GetLogger(type);
		}
		/// <summary>
		/// Holds the argument filter used by RestartProcess. ContainsText tests whether an argument
		/// contains a looked-up string, and the singleton Instance it runs on is created in the
		/// static constructor.
		/// </summary>
		[System.Serializable]
		private sealed class CallbackCache
		{
			public static readonly ShellHostApplication.CallbackCache Instance;
			public static System.Func<string, bool> ContainsFilter;
			private static ShellHostApplication.CallbackCache cachedInstance;

			static CallbackCache()
			{
				global::App.Startup.Bootstrapper.Initialize();
				ShellHostApplication.CallbackCache.Instance = new ShellHostApplication.CallbackCache();
			}

			public CallbackCache()
			{
				ShellHostApplication.CallbackCache.InitializeCallbacks();
			}

			internal bool ContainsText(string text)
			{
				return text.Contains(StringResources.StringLookup.WF4CA2LRxw(2800));
			}
			internal static bool IsInstanceNull()
			{
				return ShellHostApplication.CallbackCache.cachedInstance == null;
			}
			internal static ShellHostApplication.CallbackCache GetInstance()
			{
				return ShellHostApplication.CallbackCache.cachedInstance;
			}
			internal static void InitializeCallbacks()
			{
				global::App.Startup.Bootstrapper.Initialize();
			}
		}
	}
}
