/*
 * Undo action for switching one class between pass and fail for the tool result. It stores the
 * class label and the target state; Do and Redo apply that state and Undo applies its opposite,
 * each through the classifier fetched from the handle at call time. A null classifier turns any
 * step into a no-op.
 */
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Undo;
using System.Threading.Tasks;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    /// <summary>
    /// Used when the user changes a result to pass/fail
    /// </summary>
    public class UndoEditToolFailClass : IUndoAction
    {
        private readonly IAutoLearnClassifierHandle _classifierHandle;
        private readonly string _classLabel;
        private readonly bool _isFail;

        public UndoEditToolFailClass(IAutoLearnClassifierHandle classifierHandle, string classLabel, bool isFail)
        {
            _classifierHandle = classifierHandle;
            _classLabel = classLabel;
            _isFail = isFail;
        }

        /// <summary>
        /// Names the target state; e.g. label A with isFail true formats A with Resources.Fail.
        /// </summary>
        public string Text => string.Format(Resources.SetClassToolResultFormat, _classLabel, _isFail ? Resources.Fail : Resources.Pass);

        public async Task SaveState()
        {
            await Task.CompletedTask;
        }

        public async Task Do()
        {
            await SetIsFail(_isFail);
        }

        public async Task Redo()
        {
            await SetIsFail(_isFail);
        }

        public async Task Undo()
        {
            // No earlier state is saved, so Undo takes the prior state to be the opposite of
            // _isFail.
            await SetIsFail(!_isFail);
        }

        private async Task SetIsFail(bool isFail)
        {
            var classifier = _classifierHandle.GetAutoLearnClassifier();
            if (classifier == null)
                return;

            await classifier._ToggleFailClass(_classLabel, isFail);
        }
    }
}
