/*
 * Holds the target of a new SQLite database as a separate directory and file name, and each raises
 * a change notification only when its value really changes. Path joins them on read and splits a
 * full path back into them on write. FileSelectCommand fills Path from a save-file dialog.
 */
using Cognex.Designer.UI.Utils;
using System;
using System.IO;
using System.Windows;

namespace Cognex.Designer.Database.IDE.Windows.ViewModel
{
  public class NewSqliteDatabaseWindowViewModel : ViewModelBase
  {
    private string _directoryName;
    private string _fileName;
    private RelayCommand _fileSelect;
    private bool _unsafeMode;

    public string Directory
    {
      get => _directoryName;
      set
      {
        if (_directoryName != value)
        {
          _directoryName = value;
          OnPropertyChanged(nameof(Directory));
        }
      }
    }

    public string FileName
    {
      get => _fileName;
      set
      {
        if (_fileName != value)
        {
          _fileName = value;
          OnPropertyChanged(nameof(FileName));
        }
      }
    }

    public RelayCommand FileSelectCommand => _fileSelect ?? (_fileSelect = new RelayCommand(a => FileSelect()));

    public string Path
    {
      // A rooted FileName is returned on its own; otherwise a rooted Directory is combined with
      // it, so C:\db and a.db3 give C:\db\a.db3, and any other case or any exception from the path
      // calls gives null.
      get
      {
        try
        {
          if (System.IO.Path.IsPathRooted(FileName))
            return FileName;
          if (System.IO.Path.IsPathRooted(Directory))
            return System.IO.Path.Combine(Directory, FileName);
          return null;
        }
        catch (Exception)
        {
          return null;
        }
      }
      set
      {
        Directory = System.IO.Path.GetDirectoryName(value);
        FileName = System.IO.Path.GetFileName(value);
      }
    }

    public bool UnsafeMode
    {
      get => _unsafeMode;
      set
      {
        if (_unsafeMode != value)
        {
          _unsafeMode = value;
          OnPropertyChanged(nameof(UnsafeMode));
        }
      }
    }

    public override void SetModel(object model)
    {
    }

    private void FileSelect()
    {
      var prevPath = Path;
      var dialog = new Microsoft.Win32.SaveFileDialog
      {
        Filter =
          Designer.Database.Resources.FilterSQuiteDatabasesDb3DbextAnyFiles,
        FileName = Path,
        OverwritePrompt = false,
        InitialDirectory = System.IO.Path.GetDirectoryName(prevPath),
      };
      // Only a true result copies the chosen file back into Path, and with OverwritePrompt off,
      // choosing an existing file gives no warning.
      var result = dialog.ShowDialog();

      if (result == true)
      {
        Path = dialog.FileName;
      }
    }
  }
}
