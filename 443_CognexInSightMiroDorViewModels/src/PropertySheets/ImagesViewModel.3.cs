/*
 * Exposes, as part of the images property sheet view model, the property sheet service held by its
 * configuration.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Cognex.InSight.Services;
using Cognex.InSight.Controls.ViewModels;
using System.Reactive;

namespace Cognex.InSight.MiroDor.ViewModels.PropertySheets
{
    public partial class ImagesViewModel : PropertySheetChildViewModel
    {

        /// <summary>
        /// Read anew on each access, so it follows whatever service the configuration holds at that
        /// moment.
        /// </summary>
        public IPropertySheetService PropertySheetService => PropertySheetConfiguration.PropertySheetService;

    }
}
