/*
 * White balance region button argument view model that, on construction, labels its toggle button
 * with the EditRegion resource text and marks that user action is needed.
 */
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    public class PropertySheetWhiteBalanceRegionButtonArgViewModel : PropertySheetButtonArgViewModel
    {
        public PropertySheetWhiteBalanceRegionButtonArgViewModel(PropertySheetArgConfig configuration) : base(configuration)
        {
            this.ToggleButtonName = Resources.EditRegion;
            this.IsUserActionNeeded = true;
        }
    }
}
