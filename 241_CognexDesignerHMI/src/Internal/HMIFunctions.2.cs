/*
 * Publishes HMI operations for designer scripts: modal touch keyboard and keypad dialogs, message
 * boxes, page navigation and calling a named function through a function proxy. The dialog and
 * message methods carry the "UI" dispatcher attribute, while ClosePage and ShowPage instead queue
 * their navigator call onto the "UI" dispatcher with BeginInvoke, so they return before the page
 * actually changes. Both page methods first match the name against UIService.Pages and do nothing
 * at all when no navigator is set. Dialogs are owned by the main window and centred on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.Input;
using Cognex.Designer.HMI.Internal.Runtime;

namespace Cognex.Designer.HMI.Internal
{
	internal static class HMIFunctions
	{
		#region Constants

		public const string HmiFunctionCategory = "HMI";

		#endregion Constants

		#region Public Methods

		[Category(HmiFunctionCategory)]
		[Dispatcher("UI")]
		[Published]
		public static string ShowKeyboard(string currentText, bool hideCharacters, double zoom)
		{
			var touchKeyboard = new TouchKeyboard();
			touchKeyboard.IsPasswordEntry = hideCharacters;
			touchKeyboard.Text = currentText;
			touchKeyboard.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			touchKeyboard.Zoom = zoom;
			// CenterOwner positions the window relative to Owner, so the owner must be assigned
			// before ShowDialog is called.
			touchKeyboard.Owner = (Window)UIService.MainWindow;

			bool? result = touchKeyboard.ShowDialog();

			if (result == true)
			{
				return touchKeyboard.Text;
			}
			// A cancelled or closed keyboard yields an empty string, the same value an accepted
			// empty entry gives; currentText is not returned.
			return string.Empty;
		}

		[Category(HmiFunctionCategory)]
		[Dispatcher("UI")]
		[Published]
		public static double ShowKeypad(double initialValue, int decimalPlaces, double zoom)
		{
			var keyPad = new KeyPad();
			keyPad.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			keyPad.Owner = (Window)UIService.MainWindow;
			keyPad.InitialValue = initialValue;
			keyPad.DecimalPlaces = decimalPlaces;
			// Zoom is clamped to the range 0.5 to 5, so 0.2 becomes 0.5 and 8 becomes 5;
			// ShowKeyboard passes its zoom through unclamped.
			if (zoom < 0.5)
			{
				zoom = 0.5f;
			}
			else if (zoom > 5)
			{
				zoom = 5f;
			}
			
			keyPad.Zoom = zoom;

			bool? result = keyPad.ShowDialog();

			if (result == true)
			{
				return keyPad.Value;
			}
			// Cancelling hands back initialValue unchanged rather than a sentinel.
			return initialValue;
		}

		[Category(HmiFunctionCategory)]
		[Dispatcher("UI")]
		[Published]
		public static void Invoke(string actionName, object[] args)
		{
			IFunctionProxy proxy = Host.Functions.CreateFunctionProxy(actionName);
			// A null proxy means no function with that name is registered.
			if (proxy == null)
			{
				throw new KeyNotFoundException("Function " + actionName + " not found");
			}
			// A proxy can exist yet be unconnected, which is reported separately from an unknown
			// name.
			if (!proxy.IsConnected)
			{
				throw new ArgumentException(string.Format("If a function inside a page/dialog/screen is intended to be a callback by a device/OPC driver that function must have the same name as the function provided by the driver itself. This test was able to find device named {0} which has registered a function name {1}, but this function is not connected. Ensure that your device is appropriately connected.", actionName, actionName));
			}
			proxy.ExecuteAlt(args);
		}

		[Category(HmiFunctionCategory)]
		[Published]
		public static void ClosePage([TypeFilter(typeof(Page), true, true)]string pageName)
		{
			if(UIService.Navigator != null)
			{
				if (CheckPageExists(pageName))
				{
					Action action = () =>
																	{
																		((IPageNavigator)UIService.Navigator).ClosePage(pageName);
																	};
					// Queued rather than run inline, so the caller continues while the page is
					// still open.
					ThreadDispatcher.BeginInvoke("UI", action, null);
				}
				else
				{
					// An unknown name throws, whereas a missing navigator makes the whole call a
					// silent no-op.
					throw new Exception("Can't find page: " + pageName);
				}
			}
		}

		[Category(HmiFunctionCategory)]
		[Published]
		public static void ShowPage(string pageName, double xOverride=Double.NaN, double yOverride=Double.NaN)
		{
			if(UIService.Navigator != null)
			{
				if (CheckPageExists(pageName))
				{
					Action action = () =>
					                        {
						                        ((IPageNavigator)UIService.Navigator).ShowPage(pageName, xOverride, yOverride);
					                        };

					ThreadDispatcher.BeginInvoke("UI", action, null);
				}
				else
				{
					throw new Exception("Can't find page: " + pageName);
				}
			}
		}

		[Category(HmiFunctionCategory)]
		[Published]
		[Dispatcher("UI")]
		public static void ShowMessage(string message)
		{

			MessageBox.Show(message);
		}

		[Category(HmiFunctionCategory)]
		[Dispatcher("UI")]
		[Published]
		public static bool ShowQuestion(string message, string title)
		{
			// Only a Yes answer returns true; No returns false.
			return MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
		}

		[Category(HmiFunctionCategory)]
		[Published]
		[Dispatcher("UI")]
		public static void ShowInformation(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
		}

		[Category(HmiFunctionCategory)]
		[Dispatcher("UI")]
		[Published]
		public static void ShowError(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
		}

		#endregion Public Methods

		#region Private Methods

		private static bool CheckPageExists(string pageName)
		{
			// Matching is ordinal and case-insensitive, so "Main" finds a page named "main", but
			// the navigator still receives the name as the caller spelled it.
			return UIService.Pages.Any((page) => page.PageName.Equals(pageName, StringComparison.OrdinalIgnoreCase));
		}

		#endregion Private Methods
	}
}
