/*
 * WPF editor for a polygon that binds a view model to the root element and shows the vertices in a
 * data grid. Row headers are renumbered whenever a grid row loads or unloads, and the add-vertex
 * button opens a context menu.
 */
using System.Windows.Controls;

using PolygonEdit = MivaNix.Polygon;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    /// <summary>
    /// PolyonEditControl.xaml 的交互逻辑
    /// </summary>
    public partial class PolygonEditControl : ShapeEditBase<MivaNix.Polygon>
    {
        public PolygonEditControl()
        {
            InitializeComponent();

            ViewModel = new ViewModels.PolygonEditViewModel(Dispatcher);

            root.DataContext = ViewModel;

            // Both events renumber all rows, so the headers stay in sequence after rows are added,
            // removed or recycled.
            PolygonsDataGrid.LoadingRow += PolygonsDataGrid_LoadingRow;
            PolygonsDataGrid.UnloadingRow += PolygonsDataGrid_UnloadingRow;
        }

        private void AddVertexButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ContextMenu contextMenu = FindResource("AddVertexContextMenu") as ContextMenu;
            // Anchors the menu to the clicked button. FindResource throws if the key is missing.
            contextMenu.PlacementTarget = sender as Button;
            contextMenu.IsOpen = true;
        }

        private void PolygonsDataGrid_UnloadingRow(object sender, DataGridRowEventArgs e)
        {
            UpdateRowIndex();
        }

        private void PolygonsDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            UpdateRowIndex();
        }

        private void UpdateRowIndex()
        {
            int itemCount = PolygonsDataGrid.ItemContainerGenerator.Items.Count;
            for (int i = 0; i < itemCount; ++i)
            {
                // Rows that are not realized return null and are skipped. Three rows get headers
                // "0", "1" and "2".
                if (PolygonsDataGrid.ItemContainerGenerator.ContainerFromIndex(i) is DataGridRow row)
                {
                    row.Header = i.ToString();
                }
            }
        }
    }
}
