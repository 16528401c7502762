using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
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
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.HMI.Internal
{
  /// <summary>
  /// Provides access to local operator interface (LoI) functions. These functions can be used
  /// in the <see cref="AssertFunction">assertions</see> and <see cref="ScriptFunction">scripts</see>.
  /// </summary>
  abstract partial class HmiFunctions
  {
    /// <summary>Indicates that the function belongs to the HMI category.</summary>
    public const string HmiFunctionCategory = "HMI";

    #region Public Methods
    /// <summary>
    /// Closes the specified page. If no page navigator is available, the function does nothing.
    /// </summary>
    /// <param name="pageName">The name of the page to close.</param>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [ComponentZone(ComponentZone.Runtime)]
    [Category(HmiFunctionCategory)]
    public static void ClosePage([TypeFilter(typeof(Page), true, true)] string pageName)
    {
      // Without a navigator the call silently does nothing. This check runs before the page
      // lookup, so an unknown page name raises no error in that case.
      if (UIService.Navigator == null)
      {
        return;
      }

      // The name is checked here, on the calling thread, so an unknown page throws to the caller.
      // The lookup ignores case.
      if (!CheckPageExists(pageName))
      {
        throw new Exception(Page_OpenNotFound + pageName);
      }

      // The close is only queued, so this method returns before the page is closed. Navigator is
      // read again when the queued delegate runs.
      ThreadDispatcher.BeginInvoke(ThreadDispatcher.Dispatcher, new Action(() => UIService.Navigator.ClosePage(pageName)));
    }

    /// <summary>
    /// Executes the action on the sheet identified by the given name.
    /// </summary>
    /// <param name="actionName">The name of the action to execute.</param>
    /// <param name="args">The arguments to pass to the action, or <c>null</c> to pass no arguments.</param>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [ComponentZone(ComponentZone.Runtime)]
    [Dispatcher(ComponentDispatcher.UI)]
    [Category(HmiFunctionCategory)]
    public static void Invoke(string actionName, object[] args)
    {
      // A null proxy means no action has this name. An unconnected proxy means the name exists but
      // cannot run. Each case throws a different exception type.
      IFunctionProxy proxy = Host.Functions.CreateFunctionProxy(actionName);

      if (proxy == null)
      {
        throw new KeyNotFoundException(InvokableNotFound);
      }

      if (!proxy.IsConnected)
      {
        throw new ArgumentException(InvalidAction);
      }

      // The arguments are passed on exactly as given, including null.
      proxy.ExecuteAlt(args);
    }

    /// <summary>
    /// Sets the focus to the specified <see cref="Element"/>.
    /// </summary>
    /// <param name="name">The name of the element that is supposed to receive the focus.</param>
    /// <exception cref="ArgumentException">
    /// Thrown if:
    /// <list type="bullet">
    /// <item><description>An item with the given name was not found</description></item>
    /// <item><description>The item with the given name is not an element</description></item>
    /// </list>
    /// </exception>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [Dispatcher(ComponentDispatcher.UI)]
    [Category(HmiFunctionCategory)]
    public static void SetFocusOn(string name)
    {
      IRegister register = Locator.Current.GetInstance<IRegister>();

      // Existence is tested first so that "not found" and "not an element" give different
      // messages.
      if (!register.Exists(name))
      {
        throw new ArgumentException(ElementToFocusNotFound1 + name + ElementToFocusNotFound2, ElementToFocusNotFound);
      }

      // A component that exists but does not implement IElement becomes null here and is reported
      // by the second message.
      var element = register.GetComponent(name) as IElement;
      if (element == null)
      {
        throw new ArgumentException(ElementToFocusNotFound1 + name + ElementToFocusNotFound3, ElementToFocusNotFound);
      }

      element.Focus();
    }

    /// <summary>
    /// Displays a message box with an error message.
    /// </summary>
    /// <param name="message">The message to display, or <c>null</c> to display no message.</param>
    /// <param name="title">The message box title, or <c>null</c> to display no title.</param>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [Dispatcher(ComponentDispatcher.UI)]
    [Category(HmiFunctionCategory)]
    public static void ShowError(string message, string title)
    {
      MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Error);
    }

    /// <summary>
    /// Displays a message box containing information.
    /// </summary>
    /// <param name="message">The message to display, or <c>null</c> to display no message.</param>
    /// <param name="title">The message box title, or <c>null</c> to display no title.</param>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [Dispatcher(ComponentDispatcher.UI)]
    [Category(HmiFunctionCategory)]
    public static void ShowInformation(string message, string title)
    {
      MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Information);
    }

    /// <summary>
    /// Opens a text entry keyboard to enter text.
    /// </summary>
    /// <param name="currentText">The current text on entry, which will be the default text.</param>
    /// <param name="hideCharacters">Set to <see langword="true"/> to mask keyboard characters, or <c>false</c> to show keyboard characters.</param>
    /// <param name="zoom">The zoom factor for the keyboard.</param>
    /// <returns>The resulting text.</returns>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [ComponentZone(ComponentZone.Runtime)]
    [Dispatcher(ComponentDispatcher.UI)]
    [Category(HmiFunctionCategory)]
    public static string ShowKeyboard(string currentText, bool hideCharacters, double zoom = 1.0)
    {
      // The zoom is clamped to the range 0.5 to 5.0 before the keyboard is built. For example, 8.0
      // becomes 5.0.
      var keyboard = new TouchKeyboard { IsPasswordEntry = hideCharacters, Text = currentText, Zoom = ValidateZoom(zoom) };

      // Any dialog result other than true returns an empty string, not currentText. A cancelled
      // entry therefore looks the same as cleared text.
      return Locator.Current.GetInstance<IWindowManager>().ShowCenteredDialog(keyboard) == true ? keyboard.Text : string.Empty;
    }

    /// <summary>
    /// Opens a numeric data entry window.
    /// </summary>
    /// <param name="initialValue">The default value of the entry.</param>
    /// <param name="decimalPlaces">The valid number of decimal places (24 max, 0 to disallow).</param>
    /// <param name="zoom">The zoom factor.</param>
    /// <returns>Returns the new value.</returns>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [ComponentZone(ComponentZone.Runtime)]
    [Dispatcher(ComponentDispatcher.UI)]
    [Category(HmiFunctionCategory)]
    public static double ShowKeypad(double initialValue, int decimalPlaces, double zoom = 1.0)
    {
      var keypad = new KeyPad { DecimalPlaces = decimalPlaces, InitialValue = initialValue, Zoom = ValidateZoom(zoom) };

      // If the dialog is cancelled, the caller gets initialValue back unchanged.
      return Locator.Current.GetInstance<IWindowManager>().ShowCenteredDialog(keypad) == true ? keypad.Value : initialValue;
    }

    /// <summary>
    /// Displays a message in a message box.
    /// </summary>
    /// <param name="message">The message to display, or <c>null</c> to display no message.</param>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [Dispatcher(ComponentDispatcher.UI)]
    [Category(HmiFunctionCategory)]
    [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Because message can be null.")]
    public static void ShowMessage(string message)
    {
      MessageBox.Show(message);
    }

    /// <summary>
    /// Shows the specified full sheet page.  If the target page is already open, the current page will be closed before opening the target page.
    /// </summary>
    /// <param name="pageName">Name of the page to show.</param>
    /// <param name="xOverride">The X value to use as the top-left corner to show the page.</param>
    /// <param name="yOverride">The Y value to use as the top-left corner to show the page.</param>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [Category(HmiFunctionCategory)]
    public static void ShowPage(
      string pageName,
      double xOverride = double.NaN,
      double yOverride = double.NaN)
    {
      if (UIService.Navigator == null)
      {
        return;
      }

      if (!CheckPageExists(pageName))
      {
        throw new Exception(Page_OpenNotFound + pageName);
      }

      // The last argument false requests a full page. Unlike the overlay call below, this method
      // has no Runtime zone attribute.
      ThreadDispatcher.BeginInvoke(
         ThreadDispatcher.Dispatcher, new Action(() => UIService.Navigator.ShowPage(pageName, xOverride, yOverride, false)));
    }

    /// <summary>
    /// Shows the specified overlay page.
    /// </summary>
    /// <param name="pageName">Name of the page to show.</param>
    /// <param name="xOverride">The X value to use as the top-left corner to show the overlay control.</param>
    /// <param name="yOverride">The Y value to use as the top-left corner to show the overlay control.</param>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [Category(HmiFunctionCategory)]
    [ComponentZone(ComponentZone.Runtime)]
    public static void ShowOverlayPage(
      string pageName,
      double xOverride = double.NaN,
      double yOverride = double.NaN)
    {
      if (UIService.Navigator == null)
      {
        return;
      }

      if (!CheckPageExists(pageName))
      {
        throw new Exception(Page_OpenNotFound + pageName);
      }

      // The last argument true is the only difference from ShowPage: the page is shown as an
      // overlay.
      ThreadDispatcher.BeginInvoke(
        ThreadDispatcher.Dispatcher, new Action(() => UIService.Navigator.ShowPage(pageName, xOverride, yOverride, true)));
    }

    /// <summary>
    /// Displays a message box with a question.
    /// </summary>
    /// <param name="message">The question text to display, or <c>null</c> to display no message.</param>
    /// <param name="title">The message box title, or <c>null</c> to display no title.</param>
    /// <returns>Returns a boolean indicating the response, where <see langword="true"/> indicates a yes response and <see langword="false"/> indicates any other response.</returns>
    /// <remarks>This function must be called on the dispatcher thread.</remarks>
    [Published]
    [Dispatcher(ComponentDispatcher.UI)]
    [Category(HmiFunctionCategory)]
    public static bool ShowQuestion(string message, string title)
    {
      MessageBoxResult result = MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.Question);

      // Closing the box or answering No both return false.
      return result == MessageBoxResult.Yes;
    }

    #endregion
    #region Private Methods

    private static bool CheckPageExists(string pageName)
    {
      // The match is ordinal and ignores case, so "Main" finds "MAIN". A null name never matches.
      // An empty page list always returns false, so every caller throws.
      return UIService.Pages.Any(page => page.PageName.Equals(pageName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Verify if the zoom value hasn't exceeded the default zoom limit.
    /// </summary>
    /// <param name="zoom">The zoom value.</param>
    /// <returns>An acceptable value for zoom.</returns>
    private static double ValidateZoom(double zoom)
    {
      // a very large zoom would be too large to show on the screen.
      if (zoom > 5.0)
      {
        zoom = 5.0;
      }
      // the user wouldn't be able to see the content or VSE if the zoom is too small.
      else if (zoom < 0.5)
      {
        zoom = 0.5;
      }

      // Values inside 0.5 to 5.0 pass through unchanged. For example, 0.2 becomes 0.5 and 1.5
      // stays 1.5.
      return zoom;
    }

    #endregion
  }
}
