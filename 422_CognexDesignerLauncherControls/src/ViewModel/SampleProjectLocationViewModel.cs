/*
 * Finds the sample projects inside one plugin directory and exposes them for display. The
 * constructor stores the name and directory, then LoadSampleProjects scans either that directory
 * or its "Samples" subfolder and keeps each child folder that holds a matching .cdp file.
 * IsSampleNodeVisible is set from the result, so it must be computed after the load.
 */
using Cognex.Designer.UI.Utils;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Launcher.Controls.ViewModel
{
  public class SampleProjectLocationViewModel : ViewModelBase
  {
    private bool _isSampleNodeVisible;
    private string _pluginDirectory;
    private string _pluginName;
    private ObservableCollection<DirectoryInfo> _sampleProjects;

    public SampleProjectLocationViewModel(string pluginName, string pluginDirectory, bool addNode)
    {
      PluginName = pluginName;
      PluginDirectory = pluginDirectory;
      LoadSampleProjects(addNode);
      // This must follow LoadSampleProjects, which creates _sampleProjects; before that the field
      // is null.
      IsSampleNodeVisible = _sampleProjects.Count > 0;
    }

    /// <summary>
    /// Gets the name of the sample project.
    /// </summary>
    /// <value>The name.</value>
    public string PluginName
    {
      get
      {
        return _pluginName;
      }
      private set
      {
        _pluginName = value;
        OnPropertyChanged("PluginName");
      }
    }

    /// <summary>
    /// Gets the location of the samples.
    /// </summary>
    /// <value>The plugin directory.</value>
    public string PluginDirectory
    {
      get
      {
        return _pluginDirectory;
      }
      private set
      {
        _pluginDirectory = value;
        OnPropertyChanged("PluginDirectory");
      }
    }

    public bool IsSampleNodeVisible
    {
      get
      {
        return _isSampleNodeVisible;
      }
      set
      {
        _isSampleNodeVisible = value;
        OnPropertyChanged("IsSampleNodeVisible");
      }
    }


    /// <summary>
    /// Gets the sample projects.
    /// </summary>
    /// <value>The sample projects.</value>
    public ObservableCollection<DirectoryInfo> SampleProjects
    {
      get { return _sampleProjects; }
    }

    private void LoadSampleProjects(bool addNode)
    {
      _sampleProjects = new ObservableCollection<DirectoryInfo>();
      DirectoryInfo pluginFolder = new DirectoryInfo(this.PluginDirectory);
      if (addNode)
      {
        // When no "Samples" subfolder exists, FirstOrDefault returns null, and the check below
        // leaves the list empty.
        pluginFolder = pluginFolder.GetDirectories("Samples").FirstOrDefault(c => c.Name.Equals("Samples", StringComparison.OrdinalIgnoreCase));
      }
      if (pluginFolder == null)
      {
        return;
      }

      // Get all sample projects in the folder
      string pattern = @"*.cdp";
      foreach (DirectoryInfo sample in pluginFolder.EnumerateDirectories())
      {
        // The pattern starts with the folder name. For a folder "Blink" it becomes "Blink*.cdp",
        // which matches "Blink.cdp" or "BlinkOld.cdp" but not "Other.cdp".
        FileInfo[] files = sample.GetFiles(sample.Name + pattern);
        if (files.Length > 0)
        {
          _sampleProjects.Add(sample);
        }
      }
    }
  }
}
