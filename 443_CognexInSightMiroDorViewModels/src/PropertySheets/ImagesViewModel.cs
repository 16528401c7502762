/*
 * Adds to the images property sheet a read-only way to reach the property sheet service kept by
 * its configuration.
 */
using System.Composition;
using Cognex.InSight;
using Cognex.InSight.Remoting;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;
using Cognex.Common;
using Cognex.InSight.Common;
using Cognex.InSight.Services;

namespace Cognex.InSight.MiroDor.ViewModels.PropertySheets
{
    public partial class ImagesViewModel : PropertySheetChildViewModel
    {
        /// <summary>
        /// The service is looked up on every read rather than stored, so it always matches what the
        /// configuration currently holds.
        /// </summary>
        public IPropertySheetService PropertySheetService => _propertySheetConfiguration.PropertySheetService;
    }
}
