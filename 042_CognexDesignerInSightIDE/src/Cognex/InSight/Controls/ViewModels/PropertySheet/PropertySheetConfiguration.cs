using System;
using Cognex.InSight.Internal;
using Cognex.InSight.Services;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// What a property sheet is opened with: the service that writes its expression back to the edited cell.
    /// </summary>
    public class PropertySheetConfiguration
    {
        public PropertySheetConfiguration(IPropertySheetService propertySheetService)
        {
            PropertySheetService = propertySheetService ?? throw new ArgumentNullException(nameof(propertySheetService));
        }

        public IPropertySheetService PropertySheetService { get; }

        /// <summary>The function of the edited cell whose sheet this is.</summary>
        public SolmetorFunction Function { get; set; }
    }
}
