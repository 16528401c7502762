/*
 * Declares a view model type that adds no members, so it behaves exactly like
 * PropertySheetButtonArgViewModel.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using Cognex.InSight;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    public class PropertySheetFocusRegionButtonArgViewModel : PropertySheetButtonArgViewModel
    {
    }
}
