using System.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;
using Cognex.Designer.Remote.Editor.Projects.ViewModels;
using Cognex.Designer.Remote.FileSystem;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote.Editor.Projects.View
{
    /// <summary>
    /// Interaction logic for ProjectSelector.xaml
    /// </summary>
    public partial class ProjectSelector : UserControl
    {
        /// <summary>
        /// Bindable so the hosting view supplies the command; left unset, double-clicks do nothing.
        /// </summary>
        public static readonly DependencyProperty ItemDoubleClickedProperty =
            DependencyProperty.Register(nameof(ItemDoubleClicked), typeof(ICommand), typeof(ProjectSelector));

        public ProjectSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Smooth mouse scroll for the ProjectSelectorList control.
        /// </summary>
        private void ProjectSelectorList_OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scrollViewer = (ScrollViewer)sender;
            // Delta is positive when the wheel rolls away from the user, so subtracting it scrolls
            // up; one notch moves the offset by the raw delta, often 120.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
        }

        /// <summary>
        /// Gets or sets the item double clicked.  The item selected in the project or folder list is passed in the Execute command.
        /// </summary>
        /// <value>
        /// The item double clicked.
        /// </value>
        public ICommand ItemDoubleClicked
        {
            get => (ICommand)GetValue(ItemDoubleClickedProperty);
            set => SetValue(ItemDoubleClickedProperty, value);
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the items in the project files list.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void ProjectFilesOrFolder_OnPreviewDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var vm = DataContext as ProjectFileSystemViewModel;
            // The command must exist and accept the current selection; a null selection is still
            // offered to CanExecute and may be refused.
            if (ItemDoubleClicked?.CanExecute(vm?.SelectedFile) != true)
            {
                return;
            }
            // Passes the view model's SelectedFile, not the clicked item, so the file must already
            // be selected when the double-click arrives.
            ItemDoubleClicked.Execute(vm?.SelectedFile);
        }

        /// <summary>
        /// Handles the Loaded event of the ProjectDrives control.
        /// </summary> 
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void ProjectDrives_OnLoaded(object sender, RoutedEventArgs e)
        {
            var listBox = sender as ListBox;
            // Each project folder gets its own ListBox, so every one of them takes focus as it
            // loads, the last loaded keeping it.
            if (!(sender is ListBox))
            {
                return;
            }
            // make sure the keyboard focus is set so we can drive the project file explorer with VirtualMouseKeyboard when user is using touch to access IDE
            listBox.Focus();
        }
    }
}
