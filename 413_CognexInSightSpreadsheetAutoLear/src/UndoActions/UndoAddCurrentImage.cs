/*
 * Undo action for labeling the current image into a class. Do labels through the classifier, keeps
 * the returned image id, and then snapshots the classifier's sheet cell with CopyCellsAsync; Redo
 * pastes that snapshot back and refreshes the classifier rather than labeling again, and Undo
 * removes the image found by the saved id. Do must run before Undo or Redo, since both rely on the
 * id and cell data it stores.
 */
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.PropertySheets.AutoLearn;
using Cognex.InSight.Undo;
using System;
using System.Threading.Tasks;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    public class UndoAddCurrentImage : IUndoAction
    {
        private SolmetorInSight _insight;
        private IAutoLearnClassifierHandle _classifierHandle;

        private AutoLearnClassViewModel _classViewModel;
        string _imageId;

        private byte[] _updatedCell;

        public UndoAddCurrentImage(SolmetorInSight insight,
                                  IAutoLearnClassifierHandle classifierHandle,
                                  AutoLearnClassViewModel classViewModel)
        {
            _insight = insight;
            _classifierHandle = classifierHandle;
            _classViewModel = classViewModel;
        }

        string IUndoAction.Text => string.Format(Resources.AddImage, _classViewModel.ClassName);

        async Task IUndoAction.Do()
        {
            var classifier = _classifierHandle.GetAutoLearnClassifier();
            if (classifier != null)
            {
                // The returned id is the only link Undo has for finding the image again.
                _imageId = await classifier._LabelCurrentImage(_classViewModel);

                var cellLocation = _classifierHandle.GetCellLocation();
                // With an invalid location no snapshot is taken, leaving _updatedCell null for
                // Redo.
                if (cellLocation.IsValid)
                {
                    // Copied after labeling, so the snapshot holds the cell state with the image
                    // already labeled.
                    _updatedCell = await _insight.CogSocket.Sheet.CopyCellsAsync(new SolmetorCellRange(cellLocation));
                }
            }
        }

        async Task IUndoAction.Redo()
        {
            var classifier = _classifierHandle.GetAutoLearnClassifier();
            var classifierLoc = _classifierHandle.GetCellLocation();
            // Redo needs both a classifier and a valid cell location; otherwise it does nothing.
            if ((classifier != null) && (classifierLoc.IsValid))
            {
                await _insight.CogSocket.Sheet.InternalPasteCellsAsync(new SolmetorCellRange(classifierLoc), _updatedCell, false, true);
                // Refresh follows the paste so the classifier picks up the restored cell.
                await classifier.Refresh();
            }
        }

        Task IUndoAction.SaveState()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        async Task IUndoAction.Undo()
        {
            var classifier = _classifierHandle.GetAutoLearnClassifier();
            if (classifier != null)
            {
                // The single saved id is wrapped in an array to fit the id-list lookup.
                var images = classifier.GetImagesFromIds(new[] { _imageId });
                await classifier._DoRemoveSelectedImages(images, Resources.UndoAddImage);
            }
        }
    }
}
