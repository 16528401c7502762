// The DragEnter handler that RecipeValueTableView.xaml.cs wires to its grid (it stands only in the other copy,
// RecipeValueTableView.2.xaml.cs): file names or tag addresses may be dropped when every address is valid; the
// effect chosen here is the one that OnDragOver reports for the rest of the drag.
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Recipes.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    internal partial class RecipeValueTableView
    {
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            bool hasFileNames = e.Data.GetDataPresent("FileName");
            this.draggedItemsEffect = DragDropEffects.None;
            if (hasFileNames || e.Data.GetDataPresent("vmu:addresses"))
            {
                var addresses = (IEnumerable<string>)e.Data.GetData(hasFileNames ? "FileName" : "vmu:addresses");
                string error = null;
                bool valid = true;
                foreach (string address in addresses)
                {
                    if (!RecipeValueModel.ValidateIngredientAddress(address.TrimStart('$'), ref error))
                    {
                        valid = false;
                        break;
                    }
                }
                this.draggedItemsEffect = valid ? DragDropEffects.Copy : DragDropEffects.None;
            }
            e.Effects = this.draggedItemsEffect;
            e.Handled = true;
        }
    }
}
