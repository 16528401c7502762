using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.Templates.IDE.Internal
{
  /// <summary>
  /// A folder of a template library on disk: its templates and its sub-folders, loaded from the folder's files.
  /// No file of the sources holds it; written from its callers (TemplateLibrary, TemplateService).
  /// </summary>
  internal class TemplateFolder : INotifyPropertyChanged
  {
    public TemplateFolder(string folder, TemplateFolder parent)
    {
      Directory = new DirectoryInfo(folder);
      ParentFolder = parent;
      LockForCollections = parent != null ? parent.LockForCollections : new object();
      Load();
    }

    public DirectoryInfo Directory { get; private set; }

    public TemplateFolder ParentFolder { get; }

    public ObservableCollection<TemplateFolder> Folders { get; } = new ObservableCollection<TemplateFolder>();

    public ObservableCollection<Template> Templates { get; } = new ObservableCollection<Template>();

    public string FullFolderPath => Directory.FullName;

    /// <summary>Shared by a library and all its folders; held while the collections change.</summary>
    protected object LockForCollections { get; }

    private TemplateFolder Library => ParentFolder == null ? this : ParentFolder.Library;

    /// <summary>The library (the topmost folder) that holds this folder.</summary>
    public TemplateFolder LibraryFolder => Library;

    /// <summary>Raised with "FullFolderPath" when the folder gets another path on disk.</summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>Path of this folder below its library's folder ("" for the library itself).</summary>
    public string RelativePath =>
      ParentFolder == null ? string.Empty : Path.Combine(ParentFolder.RelativePath, Directory.Name);

    /// <summary>
    /// Finds the template whose file is <paramref name="fullName"/> in <paramref name="folder"/> or below;
    /// <paramref name="folder"/> is set to the folder that holds it. Null when no template has that file.
    /// </summary>
    public static Template FindTemplate(string fullName, ref TemplateFolder folder)
    {
      var template = folder.Templates.FirstOrDefault(t => string.Equals(t.FullName, fullName, StringComparison.OrdinalIgnoreCase));
      if (template != null)
        return template;
      foreach (var child in folder.Folders.ToArray())
      {
        var found = child;
        template = FindTemplate(fullName, ref found);
        if (template != null)
        {
          folder = found;
          return template;
        }
      }
      return null;
    }

    /// <summary>The folder (this or below) whose path is <paramref name="fullPath"/>; null when there is none.</summary>
    public TemplateFolder FindFolder(string fullPath)
    {
      if (string.Equals(Directory.FullName.TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(fullPath).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
        return this;
      return Folders.Select(f => f.FindFolder(fullPath)).FirstOrDefault(f => f != null);
    }

    /// <summary>Gives the folder its new name on disk (after a rename) and moves its templates with it.</summary>
    public void Rename(string newName)
    {
      Directory = new DirectoryInfo(Path.Combine(Directory.Parent.FullName, newName));
      UpdateTemplatePaths();
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullFolderPath)));
    }

    /// <summary>Reads the folder from disk again: its templates and sub-folders as they are now.</summary>
    public void RefreshFolder()
    {
      Directory.Refresh();
      Folders.Clear();
      Templates.Clear();
      Load();
    }

    /// <summary>Loads (again) the folder at <paramref name="fullPath"/>, below this folder, with all it holds.</summary>
    protected void LoadFolder(string fullPath)
    {
      var parent = FindFolder(Path.GetDirectoryName(Path.GetFullPath(fullPath).TrimEnd(Path.DirectorySeparatorChar)));
      if (parent == null)
        return;
      var old = parent.Folders.FirstOrDefault(f => f.FindFolder(fullPath) == f);
      if (old != null)
        parent.Folders.Remove(old);
      parent.Folders.Add(new TemplateFolder(fullPath, parent));
    }

    /// <summary>Loads (again) the template of the file, into the folder that holds the file.</summary>
    protected void LoadTemplate(FileInfo file)
    {
      var folder = FindFolder(file.DirectoryName);
      if (folder == null)
      {
        LoadFolder(file.DirectoryName);
        return;
      }
      folder.AddTemplate(file);
    }

    private void Load()
    {
      if (!Directory.Exists)
        return;
      foreach (var file in Directory.GetFiles("*" + Template.FileExtension))
        AddTemplate(file);
      foreach (var dir in Directory.GetDirectories())
        Folders.Add(new TemplateFolder(dir.FullName, this));
    }

    private void AddTemplate(FileInfo file)
    {
      var template = new Template
      {
        Name = Path.GetFileNameWithoutExtension(file.Name),
        LibraryPath = Library.Directory.FullName,
        FolderPath = RelativePath
      };
      template.DeserializeMeta();
      var old = Templates.FirstOrDefault(t => string.Equals(t.FullName, template.FullName, StringComparison.OrdinalIgnoreCase));
      if (old != null)
        Templates.Remove(old);
      Templates.Add(template);
    }

    private void UpdateTemplatePaths()
    {
      foreach (var template in Templates)
        template.FolderPath = RelativePath;
      foreach (var folder in Folders)
        folder.UpdateTemplatePaths();
    }
  }
}
