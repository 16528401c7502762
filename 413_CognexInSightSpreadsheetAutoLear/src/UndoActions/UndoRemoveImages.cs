using System.Linq;
using System.Threading.Tasks;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Undo;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    /// <summary>
    /// Class to undo removing an image.
    /// </summary>
    public class UndoRemoveImages : IUndoAction
    {
        /// <summary>
        /// The Insight.
        /// </summary>
        private SolmetorInSight _insight;

        /// <summary>
        /// The cell handle.
        /// </summary>
        private IAutoLearnClassifierHandle _classifierHandle;

        /// <summary>
        /// The removed images for undo.
        /// </summary>
        private string[] _removedIds;
        
        /// <summary>
        /// The original user's cell.
        /// </summary>
        private byte[] _originalCell;

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoRemoveImages"/> class. Cannot be null.
        /// </summary>
        /// <param name="insight">The Insight.</param>
        /// <param name="handle">The cell handle.</param>
        /// <param name="images">The removed images for undo.</param>
        public UndoRemoveImages(SolmetorInSight insight, IAutoLearnClassifierHandle handle,  System.Collections.Generic.IEnumerable<AutoLearnClassifyImage> images)
        {
            _insight = insight;
            _classifierHandle = handle;
            // Ids are captured when the action is built, before Do removes the images, because the
            // image objects cannot be looked up after removal.
            _removedIds = images.Select(img => img.ImageId).ToArray();
        }

        /// <summary>
        /// Gets the localized text title for the action.
        /// </summary>
        /// <value>
        /// The localized text.
        /// </value>
        string IUndoAction.Text => Resources.RemoveImages;

        /// <summary>
        /// Perform the action.
        /// </summary>
        async Task IUndoAction.Do()
        {
            // Remove the images
            var autoLearnClassifier = _classifierHandle.GetAutoLearnClassifier();

            if (autoLearnClassifier != null)
            {
                // Do and Redo both remove the images, so the state saved before Do also serves a
                // redo followed by another undo.
                var imagesToDelete = autoLearnClassifier.GetImagesFromIds(_removedIds);
                await autoLearnClassifier._DoRemoveSelectedImages(imagesToDelete, Resources.SelectedImages);
            }
        }

        /// <summary>
        /// Redo the action.
        /// </summary>
        async Task IUndoAction.Redo()
        {
            // Remove the images again
            var autoLearnClassifier = _classifierHandle.GetAutoLearnClassifier();

            if (autoLearnClassifier != null)
            {
                var imagesToDelete = autoLearnClassifier.GetImagesFromIds(_removedIds);
                await autoLearnClassifier._DoRemoveSelectedImages(imagesToDelete, Resources.SelectedImages);
            }
        }

        /// <summary>
        /// Save the state of the action.
        /// </summary>
        async Task IUndoAction.SaveState()
        {
            SolmetorCellLocation cellLocation = _classifierHandle.GetCellLocation();
            if (cellLocation.IsValid)
            {
                // This snapshot is taken before removal and is the only data Undo uses to bring
                // the images back.
                this._originalCell = await _insight.CogSocket.Sheet.CopyCellsAsync(new SolmetorCellRange(cellLocation));
            }
        }

        /// <summary>
        /// Undo the action.
        /// </summary>
        async Task IUndoAction.Undo()
        {
            var classifier = _classifierHandle.GetAutoLearnClassifier();
            SolmetorCellLocation userCellLocation = _classifierHandle.GetCellLocation();
            // The blocking operation covers both the paste and the refresh. With a null classifier
            // or progress manager, the using statement gets null and nothing is blocked.
            using (classifier?.OperationProgressManager?.StartBlockingOperation(Resources.UndoRemoveImages))
            {
                if (classifier != null && userCellLocation.IsValid)
                {
                    // The removed images are restored by pasting the saved cell, not by importing
                    // them again.
                    await this._insight.CogSocket.Sheet.InternalPasteCellsAsync(new SolmetorCellRange(userCellLocation), _originalCell, false, true);
                    // Refresh reloads the images from the restored cell so the lists show them
                    // again.
                    await classifier.Refresh();
                }
            }
        }
    }
}
