using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Undo;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    /// <summary>
    /// Class to undo image unlabeling.
    /// </summary>
    public class UndoUnlabelImages : IUndoAction
    {
        /// <summary>
        /// The cell handle.
        /// </summary>
        private IAutoLearnClassifierHandle _classifierHandle;

        /// <summary>
        /// The original class label.
        /// </summary>
        private string _classLabel;

        /// <summary>
        /// The ids of the unlabeled images.
        /// </summary>
        private string[] _ids;

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoUnlabelImages"/> class. Cannot be null.
        /// </summary>
        public UndoUnlabelImages(IAutoLearnClassifierHandle classifierHandle, List<AutoLearnClassifyImage> images)
        {
            // The list must hold at least one image. The label to restore is taken from the first
            // image, so Undo gives every image that label.
            var firstImage = images[0];
            _classifierHandle = classifierHandle;
            _classLabel = firstImage.Label;
            // Ids are stored so each step finds the images in the classifier's current list.
            _ids = images.Select(img => img.ImageId).ToArray();
        }

        /// <summary>
        /// Gets the localized text title for the action.
        /// </summary>
        /// <value>
        /// The localized text.
        /// </value>
        string IUndoAction.Text => string.Format(Resources.UnlabelImagesArg, _classLabel);

        /// <summary>
        /// Perform the action.
        /// </summary>
        async Task IUndoAction.Do()
        {
            await ((IUndoAction)this).Redo();
        }

        /// <summary>
        /// Redo the action.
        /// </summary>
        async Task IUndoAction.Redo()
        {
            var autoLearnClassifier = _classifierHandle.GetAutoLearnClassifier();

            if (autoLearnClassifier != null)
            {
                var selectedImages = autoLearnClassifier.GetImagesFromIds(_ids);
                await autoLearnClassifier._DoUnlabelImages(selectedImages);
            }
        }

        /// <summary>
        /// Save the state of the action.
        /// </summary>
        Task IUndoAction.SaveState()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Undo the action.
        /// </summary>
        async Task IUndoAction.Undo()
        {
            var autoLearnClassifier = _classifierHandle.GetAutoLearnClassifier();

            if (autoLearnClassifier != null)
            {
                var selectedImages = autoLearnClassifier.GetImagesFromIds(_ids);
                // Undo relabels the images with the single saved label.
                await autoLearnClassifier._DoRelabelImages(selectedImages, _classLabel);
            }
        }
    }
}
