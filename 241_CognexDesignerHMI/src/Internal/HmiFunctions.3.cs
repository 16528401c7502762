/*
 * Static HMI functions for runtime scripts: page navigation, invoking named actions, focusing page
 * elements, message boxes and touch keyboard or keypad dialogs. The page methods share one flow:
 * skip silently when UIService.Navigator is null, check the page name against UIService.Pages,
 * then post the navigator call to the "UI" dispatcher. The other methods are marked with a "UI"
 * Dispatcher attribute and call their dialogs or services directly. The keyboard and keypad
 * dialogs clamp their zoom through ValidateZoom.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.HMI.Controls;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal.Input;
using Cognex.Designer.HMI.Internal.Runtime;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.HMI.Internal
{
	internal abstract class HmiFunctions
	{
		public const string HmiFunctionCategory = "HMI";

		[Category("HMI")]
		[Published]
		[ComponentZone("Runtime")]
		public static void ClosePage([TypeFilter(typeof(Page), true, true)] string pageName)
		{
			// A missing navigator makes the call a silent no-op rather than an error.
			if (UIService.Navigator == null)
			{
				return;
			}
			// The existence check runs on the caller's thread before anything is posted, so an
			// unknown page throws to the caller.
			if (!CheckPageExists(pageName))
			{
				throw new Exception("Page " + pageName + " could be closed because it doesn't exist.");
			}
			// The close is queued, not run inline, so this method can return before the page is
			// actually closed.
			ThreadDispatcher.BeginInvoke("UI", new Action(delegate
			{
				UIService.Navigator.ClosePage(pageName);
			}), null);
		}

		[Published]
		[Category("HMI")]
		[Dispatcher("UI")]
		[ComponentZone("Runtime")]
		public static void Invoke(string actionName, object[] args)
		{
			// The action is looked up by name; a null proxy means no action with that name exists.
			IFunctionProxy functionProxy = Host.Functions.CreateFunctionProxy(actionName);
			if (functionProxy == null)
			{
				throw new KeyNotFoundException("Unable to find an Action with specified name");
			}
			// An action that exists but has no connected source is rejected before execution.
			if (!functionProxy.IsConnected)
			{
				throw new ArgumentException("The Action is not connected to a source. It cannot be invoked.");
			}
			functionProxy.ExecuteAlt(args);
		}

		[Published]
		[Category("HMI")]
		[Dispatcher("UI")]
		public static void SetFocusOn(string name)
		{
			// The register comes from the service locator and is asked for the name before the
			// component is fetched, so unknown names and non-element components raise separate
			// errors.
			IRegister register = Locator.Current.GetInstance<IRegister>(null);
			if (!register.Exists(name))
			{
				throw new ArgumentException("The page element with specified name: '" + name + "' could not be found", "name");
			}
			// The cast yields null when the named component is not an IElement.
			IElement element = register.GetComponent(name) as IElement;
			if (element == null)
			{
				throw new ArgumentException("'" + name + "' element is not a valid UI element", "name");
			}
			element.Focus();
		}

		[Published]
		[Dispatcher("UI")]
		[Category("HMI")]
		public static void ShowError(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Hand);
		}

		[Published]
		[Dispatcher("UI")]
		[Category("HMI")]
		public static void ShowInformation(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		[Published]
		[Category("HMI")]
		[ComponentZone("Runtime")]
		[Dispatcher("UI")]
		public static string ShowKeyboard(string currentText, bool hideCharacters, double zoom = 1.0)
		{
			TouchKeyboard touchKeyboard = new TouchKeyboard
			{
				IsPasswordEntry = hideCharacters,
				Text = currentText,
				Zoom = ValidateZoom(zoom)
			};
			// The dialog result is a nullable bool and only true counts as accepted; false or null
			// returns an empty string, so callers cannot tell a cancel from cleared text.
			if (Locator.Current.GetInstance<IWindowManager>(null).ShowCenteredDialog(touchKeyboard) == true)
			{
				return touchKeyboard.Text;
			}
			return string.Empty;
		}

		[Published]
		[ComponentZone("Runtime")]
		[Dispatcher("UI")]
		[Category("HMI")]
		public static double ShowKeypad(double initialValue, int decimalPlaces, double zoom = 1.0)
		{
			KeyPad keyPad = new KeyPad
			{
				DecimalPlaces = decimalPlaces,
				InitialValue = initialValue,
				Zoom = ValidateZoom(zoom)
			};
			// On cancel the caller gets initialValue back unchanged.
			if (Locator.Current.GetInstance<IWindowManager>(null).ShowCenteredDialog(keyPad) == true)
			{
				return keyPad.Value;
			}
			return initialValue;
		}

		[Published]
		[Category("HMI")]
		[Dispatcher("UI")]
		public static void ShowMessage(string message)
		{
			MessageBox.Show(message);
		}

		[Published]
		[Category("HMI")]
		public static void ShowPage(string pageName, double xOverride = double.NaN, double yOverride = double.NaN)
		{
			if (UIService.Navigator == null)
			{
				return;
			}
			if (!CheckPageExists(pageName))
			{
				throw new Exception("Page " + pageName + " could be shown because it doesn't exist.");
			}
			ThreadDispatcher.BeginInvoke("UI", new Action(delegate
			{
				UIService.Navigator.ShowPage(pageName, xOverride, yOverride, false);
			}), null);
		}

		[Published]
		[ComponentZone("Runtime")]
		[Category("HMI")]
		public static void ShowOverlayPage(string pageName, double xOverride = double.NaN, double yOverride = double.NaN)
		{
			// Same checks as ShowPage, but the final argument true asks the navigator to show the
			// page as an overlay.
			if (UIService.Navigator != null)
			{
				if (!CheckPageExists(pageName))
				{
					throw new Exception("Page " + pageName + " could be shown as an overlay because it doesn't exist.");
				}
				ThreadDispatcher.BeginInvoke("UI", new Action(delegate
				{
					((IPageNavigator)UIService.Navigator).ShowPage(pageName, xOverride, yOverride, true);
				}), null);
			}
		}

		[Published]
		[Dispatcher("UI")]
		[Category("HMI")]
		public static bool ShowQuestion(string message, string title)
		{
			// Any result other than Yes returns false.
			return MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
		}

		private static bool CheckPageExists(string pageName)
		{
			// The match is ordinal and case-insensitive, so "Main" matches a page named "main";
			// the page list is scanned on every call.
			return UIService.Pages.Any((Page page) => page.PageName.Equals(pageName, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Clamps zoom to the range 0.5 to 5.0: 10 becomes 5.0, 0.2 becomes 0.5 and 1.5 is
		/// unchanged; NaN fails both comparisons and is returned as is.
		/// </summary>
		private static double ValidateZoom(double zoom)
		{
			if (zoom > 5.0)
			{
				zoom = 5.0;
			}
			if (zoom < 0.5)
			{
				zoom = 0.5;
			}
			return zoom;
		}
	}
}
