/*
 * Dialog listing DLL files that occur twice, matched by case-insensitive name, with two
 * directories for each, offering exit or restart. SetDuplicates rebuilds the collection from a
 * file list; both buttons set DialogResult false and close, restart first calling Project.Restart.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Plugin.IDE.ViewModel;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.IDE.Window
{
    /// <summary>
    /// Interaction logic for DuplicateErrorWindow.xaml
    /// </summary>
    public partial class DuplicateErrorWindow : System.Windows.Window
    {
        public DuplicateErrorWindow()
        {
            // Created before InitializeComponent, so it already exists when the XAML loads.
            DupelicateDlls = new ObservableCollection<DuplicateDllViewModel>();
            InitializeComponent();
            Loaded += OnLoaded;
        }

        public ObservableCollection<DuplicateDllViewModel> DupelicateDlls { get; private set; }

        public void SetDuplicates(System.Collections.Generic.List<FileInfo> fileInfos)
        {
            // Upper-casing matches names differing only in case, e.g. "A.dll" and "a.DLL" form one
            // group.
            var duplicates = fileInfos.GroupBy(o => o.Name.ToUpper());
            DupelicateDlls.Clear();
                 
            foreach (var duplicate in duplicates)
            {
                var viewModel = new DuplicateDllViewModel();
                viewModel.Filename = duplicate.First().Name;
                viewModel.Path1 = duplicate.First().DirectoryName;
                // Expects every group to hold at least two files; only the first two directories
                // are shown.
                viewModel.Path2 = duplicate.Skip(1).First().DirectoryName;
                DupelicateDlls.Add(viewModel);
            }
        } 

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            WindowHelper.SetWindowToForeground(this);
        }

        private void OnExitAppClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OnRestartAppClick(object sender, RoutedEventArgs e)
        {
            // Restart is requested before closing; the result is false here too, as for exit.
            Project.Restart();

            DialogResult = false;
            Close();
        }
    }
}
