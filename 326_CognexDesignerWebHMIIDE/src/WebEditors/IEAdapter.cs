/*
 * Hosts a WPF WebBrowser as a web editor behind the IWebEditorAdapter interface, nesting it in a
 * WebBrowserHost inside a WindowsFormsHost that serves as the visible Control. The constructor
 * first checks the registry browser-emulation value and shows an error dialog when it is not set.
 * Scripts run through eval inside an immediately invoked function, so callers can use return. Key
 * events pass to PreviewKeyDown/PreviewKeyUp subscribers first and, unless marked handled, are
 * re-raised on the hosting element. After each page load the adapter enables the extended
 * scripting property, reinstalls the script-error suppressor and flags the host as loaded.
 */
using Cognex.Designer.WebHMI.Controls;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.Diagnostics;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
	public class IEAdapter : IWebEditorAdapter, IDisposable
	{
		#region Private Fields

		/// <summary>
		/// Assigned once in the static constructor and shared by every instance.
		/// </summary>
		private static readonly Cognex.Diagnostics.Logging.ILogger Logger;

		#endregion Private Fields

		/// <summary>
		/// If the emulation value is missing and the dialog does not return true, the constructor
		/// returns before any browser or host is created, leaving those fields null.
		/// </summary>
		public IEAdapter()
		{
			if (!IsBrowserEmulationSet)
			{
				var errorWindow = new ErrorListWindow();
				errorWindow.ButtonsToUse = Cognex.Designer.UI.Utils.Controls.Internal.ErrorDialogButtons.OK;
				errorWindow.ErrorMessage = WebHMI.IDE.Properties.Resources.BrowserEmulationNotSet;
				errorWindow.Title = WebHMI.IDE.Properties.Resources.WebHMIEditor;

				string keyPath = "Registry::HKEY_LOCAL_MACHINE\\" + GetBrowserEmulationKeyPath();
				string processName = Process.GetCurrentProcess().MainModule.ModuleName;

				// The message shows both the key with the value name and the expected value, built
				// from the same subkey that IsBrowserEmulationSet reads.
				errorWindow.Collection = new ErrorItem[] { new ErrorItem { GroupName = "Name", Message = $"{keyPath} - Name: {processName} - Default Value: 11000{Environment.NewLine}{Environment.NewLine}{keyPath}\\{processName} = 11000" } };

				var result = WindowManager.ShowCenteredDialog(errorWindow);
				if (result != true)
				{
					errorWindow.Close();
					return;
				}
			}

			browser = new WebBrowser();
			browser.PreviewKeyDown += Browser_PreviewKeyDown;
			browser.PreviewKeyUp += Browser_PreviewKeyUp;
			browser.LoadCompleted += Browser_LoadCompleted;

			host = new WebBrowserHost();
			host.Child = browser;

			// The outer WindowsFormsHost is the element returned by Control, so it is the one
			// placed in the WPF tree.
			winFormHost = new System.Windows.Forms.Integration.WindowsFormsHost();
			winFormHost.Child = host;

			winFormHost.PreviewKeyUp += this.WinFormHost_PreviewKeyUp;
			winFormHost.KeyUp += this.WinFormHost_KeyUp;
			winFormHost.Loaded += StaticInitialized;
		}

		#region Event Ignoring
		/// <summary>
		/// Key events raised on the outer host are passed on to the inner browser.
		/// </summary>
		private void WinFormHost_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
		{
			this.browser.RaiseEvent(e);
		}

		private void WinFormHost_KeyUp(object sender, KeyEventArgs e)
		{
			this.browser.RaiseEvent(e);
		}
		#endregion

		/// <summary>
		/// Clearing the static cache forces ScriptErrorsHidden to rerun its script against the
		/// newly loaded page.
		/// </summary>
		private void TryHideScriptingError()
		{
			scriptErrorsHidden = null;
			if (!ScriptErrorsHidden)
			{
				Logger.Error("Cannot hide script error because the document is null.");
			}
		}

		/// <summary>
		/// Gets the document's COM service provider, queries a service object and sets its
		/// EnableNET40Extended property to true through late-bound IDispatch. It returns quietly if
		/// the document is not a service provider or the query yields null, and throws only if the
		/// browser is null.
		/// </summary>
		private void BrowserExtendedNETFramework()
		{
			object iBrowserObject;
			if (browser == null)
			{
				throw new ArgumentNullException("browser");
			}

			IServiceProvider serviceProvider = browser.Document as IServiceProvider;
			if (null == serviceProvider)
			{
				return;
			}
			var aSIDispatchEx = new Guid("e3b5bbe1-4074-11d2-8827-00c04fa39fb6");
			Guid oIDispatchEx = new Guid("00020400-0000-0000-C000-000000000046");

			iBrowserObject = serviceProvider.QueryService(
			  ref aSIDispatchEx,
			  ref oIDispatchEx);

			if (iBrowserObject == null)
			{
				return;
			}

			iBrowserObject.GetType().InvokeMember(
			  "EnableNET40Extended",
			  System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.PutDispProperty,
			  null,
			  iBrowserObject,
			  new object[] { true });
		}


		/// <summary>
		/// A COM interop declaration derived directly from IUnknown, so only QueryService is
		/// exposed; the returned object is marshaled as an IUnknown.
		/// </summary>
		[ComImport, Guid("6d5140c1-7436-11ce-8034-00aa006009fa"),
		  InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IServiceProvider
		{
			[return: MarshalAs(UnmanagedType.IUnknown)]
			object QueryService(ref Guid guidService, ref Guid riid);
		}

		/// <summary>
		/// Fires when NativeView is initialized and avalilable for scripting.
		/// </summary>
		public event EventHandler<JSMethodArgs> NativeViewInitialized;

		/// <summary>
		/// Fires when console messages are sent to native view.
		/// </summary>
		public event EventHandler<JSMethodArgs> ConsoleMessage;

		public event EventHandler<JSMethodArgs> PreviewKeyDown;

		public event EventHandler<JSMethodArgs> PreviewKeyUp;

		/// <summary>
		/// Gets or sets the url source
		/// </summary>
		public Uri Source
		{
			get
			{
				return _source;
			}

			set
			{
				// NativeViewInitialized is raised before the new URI is stored and navigated to.
				OnNativeViewInitialized(this, EventArgs.Empty);

				_source = value;

				// Enables navigation using navigate method as a way for some javaScript related issue fixing
				browser?.Navigate(value);
			}
		}

		/// <summary>
		/// The dynamic cast makes IConvertTo bind to the overload for the runtime type of value. On
		/// any failure the default is returned, for example 0 for int and null for string.
		/// </summary>
		public object ConvertToType(object value, Type targetType)
		{
			try
			{
				return Cognex.Designer.Core.ObjectModel.ConvertEx.IConvertTo((dynamic)value, targetType);
			}
			catch(Exception)
			{
				Logger.Info("Could not convert JSONTokenizerTokenType '" + targetType + "'");

				if (targetType.IsValueType)
					return Activator.CreateInstance(targetType);
				else
					return null;
			}
		}

		public FrameworkElement Control { get => this.winFormHost; }

		public void Execute(string code)
		{
			ExecuteScript(code);
		}

		/// <summary>
		/// Unlike Execute, the result of the evaluated function is returned; it is null when there
		/// is no document or the script throws.
		/// </summary>
		public object ExecuteWithResult(string code)
		{
			return ExecuteScript(code);
		}

		/// <summary>
		/// The object becomes what page script reaches as window.external.
		/// </summary>
		public void ExposeObjectToJS(object interfaceToJS)
		{
			browser.ObjectForScripting = interfaceToJS;
		}

		public void Focus()
		{
			browser.Focus();
		}

		/// <summary>
		/// Does nothing when the browser was never created or is already disposed.
		/// </summary>
		public void Dispose()
		{
			// Handlers are detached and scripting cleared before the browser is disposed, then the
			// inner host and outer host are disposed in turn.
			if (browser == null)
				return;
			browser.PreviewKeyDown -= Browser_PreviewKeyDown;
			browser.LoadCompleted -= Browser_LoadCompleted;
			browser.ObjectForScripting = null;
			browser.InputBindings.Clear();
			browser.Dispose();
			browser = null;

			host.Dispose();
			host = null;

			winFormHost.Loaded -= StaticInitialized;
			winFormHost.Dispose();
			winFormHost = null;
		}

		#region Private Methods

		private object ExecuteScript(string code)
		{
			object result = null;

			// Don't execute when the document is empty. Happens when scripting is disabled.
			if (browser.Document == null)
			{
				return null;
			}

			try
			{
				// Wrapping allows return statements, for example "return 1+1;" becomes
				// "(function() { return 1+1; }())" and yields 2.
				result = browser.InvokeScript("eval", new object[] { "(function() { " + code + " }())" });
			}
			catch (Exception ex)
			{
				Logger.ErrorException("InvokeScript:", ex);
				result = null;
			}

			return result;
		}

		/// <summary>
		/// A subscriber can set Handled on the JSMethodArgs to stop the key; otherwise it is
		/// re-raised as a KeyDown on the outer host.
		/// </summary>
		private void Browser_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (PreviewKeyDown != null)
			{
				var args =
					new JSMethodArgs
					{
						Key = e.Key
					};
				PreviewKeyDown(sender, args);
				e.Handled = args.Handled;
			}

			if (!e.Handled)
			{
				Browser_PreviewKeyDown_ApplyKeyEvent(e, Keyboard.KeyDownEvent);
			}
		}

		/// <summary>
		/// Builds a synthetic KeyDown with timestamp 0 whose source is the outer host and raises it
		/// directly on the browser.
		/// </summary>
		public void RaiseKeyDownEventToBrowser(Key e)
		{
			var s = System.Windows.Input.Keyboard.PrimaryDevice;
			var a = new KeyEventArgs(s, s.ActiveSource, 0, e)
			{
				RoutedEvent = Keyboard.KeyDownEvent,
				Source = winFormHost,
			};
			this.browser.RaiseEvent(a);
		}

		private void Browser_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (PreviewKeyUp != null)
			{
				var args =
				new JSMethodArgs
				{
					Key = e.Key
				};
				PreviewKeyUp(sender, args);
				e.Handled = args.Handled;
			}

			if (!e.Handled)
			{
				Browser_PreviewKeyDown_ApplyKeyEvent(e, Keyboard.KeyUpEvent);
			}
		}

		/// <summary>
		/// The extended property is set and errors suppressed before IsBrowserLoaded is set, so the
		/// host is marked loaded only after that setup.
		/// </summary>
		private void Browser_LoadCompleted(object sender, NavigationEventArgs e)
		{
			BrowserExtendedNETFramework();

			TryHideScriptingError();

			// Mark NativeView control as loaded
			host.IsBrowserLoaded = true;
		}

		private void OnNativeViewInitialized(object sender, EventArgs e)
		{
			if (NativeViewInitialized != null)
			{
				NativeViewInitialized(sender, new JSMethodArgs());
			}
		}

		/// <summary>
		/// The flag is static, so EnableVisualStyles runs only on the first Loaded event of any
		/// instance in the process.
		/// </summary>
		static private bool blnStaticInitialized = false;
		private void StaticInitialized(object sender, System.Windows.RoutedEventArgs e)
		{
			if (!blnStaticInitialized)
			{
				System.Windows.Forms.Application.EnableVisualStyles();
				blnStaticInitialized = true;
			}

		}

		/// <summary>
		/// Creates fresh args for the given routed event and queues the raise with BeginInvoke, so
		/// it runs after the current key handler finishes; the null checks cover an adapter
		/// disposed before the queued call runs.
		/// </summary>
		private void Browser_PreviewKeyDown_ApplyKeyEvent(KeyEventArgs e, RoutedEvent keyDown)
		{
			KeyboardDevice device = System.Windows.Input.Keyboard.PrimaryDevice;
			var args = new System.Windows.Input.KeyEventArgs(device, device.ActiveSource, 0, e.Key)
			{
				RoutedEvent = keyDown
			};
			args.Source = this.winFormHost;

			this.winFormHost?.Dispatcher.BeginInvoke(new Action(() =>
			{
				this.winFormHost?.RaiseEvent(args);
			}));
		}
		#endregion

		#region Private Fields

		private WebBrowserHost host;
		private System.Windows.Forms.Integration.WindowsFormsHost winFormHost;
		private WebBrowser browser;

		// backing value for Source property.
		private Uri _source;

		#endregion Private Fields

		#region CheckBrowserVersion

		/// <summary>
		/// Both caches are static, so the registry check runs once per process and the
		/// error-suppression result is shared by all instances until reset.
		/// </summary>
		private static bool? BrowserEmulationSet = null;
		private static bool? scriptErrorsHidden = null;

		private bool ScriptErrorsHidden
		{
			get
			{
				if (scriptErrorsHidden.HasValue)
					return scriptErrorsHidden.Value;

				// The user agent is only logged for diagnostics.
				string browserInfo = (string)(dynamic)ExecuteWithResult("return navigator.userAgent;");
				Logger.Debug("Browser: " + browserInfo);

				// Installs a window.onerror handler that returns true, which suppresses script
				// error reporting. The flag is reset on each page load, so this script runs for
				// every loaded page.
				scriptErrorsHidden = ExecuteWithResult("window.onerror = function () { return true; }; return true;") is bool hidden && hidden;
				// The value is false when the script returned anything other than true, including
				// null when there is no document.
				return scriptErrorsHidden.Value;
			}
		}

		/// <summary>
		/// Whether the browser emulation registry value is set to version 11.
		/// </summary>
		private bool IsBrowserEmulationSet
		{
			get
			{
				// Don't need to run if already ran
				if (BrowserEmulationSet.HasValue)
					return BrowserEmulationSet.Value;

				string processName = System.IO.Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
				string keypath = "HKEY_LOCAL_MACHINE\\" + GetBrowserEmulationKeyPath();
				// GetValue returns null when the key does not exist and 0 when the value name is
				// absent; both count as not set.
				int keyValue = (int)(Microsoft.Win32.Registry.GetValue(keypath, processName, 0) ?? 0);

				// The format arguments are reordered, so the log reads process name, then key
				// path, then value.
				Logger.Debug("Browser Emulation Base: {1}/{0}/{2}", keypath, processName, keyValue);

				// Only the low 16 bits are compared, for example 76536 (65536 + 11000) masks to
				// 11000 and counts as set.
				BrowserEmulationSet = (keyValue & 0xFFFF) == 11000 || (keyValue & 0xFFFF) == 11999;

				return BrowserEmulationSet.Value;
			}
		}

		/// <summary>
		/// 32bit or 64bit
		/// </summary>
		private string GetBrowserEmulationKeyPath()
		{
			string wowNode = string.Empty;
			// A 32-bit process on a 64-bit system reads the WOW6432Node copy of the key.
			if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
			{
				wowNode = "WOW6432Node\\";
			}

			return "SOFTWARE\\" + wowNode + "Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION";
		}

		/// <summary>
		/// Runs before the first instance, so Logger is available to the constructor and its
		/// checks.
		/// </summary>
		static IEAdapter()
		{
			Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(IEAdapter));
			blnStaticInitialized = false;
		}

		#endregion CheckBrowserVersion
	}
}
