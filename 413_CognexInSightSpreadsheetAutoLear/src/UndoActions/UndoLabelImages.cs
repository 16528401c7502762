using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Undo;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    /// <summary>
    /// Class to undo image labeling.
    /// </summary>
    public class UndoLabelImages : IUndoAction
    {
        /// <summary>
        /// The cell handle.
        /// </summary>
        private IAutoLearnClassifierHandle _classifierHandle;

        /// <summary>
        /// Determines if the image was labeled before.
        /// </summary>
        private bool _isLabeled;

        /// <summary>
        /// The original class label.
        /// </summary>
        private string _oldClassLabel;

        /// <summary>
        /// The new class label.
        /// </summary>
        private string _newClassLabel;

        /// <summary>
        /// The ids of the labeled images.
        /// </summary>
        private string[] _ids;

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoLabelImages"/> class. Cannot be null.
        /// </summary>
        public UndoLabelImages(IAutoLearnClassifierHandle classifierHandle, List<AutoLearnClassifyImage> images, string newClassLabel)
        {
            // The list must hold at least one image. The previous label and labeled state are
            // taken from the first image only, so Undo gives every image that one label.
            var firstImage = images[0];
            _classifierHandle = classifierHandle;
            _isLabeled = firstImage.IsLabeled;
            _oldClassLabel = firstImage.Label;
            _newClassLabel = newClassLabel;
            // Ids are stored rather than image objects so each step can find the images in the
            // classifier's current list.
            _ids = images.Select(img => img.ImageId).ToArray();
        }

        /// <summary>
        /// Gets the localized text title for the action.
        /// </summary>
        /// <value>
        /// The localized text.
        /// </value>
        string IUndoAction.Text => string.Format(Resources.LabelImagesArgs, _isLabeled ? _oldClassLabel : Resources.Unlabeled, _newClassLabel);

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
                await autoLearnClassifier._DoRelabelImages(selectedImages, _newClassLabel);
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

                // Images that had no label are unlabeled again rather than given the first image's
                // old label.
                if (_isLabeled)
                {
                    await autoLearnClassifier._DoRelabelImages(selectedImages, _oldClassLabel);
                }
                else
                {
                    await autoLearnClassifier._DoUnlabelImages(selectedImages);
                }
            }
        }
    }
}
