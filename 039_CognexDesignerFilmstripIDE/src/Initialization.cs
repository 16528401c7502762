namespace Cognex.Designer.Filmstrip.IDE
{
  using System;
  using System.Composition;
  using System.Windows;
  using Cognex.Designer.Core;
  using Cognex.Designer.Core.Project;
  using Cognex.Designer.UI.Utils;
  using Cognex.Explorer.Integration;

  /// <summary>
  /// Implements <see cref="IInitialization"/> for the Filmstrip.IDE module.
  /// </summary>
  internal class Initialization : IInitialization
  {
    private readonly Core.Internal.ITemporaryPathProvider temporaryPathProvider;
    private readonly IApplicationFolders applicationFolders;
    private readonly IWindowManager windowManager;

    /// <summary>
    /// Initializes a new instance of the <see cref="Initialization"/> class.
    /// </summary>
    /// <param name="temporaryPathProvider">Temporary path provider.</param>
    /// <param name="applicationFolders">Application folders.</param>
    /// <param name="windowManager">Window manager.</param>
    [ImportingConstructor]
    public Initialization(
      [Import] Core.Internal.ITemporaryPathProvider temporaryPathProvider,
      [Import] IApplicationFolders applicationFolders,
      [Import] IWindowManager windowManager)
    {
      this.temporaryPathProvider = temporaryPathProvider;
      this.applicationFolders = applicationFolders;
      this.windowManager = windowManager;

      // The dictionary is merged into the application resources so the module's strings can be
      // found by resource lookup from any window; this needs Application.Current, so the module
      // must be constructed after the WPF application exists.
      var resources = Application.LoadComponent(new Uri(@"/Cognex.Designer.Filmstrip.IDE;component/Resources/StringResources.xaml", UriKind.Relative)) as ResourceDictionary;
      Application.Current.Resources.MergedDictionaries.Add(resources);
    }

    /// <summary>
    /// Performs initialization of the module.
    /// </summary>
    /// <returns>True if initialized successfully.</returns>
    public bool Initialize()
    {
      // These values are static and shared by every playback strip, so they have to be set here
      // before any strip uses them.
      Cognex.Filmstrip.Environment.TempPath = this.temporaryPathProvider.TempPath;
      Cognex.Filmstrip.Environment.MainWindowHandle = WindowUtils.MainWindowHandle;
      // The plug-in folder lives under the public user data folder, so every user of the machine
      // shares the same base folder.
      Cognex.Filmstrip.Environment.BaseFolder = System.IO.Path.Combine(this.applicationFolders.GetPublicUserDataFolder(), Properties.Resources.PluginFolderName);
      // Dialogs go through the window manager so that they open centered on the designer's
      // windows.
      Cognex.Filmstrip.Environment.ShowCenteredDialog = d => this.windowManager.ShowCenteredDialog(d);
      return true;
    }
  }
}
