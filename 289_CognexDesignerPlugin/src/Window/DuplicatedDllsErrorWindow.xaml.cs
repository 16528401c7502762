/*
 * Shows name collisions among DLL files. SetDuplicates groups the given files by case-insensitive
 * name and fills the bound DupelicateDlls collection with one row per name, holding two of its
 * directories. The Exit button closes the window with a false dialog result, and on load the
 * window is brought to the foreground.
 */
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Plugin.ViewModel;
using Cognex.Designer.UI.Utils;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Cognex.Designer.Plugin.Window
{
    public partial class DuplicateDllsErrorWindow
    {
        public DuplicateDllsErrorWindow()
        {
            DupelicateDlls = new ObservableCollection<DuplicateDllViewModel>();
            InitializeComponent();
            Loaded += OnWindowLoaded;
        }

        public ObservableCollection<DuplicateDllViewModel> DupelicateDlls { get; private set; }

        public void SetDuplicates(List<FileInfo> fileInfos)
        {
            // Upper-casing the key groups Foo.dll in one folder with FOO.DLL in another, and the
            // row uses the first file's spelling.
            var sortedDuplicates = fileInfos.GroupBy(f => f.Name.ToUpper());

            DupelicateDlls.Clear();
            foreach (var duplicateGroup in sortedDuplicates)
            {
                // Each group must hold at least two files. Files beyond the second are left out of
                // the row.
                var duplicateViewModel = new DuplicateDllViewModel
                {
                    Filename = duplicateGroup.First().Name,
                    Path1 = duplicateGroup.First().DirectoryName,
                    Path2 = duplicateGroup.Skip(1).First().DirectoryName
                };
                DupelicateDlls.Add(duplicateViewModel);
            }
        }

        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }
    }
}
