namespace Cognex.Designer.Launcher.Controls.ViewModel
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using Cognex.Designer.Plugin;
  using Cognex.Designer.UI.Utils;

  /// <summary>
  /// Allows loading samples.
  /// </summary>
  public class SampleTabViewModel : BaseProjectsViewModel
  {
    #region Fields

    private RelayCommand _onMoreSamplesCommand;
    private RelayCommand<DirectoryInfo> _projectClickCommand;
    private ObservableCollection<SampleProjectLocationViewModel> _samples;
    private SampleProjectLocationViewModel _selectedSample;
    private readonly List<Exception> _pluginLoadExceptions;

    #endregion

    public SampleTabViewModel()
    {
      _pluginLoadExceptions = new List<Exception>();
      _samples = new ObservableCollection<SampleProjectLocationViewModel>(LoadSampleProjectLocations(ref _pluginLoadExceptions).Where(UpdateModelFilter));
    }

    #region Properties

    /// <summary>
    /// Gets the samples.
    /// </summary>
    /// <value>The samples.</value>
    public ObservableCollection<SampleProjectLocationViewModel> Samples
    {
      get
      {
        return _samples;
      }
    }

    /// <summary>
    /// Gets or sets the selected sample.
    /// </summary>
    /// <value>The selected sample.</value>
    public SampleProjectLocationViewModel SelectedSample
    {
      get
      {
        return _selectedSample;
      }

      set
      {
        _selectedSample = value;
        OnPropertyChanged("SelectedSample");
      }
    }

    /// <summary>
    /// Gets the sample project click command.
    /// </summary>
    /// <value>The project click command.</value>
    public RelayCommand<DirectoryInfo> SampleProjectClickCommand
    {
      get
      {
        return _projectClickCommand ?? (_projectClickCommand = new RelayCommand<DirectoryInfo>(SampleProjectClick));
      }
    }

    /// <summary>
    /// Gets the OnMoreSamples command.
    /// </summary>
    /// <value>The on more samples command.</value>
    public RelayCommand OnMoreSamplesCommand
    {
      get
      {
        return _onMoreSamplesCommand ?? (_onMoreSamplesCommand = new RelayCommand(parameter => OnMoreSamples()));
      }
    }

    /// <summary>
    /// List of exceptions caught while loading plugins.
    /// </summary>
    public List<Exception> PluginLoadExceptions
    {
      get { return _pluginLoadExceptions; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Executes the Sample project.
    /// </summary>
    /// <param name="projectDirectory">Directory with the sample.</param>
    protected void ExecuteSampleProject(DirectoryInfo projectDirectory)
    {
      // Any failure while starting the project is shown to the user as an error box rather than
      // propagating out of the command.
      try
      {
        // A null directory from the command parameter is ignored without any message.
        if (projectDirectory != null)
        {
          // The listing may be stale, so the folder is checked again at click time and a missing
          // sample is reported by its full path.
          if (projectDirectory.Exists)
          {
            // Only the project path is supplied; no file to load, no profile, and plugin editing
            // stays off.
            StartDesignerProject(projectDirectory.FullName, null, null, false);
          }
          else
          {
            MessageBoxHelper.ShowError(string.Format(Strings.SampleProjectNotFoundExpanded, projectDirectory.FullName), Strings.SampleProjectNotFound);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBoxHelper.ShowError(ex.Message, Strings.Error);
      }
    }

    /// <summary>
    /// Executes the clicked sample project.
    /// </summary>
    private void SampleProjectClick(DirectoryInfo projectDirectory)
    {
      ExecuteSampleProject(projectDirectory);
    }

    private void OnMoreSamples()
    {
      // Opens the default sample folder with the shell's associated handler; exceptions here are
      // not caught.
      Process.Start(Utilities.DefaultSampleFolder);
    }

    /// <summary>
    /// Loads all sample projects from the plugins.
    /// </summary>
    /// <returns>Sample Location Sample model.</returns>
    private static List<SampleProjectLocationViewModel> LoadSampleProjectLocations(ref List<Exception> pluginLoadExceptions)
    {
      var projectNodes = new List<SampleProjectLocationViewModel>();

      // Add the plugins' projects
      string[] pluginLocations = PluginManager.GetRootPluginLocations(false, null, null, null).ToArray();
      // Plugins that fail to load are collected into pluginLoadExceptions instead of stopping
      // discovery, so the remaining plugins still get listed.
      var allPlugins = PluginManager.TryDiscoverPlugins(pluginLocations, out pluginLoadExceptions);
      // Only installed and compatible plugins get a node; others are dropped silently.
      foreach (var plugin in allPlugins.Where(c => c.IsInstalled && c.IsCompatible))
      {
        string displayVersion = plugin.DisplayVersion;
        // An empty or whitespace display version falls back to the numeric version, so the label
        // never shows a blank version.
        if (string.IsNullOrWhiteSpace(displayVersion))
        {
          displayVersion = plugin.Version.ToString();
        }

        string displayName = string.Format(Strings.InstalledSampleDisplayFormat, plugin.Name, displayVersion);
        // Passing true makes the node look for samples under the plugin's "Samples" subfolder
        // rather than the plugin folder itself.
        var aAppSample = new SampleProjectLocationViewModel(displayName, plugin.DirectoryPath, true);
        projectNodes.Add(aAppSample);
      }

      return projectNodes;
    }

    private static bool UpdateModelFilter(SampleProjectLocationViewModel model)
    {
      // Used as a filter predicate: nodes whose IsSampleNodeVisible is false are excluded.
      return model.IsSampleNodeVisible;
    }
    #endregion
  }
}
