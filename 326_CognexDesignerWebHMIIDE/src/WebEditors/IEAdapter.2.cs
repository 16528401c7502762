/*
 * Wraps a WPF WebBrowser as an IWebEditorAdapter: the browser sits in an ElementHost inside a
 * WindowsFormsHost, and that outer host is what Control returns. On construction it reads, once
 * per process, the browser-emulation registry value for the running executable, and shows an error
 * dialog if the value is not one of the two accepted settings. Script calls go through
 * ExecuteScript, which evaluates the code as a parenthesized expression. Key presses are first
 * offered to the PreviewKeyDown and PreviewKeyUp subscribers and, if they leave them unhandled,
 * are raised again as WPF key events on the outer host. After each page load the document is set
 * offline and a page flag for namespace initialization is checked again.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Navigation;

using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Microsoft.Win32;

using WinForms = System.Windows.Forms;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
	/// <summary>
	/// The static fields (emulation cache, namespace cache, visual-styles flag) are shared by every
	/// instance, so one instance's page load or first Loaded event affects all others.
	/// </summary>
	public class IEAdapter : IWebEditorAdapter, IDisposable
	{
		#region Constructors

		static IEAdapter()
		{
			Log = LogManager.GetLogger(typeof(IEAdapter));
			EmulationFlagApplied = false;
		}

		public IEAdapter()
		{
			// IsEmulationEnabled caches its registry result, so only the first instance reads the
			// registry; later instances reuse the answer.
			if (!IsEmulationEnabled)
			{
				ErrorListWindow errorlistWindow = new ErrorListWindow();
				errorlistWindow.ErrorMessage = Properties.Resources.BrowserEmulationNotSet;
				errorlistWindow.Title = Properties.Resources.WebHMIEditor;
				errorlistWindow.ButtonsToUse = Cognex.Designer.UI.Utils.ErrorDialogButtons.Ok;

				string registryKeyName = "Browser emulation key";
				string moduleName = Process.GetCurrentProcess().MainModule.ModuleName;
				ErrorItem errorItem = new ErrorItem();
				errorItem.GroupName = "Browser emulation";
				// Builds a two-paragraph message naming the current process module, with a blank
				// line between the two sentences.
				errorItem.Message = string.Concat(new string[]
				{
					registryKeyName, ": value for ", moduleName, " is missing.",
					Environment.NewLine, Environment.NewLine,
					registryKeyName, ": add a DWORD value for ", moduleName, "."
				});
				errorlistWindow.Collection = new ErrorItem[] { errorItem };

				var exceptionDialogButton = WindowManager.ShowCenteredDialog(errorlistWindow);

				// A dialog result other than true (including null) closes the window and leaves
				// the constructor before any control is created, so webBrowser, elementHost and
				// formsHost stay null; Source then skips navigation and Dispose returns at once.
				if (exceptionDialogButton != true)
				{
					errorlistWindow.Close();
					return;
				}
			}

			webBrowser = new WebBrowser();

			formsHost = new WindowsFormsHost();

			// Loaded can fire each time the host enters the visual tree, and
			// ApplyWinformsEmulation uses a static flag so its work runs once per process.
			formsHost.Loaded += ApplyWinformsEmulation;
			elementHost = new ElementHost();
			elementHost.Child = webBrowser;

            formsHost.Child = elementHost; 
			
			formsHost.KeyUp += OnFormsHost_KeyUp;
			formsHost.PreviewKeyUp += OnFormsHost_PreviewKeyUp;			

			webBrowser.PreviewKeyDown += OnWebBrowser_PreviewKeyDown;
			webBrowser.PreviewKeyUp += OnWebBrowser_PreviewKeyUp;			

			webBrowser.LoadCompleted += OnWebBrowserLoadCompleted;
		}
		#endregion

		#region Event Handlers

		private void OnFormsHost_PreviewKeyUp(Object s, System.Windows.Input.KeyEventArgs e)
		{
			// Passes the same routed event arguments on to the inner WPF browser, which receives
			// the key events that RaiseBrowserKeyEvent raises on formsHost.
			webBrowser.RaiseEvent(e); 
		}
		private void OnFormsHost_KeyUp(Object s, System.Windows.Input.KeyEventArgs e)
		{
			webBrowser.RaiseEvent(e); 
		}

		private void VerifyNamespacesInitialized()
		{
			if (!IsCiComplete)
			{
				Log.Error("The page namespaces were not initialized.");
			}
		}

		/// <summary>
		/// Queries the loaded document's COM service provider for the browser object named by the
		/// two GUIDs and sets its Offline property to true through a late-bound property put. It
		/// returns quietly when the document does not expose the provider or the query yields
		/// nothing.
		/// </summary>
		private void SetupNavigation()
		{
			if (webBrowser == null)
			{
				throw new ArgumentNullException("inWebBrowser2");
			}

			var inWebBrowser2 = webBrowser.Document as IServiceProvider;
			if (inWebBrowser2 == null)
			{
				return;
			}

			Guid guidIWebBrowserApp = new Guid("0002DF05-0000-0000-C000-000000000046");
			Guid guidIWebBrowser2 = new Guid("D30C1661-CDAF-11D0-8A3E-00C04FC9E26E");

			var registry = inWebBrowser2.QueryService(ref guidIWebBrowserApp, ref guidIWebBrowser2);
			if (registry == null)
			{
				return;
			}
			registry.GetType().InvokeMember(
					"Offline",
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.PutDispProperty,
					null,
					registry,
					new object[] { true }
				);
		}

		private void OnNativeViewInitialized(object sender, EventArgs e)
		{
			if (NativeViewInitialized != null)
			{
				NativeViewInitialized(sender, new JSMethodArgs());
			}
		}

		private void OnWebBrowserLoadCompleted(object sender, NavigationEventArgs e)
		{
			SetupNavigation();
			// Clearing the static cache before VerifyNamespacesInitialized forces IsCiComplete to
			// run its scripts against the page that has just loaded, not reuse the previous page's
			// answer.
			isCiComplete = null;
			VerifyNamespacesInitialized();
		}

		private void OnWebBrowser_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
		{
			JSMethodArgs eventArgs = default;

			if (PreviewKeyUp != null)
			{
				eventArgs = new JSMethodArgs
				{
					Key = e.Key
				};

				PreviewKeyUp(sender, eventArgs);
				// A subscriber that sets Handled on the JSMethodArgs stops the key from being
				// re-raised below. When there are no subscribers, e.Handled keeps whatever value
				// it already had.
				e.Handled = eventArgs.Handled;
			}

			if (e.Handled)
			{
				return;
			}

			RaiseBrowserKeyEvent(e, Keyboard.KeyUpEvent);
		}

		private void OnWebBrowser_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			JSMethodArgs jsMethodArgsInfo = default;

			if (PreviewKeyDown != null)
			{
				jsMethodArgsInfo = new JSMethodArgs
				{
					Key = e.Key
				};

				PreviewKeyDown(sender, jsMethodArgsInfo);
				e.Handled = jsMethodArgsInfo.Handled;
			}

			if (e.Handled)
			{
				return;
			}

			RaiseBrowserKeyEvent(e, Keyboard.KeyDownEvent);
		}

		#endregion

		#region Private Methods

		private void RaiseBrowserKeyEvent(System.Windows.Input.KeyEventArgs keyEvent, RoutedEvent ownerRoutedEvent)
		{
			var device = Keyboard.PrimaryDevice;
			// Creates a new event with timestamp 0 and formsHost as source rather than reusing the
			// browser's arguments, so handlers on the outer host see the host as the origin.
			KeyEventArgs eventArgs = new KeyEventArgs(device, device.ActiveSource, 0, keyEvent.Key)
			{
				RoutedEvent = ownerRoutedEvent,
				Source = formsHost
			};
			formsHost.RaiseEvent(eventArgs);
		}

		public void RaiseKeyDownEventToBrowser(Key e)
		{
			var device = Keyboard.PrimaryDevice;
			KeyEventArgs eventArgs = new KeyEventArgs(device, device.ActiveSource, 0, e)
			{
				RoutedEvent = Keyboard.KeyDownEvent,
				Source = formsHost
			};
			// Unlike RaiseBrowserKeyEvent, this raises a KeyDown directly on the inner browser
			// while still reporting formsHost as the source.
			webBrowser.RaiseEvent(eventArgs);
		}

		public object ConvertToType(object value, Type targetType)
		{
			try
			{
				return ConvertEx.ChangeType(value, targetType);
			}
			catch (Exception)
			{
				Log.Info("Unable to convert to type " + targetType + ". Will return default value.");
				// The fallback gives the type's default: for example int gives 0, bool gives
				// false, and string or any other reference type gives null.
				return targetType.IsValueType ? Activator.CreateInstance(targetType) : null;
			}
		}

		private object ExecuteScript(string script)
		{
			if (webBrowser.Document == null)
			{
				return null;
			}

			try
			{
				// The parentheses make the script evaluate as an expression, so an object literal
				// such as {a:1} becomes ({a:1}) and returns an object instead of being read as a
				// block. With no document loaded, or when the call throws, the result is null.
				return webBrowser.InvokeScript("eval", new object[] { (object)("(" + script + ")") });
			}
			catch (Exception exception)
			{
				Log.ErrorException("Error executing script", exception);
				return null;
			}
		}

		#endregion

		#region Properties

		private Uri uri;
		public Uri Source
		{
			get
			{
				return uri;
			}

			set
			{
				// Subscribers are notified before the new address is stored or navigation starts,
				// so Source still returns the old value while they run.
				OnNativeViewInitialized(this, EventArgs.Empty);
				uri = value;
                webBrowser?.Navigate(value);
			}
		}

		#endregion

		#region IWebEditorAdapter Members

		public event EventHandler<JSMethodArgs> NativeViewInitialized;

		public event EventHandler<JSMethodArgs> ConsoleMessage;

		public event EventHandler<JSMethodArgs> PreviewKeyDown;

		public event EventHandler<JSMethodArgs> PreviewKeyUp;

		public FrameworkElement Control
		{
			get
			{
				return formsHost;
			}
		}

		public void Execute(string code)
		{
			ExecuteScript(code);
		}

		public object ExecuteWithResult(string code)
		{
			return ExecuteScript(code);
		}

		public void ExposeObjectToJS(object interfaceToJS)
		{
			webBrowser.ObjectForScripting = interfaceToJS;
		}

		public void Focus()
		{
			webBrowser.Focus();
		}

		public void Dispose()
		{
			// The null checks and the nulling of fields below make a second call, or a call after
			// the constructor left early, return here.
			if (webBrowser == null)
				return;
			webBrowser.PreviewKeyDown -= OnWebBrowser_PreviewKeyDown;
			webBrowser.LoadCompleted -= OnWebBrowserLoadCompleted;
			// Clearing ObjectForScripting stops the page script from keeping a reference to the
			// exposed object once the browser is gone.
			webBrowser.ObjectForScripting = null;

            webBrowser.InputBindings.Clear();
            webBrowser.Dispose();
			webBrowser = null;
            elementHost.Dispose();
            elementHost = null;
            formsHost.Loaded -= ApplyWinformsEmulation;
			formsHost.Dispose();
			formsHost = null;
		}
		#endregion

		#region BrowserEmulationFlagSetter

		// Powershell to check for settings : gci HKLM:\Software\Microsoft\Internet` Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION; gci HKLM:\Software\wow6432node\Microsoft\Internet` Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION;
		private const int RegistrySettingForIE11Mode = 11000;
		private const int RegistrySettingForIE11AlternateMode = 11999;

		private const string RootRegistryKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\{0}" +
			"Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION";

		private const string ValueForIe11WOW6432 = "WOW6432Node\\";

		private static bool? emulationEnabled;
		private static bool? isCiComplete;
		private static bool EmulationFlagApplied;
		private static readonly ILogger Log;

		private WebBrowser webBrowser;
		private WindowsFormsHost formsHost;
        ElementHost elementHost;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization",
			"CA1303:DoNotPassLiteralsAsLocalizedParameters")]
		private bool IsCiComplete
		{
			get
			{
				// Cached until the next page finishes loading, when the cache is cleared and the
				// page is checked again.
				if (!isCiComplete.HasValue)
				{
					string ciCompleteTestResult = (string)(dynamic)ExecuteWithResult("typeof window.NamespacesInitialized");
					Log.Debug("The global namespace variable is not of type boolean: " + ciCompleteTestResult);
					// A missing or non-boolean page variable counts as not initialized, because
					// the script then returns something other than a boolean.
					isCiComplete = ExecuteWithResult("window.NamespacesInitialized") is bool namespacesInitialized && namespacesInitialized;
				}
				return isCiComplete.Value;
			}
		}

		private bool IsEmulationEnabled
		{
			get
			{
				if (!emulationEnabled.HasValue)
				{
					string emulationFlagKeyName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
					string registryKey = string.Format(RootRegistryKey,
						Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess ? ValueForIe11WOW6432 : "");
					// Registry.GetValue returns the default 0 when the value is absent and null
					// when the key itself is absent, and the ?? turns that null into 0 as well.
					int keyValue = (int)(Registry.GetValue(registryKey, emulationFlagKeyName, 0) ?? 0);

					Log.Debug("Key: {0}, Exe: {1}, Setting: {2}",
						registryKey, emulationFlagKeyName, keyValue);

					// Only the low 16 bits are compared: a value of 11000 passes, while 11001 or 0
					// gives false.
					int setting = keyValue & 0xffff;
					var enabled = setting == RegistrySettingForIE11Mode || setting == RegistrySettingForIE11AlternateMode;
					emulationEnabled = enabled;
				}

				return emulationEnabled.Value;
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization",
			"CA1303:DoNotPassLiteralsAsLocalizedParameters")]
		private void ApplyWinformsEmulation(object sender, RoutedEventArgs e)
		{
			// The first call sets the static flag and goes on to enable visual styles; every later
			// call, from any instance, returns here.
			if (!EmulationFlagApplied)
			{
				EmulationFlagApplied = true;
			}
			else
			{
				return;
			}

			WinForms.Application.EnableVisualStyles();
		}

		#endregion

		[System.Runtime.InteropServices.ComImport,
			System.Runtime.InteropServices.Guid("6d5140c1-7436-11ce-8034-00aa006009fa"),
			System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IServiceProvider
		{
			/// <summary>
			/// The returned object is marshaled as IUnknown, and SetupNavigation then reaches the
			/// Offline property on it through reflection.
			/// </summary>
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
			object QueryService(ref Guid guidService, ref Guid riid);
		}

	}
}
