using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>Bank enables control.</summary>
    public class PropertySheetBankEnablesArgViewModel : PropertySheetApplyAcquisitionSettingsIntArgViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PropertySheetBankEnablesArgViewModel"/> class.</summary>
        /// <param name="configuration">The property sheet configuration.</param>
        public PropertySheetBankEnablesArgViewModel(PropertySheetArgConfig configuration)
            : base(configuration)
        {
        }
    }
}
