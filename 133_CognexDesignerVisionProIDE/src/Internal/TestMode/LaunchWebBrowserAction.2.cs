/*
 * Adds a menu item that opens the Web HMI server's address in an external browser. The item is
 * shown only while the environment is in test mode and the server is both enabled and listening.
 * Mode changes and server property notifications both recompute visibility from the same
 * CanExecute check, so the item shows and hides as those conditions change.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Diagnostics.Logging;
using System;
using System.ComponentModel;
using System.Composition;
using System.Diagnostics;

namespace Cognex.Designer.VisionPro.IDE.Internal.TestMode
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    [Export(typeof(IMenuAction))]
  class LaunchWebBrowserAction : MenuActionBase
  {
    [ImportingConstructor]
    public LaunchWebBrowserAction(IDevEnvModeProvider modeProvider, IWebHmiHttpServer webHmiServer)
    {
      m_ModeProvider = modeProvider;
      m_WebHmiHttpServer = webHmiServer;
      // The server is not required to raise property notifications; if it does not, visibility
      // follows only mode changes.
      var webHmiServerNotifier = m_WebHmiHttpServer as INotifyPropertyChanged;
      if (webHmiServerNotifier != null)
        webHmiServerNotifier.PropertyChanged += OnWebHmiServerPropertyChanged;

      DisplayName = Resources.LaunchBrowser;
      Path = IDE.Properties.Resources.InspectMenuMenuPath;
      // Hidden at construction: nothing recomputes visibility until the first mode change or
      // server property change arrives.
      IsVisible = false;
      ToolTip = Resources.LaunchExternalBrowser;
      Position = 2.2;
      ActionType = ActionType.MenuItem;
      Image = AssemblyResourceLoader.GetImage("WebBrowser.svg", System.Reflection.Assembly.GetExecutingAssembly());
      m_ModeProvider.ModeChanged += new EventHandler<DevEnvModeChangedEventArgs>(OnDevEnvModeChanged);
    }

    protected override bool CanExecute(object obj)
    {
      if (m_ModeProvider.Mode != DevEnvMode.Test)
        return false;

      return m_WebHmiHttpServer.Enabled && m_WebHmiHttpServer.IsListening;
    }

    protected override void OnExecute(object obj)
    {
      try
      {
        var address = m_WebHmiHttpServer.HttpAddress;
        // When HTTPS is enabled, its address replaces the plain HTTP one.
        if (m_WebHmiHttpServer.IsHttpsEnabled)
          address = m_WebHmiHttpServer.HttpsAddress;
        Process.Start(address);
      }
      catch (Exception exception)
      {
        // Launch failures are logged and swallowed, so the menu command never throws to its
        // caller.
        s_Logger.Error("LaunchWebBrowserAction failed to start the process" + exception.Message);
      }
    }

    private void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs e)
    {
      IsVisible = CanExecute(null);
    }

    private void OnWebHmiServerPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Other server properties are ignored because CanExecute reads only these two, plus the
      // mode.
      if (e.PropertyName == nameof(IWebHmiHttpServer.IsListening) || e.PropertyName == nameof(IWebHmiHttpServer.Enabled))
      {
        IsVisible = CanExecute(null);
      }
    }

    private static readonly ILogger s_Logger = LogManager.GetLogger<LaunchWebBrowserAction>();
    private readonly IDevEnvModeProvider m_ModeProvider;
    private readonly IWebHmiHttpServer m_WebHmiHttpServer;
  }
}
