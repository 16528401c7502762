/*
 * Holds the location of a new SQLite database as Directory and FileName, each of which raises a
 * change notification only on a real change. Path joins the two on read and splits them on write.
 * The file-select command opens a save dialog seeded with the current Path and writes the chosen
 * file back through Path.
 */
using System;
using System.IO;
using Cognex.Designer.UI.Utils;
using Microsoft.Win32;

namespace Cognex.Designer.Database.IDE.Windows.ViewModel
{
    public class NewSqliteDatabaseWindowViewModel : ViewModelBase
    {
        private string directory;
        private string fileName;
        private RelayCommand fileSelectCommand;
        private bool unsafeMode;

        public String Directory
        {
            get => directory;
            set
            {
                if (directory == value)
                {
                    return;
                }

                directory = value;
                OnPropertyChanged("Directory");
            }
        }

        public String FileName
        {
            get => fileName;
            set
            {
                if (fileName == value)
                {
                    return;
                }

                fileName = value;
                OnPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Created lazily on first access and then reused.
        /// </summary>
        public RelayCommand FileSelectCommand => fileSelectCommand ?? (fileSelectCommand = new RelayCommand(SelectFilename));

        public String Path
        {
            get
            {
                // Any exception, such as from null or invalid characters in the names, makes Path
                // null instead of failing the binding.
                try
                {
                    // A rooted FileName wins over Directory, so "C:\db\a.db3" is returned as is.
                    if (System.IO.Path.IsPathRooted(FileName))
                    {
                        return FileName;
                    }

                    if (!System.IO.Path.IsPathRooted(Directory))
                    {
                        return null;
                    }

                    // Directory "C:\db" with FileName "a.db3" gives "C:\db\a.db3". A null FileName
                    // makes Combine throw, which yields null.
                    return System.IO.Path.Combine(Directory, FileName);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set
            {
                // "C:\db\a.db3" sets Directory to "C:\db" and FileName to "a.db3", raising up to
                // two notifications.
                Directory = System.IO.Path.GetDirectoryName(value);
                FileName = System.IO.Path.GetFileName(value);
            }
        }

        public bool UnsafeMode
        {
            get => unsafeMode;
            set
            {
                if (unsafeMode == value)
                {
                    return;
                }

                unsafeMode = value;
                OnPropertyChanged("UnsafeMode");
            }
        }

        /// <summary>
        /// Takes no state from the model; all values come from the bindings.
        /// </summary>
        public override void SetModel(object model) { }

        private void SelectFilename(object o)
        {
            var dlg = new SaveFileDialog
            {
                Filter = "SQLite Database (*.db3)|*.db3|All Files (*.*)|*.*"
            };

            var oldPath = Path;

            dlg.FileName = Path;
            // When Path is null, the initial directory is null too.
            dlg.InitialDirectory = System.IO.Path.GetDirectoryName(oldPath);

            // Indicate to not prompt for overwrites
            dlg.OverwritePrompt = false;

            var dialogResult = dlg.ShowDialog();

            // ShowDialog returns a nullable bool, so both cancel (false) and null leave Directory
            // and FileName unchanged.
            if (dialogResult != true)
            {
                return;
            }

            Path = dlg.FileName;
        }
    }
}
