/*
 * Child property-sheet view model for the classify images page that keeps a typed reference to its
 * AutoLearnClassifyViewModel parent and reaches the property sheet service through the parent's
 * configuration.
 */
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels
{
    public class AutoLearnClassifyImagesViewModel : PropertySheetChildViewModel
    {
        private readonly PropertySheetConfiguration _propertySheetConfiguration;
        private readonly ViewModelErrors _errors;
        public readonly AutoLearnClassifyViewModel ParentAutoLearnClassify;

        public AutoLearnClassifyImagesViewModel(AutoLearnClassifyViewModel parentViewModel) : base(parentViewModel)
        {
            ParentAutoLearnClassify = parentViewModel;
            // The configuration object is taken from the parent at construction, so
            // PropertySheetService reads the parent's configuration from then on.
            _propertySheetConfiguration = parentViewModel.PropertySheetConfiguration;

            _errors = new ViewModelErrors((BaseViewModel)this);
        }

        public Services.IPropertySheetService PropertySheetService => this._propertySheetConfiguration.PropertySheetService;

    }
}
