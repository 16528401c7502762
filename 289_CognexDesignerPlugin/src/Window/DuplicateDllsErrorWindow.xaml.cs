/*
 * A dialog that lists DLL files sharing a name. SetDuplicates groups the given files by
 * upper-cased name and fills the bound collection with one row per group, giving the file name and
 * two directories. The window is brought to the foreground once loaded, and Exit closes it with a
 * false dialog result.
 */
using Cognex.Designer.Plugin.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.Window
{
    /// <summary>
    /// Interaction logic for DuplicateDLLsErrorwindow.xaml
    /// </summary>
    public partial class DuplicateDllsErrorWindow : System.Windows.Window
    {
        public DuplicateDllsErrorWindow()
        {
            DupelicateDlls = new ObservableCollection<DuplicateDllViewModel>();

            InitializeComponent();

            Loaded += (a, b) =>
            {
                WindowHelper.SetWindowToForeground(this);
            };
        }
        public ObservableCollection<DuplicateDllViewModel> DupelicateDlls { get; private set; }

        public void SetDuplicates(List<FileInfo> fileInfos)
        {
            // Upper-casing the names puts names that differ only in case into one group, so A.dll
            // and a.DLL pair up.
            IEnumerable<IGrouping<string, FileInfo> >  duplicatesNames = fileInfos.GroupBy(f => f.Name.ToUpper());

            // Clearing first means a repeat call replaces the rows instead of adding to them.
            DupelicateDlls.Clear();
            foreach (var grouping in duplicatesNames)
            {


                // Each group must hold at least two files, because Skip(1).First() throws on a
                // group of one. Files past the second are not shown.
                var duplicateDll = new DuplicateDllViewModel()
                {
                    Filename = grouping.First().Name,
                    Path1 = grouping.First().DirectoryName,
                    Path2 = grouping.Skip(1).First().DirectoryName,
                };

                DupelicateDlls.Add(duplicateDll);
            }
        }

        private void BtnExit_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }
    }
}
