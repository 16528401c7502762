using ITagSynchronizer = Cognex.Designer.Remote.IDE.ITagSynchronizer;
using System;
using System.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Views.Internal.ViewModels;
using Cognex.Designer.InSight;
using Cognex.Designer.InSight.IO;
using Cognex.Designer.Remote;
using Cognex.Designer.Remote.Editor;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.TestMode;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.InSight.IDE
{
  /// <summary>
  /// Coordinates mode changes IDE Document editors.
  /// In Design and Online (IDE test mode) any open document editors visible in test mode are left open.
  /// In runtime mode all document editors are closed.
  /// In IDE test mode a test mode document editor is opened that shows the HMI page hosted by the device.
  /// </summary>
  [Shared]
  [Export(typeof(ModeController))]
  public class ModeController
  {
    private const string TestModeLayoutName = "TestModeLayout";

    private static readonly ILogger Logger = LogManager.GetLogger(typeof(ModeController));

    private readonly IRegister register;
    private readonly IProjectSource projectSource;
    private readonly IRemoteConnectionService connectionService;
    private readonly IRemoteAuthentication remoteAuthentication;
    private readonly IDevEnvModeProvider modeProvider;
    private readonly IDocumentManager documentManager;
    private readonly ITagSynchronizer tagSynchronizer;
    private readonly IActiveController activeController;
    private readonly IHostApplication hostApplication;
    private readonly ISerializer serializer;

    private DevEnvMode currentMode;
    private WebTestHostDocument testModeEditor;

    /// <summary>
    /// Initializes a new instance of the <see cref="ModeController"/> class.
    /// </summary>
    /// <param name="register">The register providing access to registered services.</param>
    /// <param name="projectSource">The project source.</param>
    /// <param name="connectionService">The remote connection service.</param>
    /// <param name="authentication">The authentication.</param>
    /// <param name="modeProvider">The development environment mode provider.</param>
    /// <param name="documentManager">The document manager.</param>
    /// <param name="tagSynchronizer">The tag synchronizer.</param>
    /// <param name="controller">The remote controller object for the active device.</param>
    /// <param name="application"> The host application.</param>
    /// <param name="serializer">The JSON serializer.</param>
    [ImportingConstructor]
    public ModeController(IRegister register, IProjectSource projectSource, IRemoteConnectionService connectionService,
      IRemoteAuthentication authentication, IDevEnvModeProvider modeProvider, IDocumentManager documentManager,
      ITagSynchronizer tagSynchronizer, IActiveController controller, IHostApplication application, ISerializer serializer)
    {
      this.register = register;
      this.projectSource = projectSource;
      this.connectionService = connectionService;
      this.remoteAuthentication = authentication;
      this.modeProvider = modeProvider;
      this.documentManager = documentManager;
      this.tagSynchronizer = tagSynchronizer;
      this.activeController = controller;
      this.serializer = serializer;
      this.hostApplication = application;

      this.modeProvider.ModeChanged += this.OnModeChanged;
    }

    public void Initialize()
    {
      this.OnModeChanged(this, new DevEnvModeChangedEventArgs(this.modeProvider.Mode, DevEnvMode.None));
    }

    /// <summary>
    /// Switch to the Start up state. Make TaskEditor active.
    /// </summary>
    internal void SwitchToStartupState()
    {
      var settings = Cognex.Designer.Editor.EnvironmentSettings.GetSetting<UserSettings>(InSightKeys.UserSetting);
      var projectName = this.projectSource.ProjectPath?.Segments.LastOrDefault()?.Replace(".zip", string.Empty)?.Replace($@"%5C", string.Empty);

      if (settings.LastOpenProject == projectName)
      {
        this.documentManager.LoadLayout(InSightKeys.DocumentLayoutName, false);
      }
      else
      {
        var startupGraph = register.FindComponents<WebPage>().Where(w => !w.IsProtected && w.IsDefault).GetEnumerator();

        try
        {
          while (startupGraph.MoveNext())
          {
            var taskGraph = startupGraph.Current;
            this.documentManager.OpenEditor(taskGraph, string.Empty);
          }
        }
        finally
        {
          startupGraph?.Dispose();
        }

        var startupTask = register.FindComponents<Task>().Where(t => !t.IsProtected).GetEnumerator();

        // If a startup task is found, load its editor
        try
        {
          while (startupTask.MoveNext())
          {
            var task = startupTask.Current;
            this.documentManager.OpenEditor(task, string.Empty);
          }
        }
        finally
        {
          startupTask?.Dispose();
        }

        // Find the first task editor
        var activeDocumentEditor = this.documentManager.CurrentDocuments.FirstOrDefault(editor => editor.Subject is Task);

        // If it is not null, we should open the associated document.
        if (activeDocumentEditor != null)
        {
          this.documentManager.OpenDocument(activeDocumentEditor);
        }
      }

      // Synchronize all tag values once
      this.tagSynchronizer.SyncOnce();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StartTextSynchronization()
    {
      if (this.connectionService == null)
      {
        Logger.Error("No remote connection service is available, test mode cannot be started.");
        return;
      }

      // Route all synchronization tag updates as web page events to the web browser
      this.tagSynchronizer.UpdateLocalTagCallback = this.OnTagChanged;

      this.documentManager.LoadLayout(TestModeLayoutName, false);

      this.OpenTestModeDocuments();

      // Start synchronization
      this.tagSynchronizer.Start();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StopTextSynchronization()
    {
      // Synchronize all tag values once
      this.tagSynchronizer.SyncOnce();

      // Persist the test mode layout.
      this.documentManager.SaveLayout(TestModeLayoutName);

      if (this.testModeEditor != null)
      {
        // Remove and dispose of the test mode document.
        this.testModeEditor.Closed -= this.TestModeWindow_Closed;
        this.testModeEditor.Remove();
        this.testModeEditor.Dispose();
        this.testModeEditor = null;
      }

      // Unwire the local tag callback, not doing this would prevent the garbage collector
      // from collecting the ModeController and the associated WebTestHostDocument instance
      // which will cause lots of memory leaks.
      this.tagSynchronizer.UpdateLocalTagCallback = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EnterDesignMode()
    {
      if (this.currentMode == DevEnvMode.None)
      {
        var settings = Cognex.Designer.Editor.EnvironmentSettings.GetSetting<UserSettings>(InSightKeys.UserSetting);
        var projectName = this.projectSource.ProjectPath?.Segments.LastOrDefault()?.Replace(".zip", string.Empty)?.Replace($@"%5C", string.Empty);

        if (settings.LastOpenProject == projectName)
        {
          this.documentManager.LoadLayout(InSightKeys.DocumentLayoutName, false);
        }
        else
        {
          this.documentManager.LoadLayout(InSightKeys.DocumentLayoutName, true);
          this.SwitchToStartupState();
        }
      }
      else if (this.currentMode != DevEnvMode.NotConnected)
      {
        this.documentManager.LoadLayout(InSightKeys.DocumentLayoutName, false);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CloseDocuments()
    {
      this.documentManager.SaveLayout(InSightKeys.DocumentLayoutName);

      // close all documents/editors that are not visible in test mode
      foreach (var editor in this.documentManager.CurrentDocuments.Where(d => !d.IsVisibleInTestMode).ToList())
      {
        try
        {
          this.documentManager.CloseEditor(editor.Subject, editor.Path);
        }
        catch (Exception)
        {
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CloseProject()
    {
      this.documentManager.CloseAllDocuments();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OpenTestModeDocuments()
    {
      var uriBuilder = new UriBuilder(this.activeController.Info.HttpRootUrl);
      var queryValues = HttpUtility.ParseQueryString((uriBuilder.Query));

      queryValues["hideBanner"] = "true";
      queryValues["username"] = this.remoteAuthentication.LastUserName;
      queryValues["password"] = this.remoteAuthentication.LastPassword;
      var random = new Random();
      queryValues["randomValue"] = random.Next().ToString();

      uriBuilder.Query = queryValues.ToString();

      this.testModeEditor = new WebTestHostDocument(uriBuilder.Uri, this.modeProvider, this.projectSource, this.activeController, this.serializer);
      this.testModeEditor.Closed += this.TestModeWindow_Closed;
      this.documentManager.OpenDocument(this.testModeEditor);
    }

    private void TestModeWindow_Closed(object sender, EventArgs e)
    {
      if (!hostApplication.IsShuttingDown)
      {
        this.modeProvider.ChangeMode(DevEnvMode.Design);
      }
    }

    /// <summary>
    /// Called when a tag value has changed
    /// </summary>
    /// <param name="tagName"></param>
    /// <param name="tagValue"></param>
    private void OnTagChanged(string tagName, object tagValue)
    {
      var jsonSerializer = new DefaultJsonSerializer();
      var serializedValue = jsonSerializer.SerializeObject(tagValue);

      serializedValue = serializedValue
        .Replace("\r", string.Empty)
        .Replace("\n", string.Empty)
        .Replace("\\", "\\\\")
        .Replace("\"", "\\\"");

      Application.Current.Dispatcher.Invoke(new Action(() =>
        this.testModeEditor.TestHost.Execute(string.Format("updateTag(\"{0}\",\"{1}\", null, true)", tagName, serializedValue))));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnModeChanged(object sender, DevEnvModeChangedEventArgs e)
    {
      if (this.currentMode == e.Mode)
      {
        return;
      }

      if (this.currentMode == DevEnvMode.Design && e.Mode != DevEnvMode.NotConnected)
      {
        this.CloseDocuments();
      }
      else if (this.currentMode == DevEnvMode.IDETest)
      {
        this.StopTextSynchronization();
      }

      if (e.Mode == DevEnvMode.Design)
      {
        this.EnterDesignMode();
      }
      else if (e.Mode == DevEnvMode.IDETest)
      {
        this.StartTextSynchronization();
      }
      else if (e.Mode == DevEnvMode.Runtime)
      {
        this.CloseProject();
      }

      this.currentMode = e.Mode;
    }
  }
}
