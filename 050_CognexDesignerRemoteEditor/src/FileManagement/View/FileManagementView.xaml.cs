/*
 * Code-behind that turns mouse, tree and drag gestures into calls on the
 * FileManagementFileSystemViewModel held in DataContext. Moving into a folder, by double-clicking
 * a grid row or releasing the left button over a selected tree item, calls UpdateRootFolders and
 * then awaits Refresh. A drag starts only from a DataGridRow, and the first grid root folder's
 * CopyDataCommand hands a data object back to StartDragDrop. Several handlers act on the first
 * entry of GridRootFolders, so that collection must not be empty when they run.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.Remote.Editor.FileManagement.ViewModels;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Remote.Editor.FileManagement.View;

/// <summary>
/// Interaction logic for FileManagementView.xaml
/// </summary>
public partial class FileManagementView
{
    public const string TreeView_Aid = "TreeView_FileManagement";
    
    public FileManagementView()
    {
        this.InitializeComponent();
    }
    
    private void UserControl_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        var scrollViewer = (ScrollViewer)sender;
        // Subtracting Delta scrolls down on a negative wheel delta; for example, offset 300 with
        // Delta -120 becomes 420.
        scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
    }

    private async void DataGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (this.DataContext is FileManagementFileSystemViewModel vm)
        {
            // Only directories navigate, so double-clicking a plain file does nothing here.
            if (vm.GridRootFolders.First().SelectedFile.IsDirectory)
            {
                vm.UpdateRootFolders(vm.GridRootFolders.First().SelectedFile);
                await vm.Refresh();
            }
        }
    }

    private void DragDropBehavior_DragDropStarted(object? sender, EventArgs e)
    {
        var vm = (FileManagementFileSystemViewModel)this.DataContext;
        if (vm.RootFolders != null)
        {
            // The command gets StartDragDrop as a callback, so the drag begins only when the
            // command calls it with data.
            vm.GridRootFolders.First().CopyDataCommand.Execute(new Action<IDataObject>(this.StartDragDrop));
        }
    }

    private void StartDragDrop(IDataObject data)
    {
        // A null data object means there is nothing to drag, so no drag operation starts.
        if (data == null)
        {
            return;
        }

        DragDrop.DoDragDrop(this, data, DragDropEffects.Copy);
    }

    private void DragDropBehavior_DragDropStartPredicate(object sender, Cognex.InSight.Controls.Wpf.DragDropBehavior.DragDropStopPredicateArgs e)
    {
        // ShouldStartDragDrop is set only when a DataGridRow ancestor is found, so a press on a
        // header or empty grid space starts no drag.
        DependencyObject? ancestor = (DependencyObject)e.MouseButtonEventArgs.OriginalSource;

        // Walk up the parent chain until we find a DataGridRow
        while (ancestor != null)
        {
            if (ancestor is DataGridRow)
            {
                e.ShouldStartDragDrop = true;
                break;
            }

            ancestor = VisualTreeHelper.GetParent(ancestor);
        }
    }
    
    private void MenuItem_Paste(object sender, RoutedEventArgs e)
    {
        ((FileManagementFileSystemViewModel)this.DataContext).GridRootFolders.First().PasteCommand.Execute(e);
    }
    
    private void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
    {
        // This runs before Handled is set below, since ReselectTreeViewItem returns early on a
        // handled event.
        this.ReselectTreeViewItem(sender, e);

        if (this.DataContext is FileManagementFileSystemViewModel vm)
        {
            var selectedFile = vm.GridRootFolders.First().SelectedFile;
            vm.ExploreDirectory(selectedFile);
        }

        // Marking the event handled stops it from bubbling to parent TreeViewItems, which would
        // run this handler again for each ancestor.
        e.Handled = true;
    }

    private void ReselectTreeViewItem(object sender, RoutedEventArgs e)
    {
        if (e.Handled)
        {
            return;
        }
    
        if (e.OriginalSource is not TreeViewItem ti)
        {
            return;
        }
        
        // Clearing and then setting IsSelected forces a selection change even on an item that is
        // already selected.
        if (ti.IsSelected)
        {
            ti.IsSelected = false;
        }

        ti.IsSelected = true;
    }

    private async void TreeViewItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
        if (!(sender is TreeViewItem s))
        {
            return;
        }

        var file = s.DataContext as FileManagementFileViewModel;
        var vm = this.DataContext as FileManagementFileSystemViewModel;

        // The event also bubbles through parent items, and only the selected item goes on.
        if (!s.IsSelected)
        {
            return;
        }

        // Clicking the folder that is already the grid root returns at once and skips a refresh.
        if (vm.GridRootFolders.First().FullPath == file?.FullPath)
        {
            return;
        }

        if (vm == null || file == null)
        {
            return;
        }

        vm.UpdateRootFolders(file);
        await vm.Refresh();
    }
}
