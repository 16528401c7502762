/*
 * Focus region button argument view model that differs from its base only by marking that user
 * action is needed.
 */
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    public class PropertySheetFocusRegionButtonArgViewModel : PropertySheetButtonArgViewModel
    {
        public PropertySheetFocusRegionButtonArgViewModel(PropertySheetArgConfig configuration) : base(configuration)
        {
            this.IsUserActionNeeded = true;
        }
    }
}
