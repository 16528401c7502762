using System;
using System.Composition;
using Cognex.InSight;
using Cognex.InSight.Remoting;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;
using Cognex.Common;
using Cognex.Common.Commands;
using Cognex.InSight.Common;
using System.Threading.Tasks;
using System.Windows.Media;
using Cognex.InSight.Services;

namespace Cognex.InSight.MiroDor.ViewModels.PropertySheets
{
    public partial class UnlabeledImagesViewModel : PropertySheetChildViewModel
    {
        /// <summary>
        /// Loads the first unlabeled image by advancing once; it never throws.
        /// </summary>
        public async Task Initialize()
        {
            await NextImage();
        }

        /// <summary>
        /// Gets or sets the EnableNext command enabled state.
        /// </summary>
        public bool EnableNext { get; set; }

        /// <summary>
        /// Forwards to the configuration on every read.
        /// </summary>
        public IPropertySheetService PropertySheetService => _propertySheetConfiguration.PropertySheetService;

        /// <summary>
        /// Gets source for the classifier's current image.
        /// </summary>
        public ImageSource CurrentImage => _classifyViewModel.Classifier.CurrentImage;

        public IAsyncCommand NextImageCommand { get; }

        /// <summary>
        /// Sets currently labeled image to the next unlabeled image.
        /// </summary>
        /// <returns>Task that completes when done.</returns>
        public async Task NextImage()
        {
            // Any exception from the classifier is swallowed, so callers, including Initialize,
            // always see the task complete normally and the current image stays unchanged.
            try
            {
                await _classifyViewModel.Classifier.NextImage();
            }
            catch (Exception)
            {
            }
        }

        public string Expression { get; set; }

        /// <summary>
        /// Reads EnableNext directly; setting EnableNext raises no change notification here.
        /// </summary>
        private bool CanNextImage()
        {
            return EnableNext;
        }
    }
}
