using System;
using System.Threading.Tasks;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Undo;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    /// <summary>
    /// Class to undo removing a class.
    /// </summary>
    public class UndoRemoveClass : IUndoAction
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
        /// View model for the image label that was deleted.
        /// </summary>
        private AutoLearnClassViewModel _item;

        /// <summary>
        /// Callback to confirm operation.
        /// </summary>
        private Func<string, Task<bool>> _confirmationCallback;

        /// <summary>
        /// The original user's cell.
        /// </summary>
        private byte[] _originalCell;

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoRemoveClass"/> class. Cannot be null.
        /// </summary>
        /// <param name="insight">The Insight.</param>
        /// <param name="handle">The cell handle.</param>
        /// <param name="item">View model for the image label that was deleted.</param>
        /// <param name="confirmationCallback">Callback to confirm operation.</param>
        public UndoRemoveClass(SolmetorInSight insight, IAutoLearnClassifierHandle handle, AutoLearnClassViewModel item,Func<string, Task<bool>> confirmationCallback)
        {
            _insight = insight;
            _classifierHandle = handle;
            _item = item;
            _confirmationCallback = confirmationCallback;
        }

        /// <summary>
        /// Gets the localized text title for the action.
        /// </summary>
        /// <value>
        /// The localized text.
        /// </value>
        string IUndoAction.Text => string.Format(Resources.RemoveClass, _item.ClassName);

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
                // Removal runs through the same path on Do and Redo. Undo does not reverse it
                // class by class; it restores the saved cell.
                await autoLearnClassifier._DoDeleteClass(this._item, null);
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
                // The whole cell is copied before the class is removed. If the cell location is
                // not valid, no copy is taken and the saved cell stays null.
                _originalCell = await this._insight.CogSocket.Sheet.CopyCellsAsync(new SolmetorCellRange(cellLocation));
            }
        }

        /// <summary>
        /// Undo the action.
        /// </summary>
        async Task IUndoAction.Undo()
        {
            var classifier = _classifierHandle.GetAutoLearnClassifier();
            SolmetorCellLocation userCellLocation = _classifierHandle.GetCellLocation();
            // Undo runs only when there is a classifier and a valid cell location; otherwise it
            // does nothing.
            if (classifier != null && userCellLocation.IsValid)
            {
                // Pasting the saved cell restores the class together with its images and labels in
                // one step.
                await this._insight.CogSocket.Sheet.InternalPasteCellsAsync(new SolmetorCellRange(userCellLocation), _originalCell, false, true);
                // The view model is refreshed after the paste so the class list matches the
                // restored cell.
                await classifier.Refresh();
            }
        }
    }
}
