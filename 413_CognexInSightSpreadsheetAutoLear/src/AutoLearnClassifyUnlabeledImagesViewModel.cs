/*
 * Child property-sheet view model for the unlabeled-images page that shows the classifier's
 * current image and steps to the next one. NextImageCommand runs NextImage only while EnableNext
 * is true, and Initialize loads the first image by calling NextImage once. Expression holds the
 * sheet expression that the parent copies in when the standard sheet's expression changes.
 */
using Cognex.Common.Commands;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;
using System;
using System.Threading.Tasks;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels
{
    public class AutoLearnClassifyUnlabeledImagesViewModel : PropertySheetChildViewModel
    {
        private readonly PropertySheetConfiguration _propertySheetConfiguration;
        private readonly ViewModelErrors _errors;
        private readonly AutoLearnClassifyViewModel _parentAutoLearnClassify;

        private readonly AsyncRelayCommand _nextImageCommand;

        public AutoLearnClassifyUnlabeledImagesViewModel(AutoLearnClassifyViewModel parentViewModel) : base(parentViewModel)
        {
            _parentAutoLearnClassify = parentViewModel;
            _propertySheetConfiguration = parentViewModel.PropertySheetConfiguration;

            _errors = new ViewModelErrors((BaseViewModel)this);
            // EnableNext is set before the command is created; it is a plain auto-property and
            // raises no change notification of its own.
            EnableNext = true;
            _nextImageCommand = CommandHelper.CreateAsyncCommand(NextImage, () => EnableNext);
        }

        public async Task Initialize()
        {
            await NextImage();
        }

        public bool EnableNext { get; set; }

        public Services.IPropertySheetService PropertySheetService => this._propertySheetConfiguration.PropertySheetService;

        /// <summary>
        /// Read straight from the classifier on each access; this view model raises no notification
        /// when it changes.
        /// </summary>
        public System.Windows.Media.ImageSource CurrentImage => _parentAutoLearnClassify.AutoLearnClassifier.CurrentImage;

        public IAsyncCommand NextImageCommand => _nextImageCommand;

        public async Task NextImage()
        {
            // Any exception from the classifier is caught and dropped, so Initialize and the
            // command complete normally even when stepping to the next image throws.
            try
            {
                await _parentAutoLearnClassify.AutoLearnClassifier.NextImage();
            }
            catch (Exception)
            {
            }
        }

        public string Expression { get; set; }
    }
}
