using System.Threading.Tasks;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Undo;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    /// <summary>
    /// Class to undo renaming a class.
    /// </summary>
    public class UndoRenameClass : IUndoAction
    {
        /// <summary>
        /// The cell handle.
        /// </summary>
        private IAutoLearnClassifierHandle _classifierHandle;

        /// <summary>
        /// The old class name.
        /// </summary>
        private string _oldClassName;

        /// <summary>
        /// The new class name.
        /// </summary>
        private string _newClassName;

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoRenameClass"/> class. Cannot be null.
        /// </summary>
        public UndoRenameClass(IAutoLearnClassifierHandle handle, string oldClassName, string newClassName)
        {
            _classifierHandle = handle;
            // Both names are stored so Undo can rename in the opposite direction.
            _oldClassName = oldClassName;
            _newClassName = newClassName;
        }

        /// <summary>
        /// Gets the localized text title for the action.
        /// </summary>
        /// <value>
        /// The localized text.
        /// </value>
        string IUndoAction.Text => string.Format(Resources.RenameClass, _oldClassName, _newClassName);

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
                // Rename the class
                await autoLearnClassifier._RenameClass(_oldClassName, _newClassName);
            }
        }

        /// <summary>
        /// Save the state of the action.
        /// </summary>
        Task IUndoAction.SaveState()
        {
            // No save needed for this action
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
                // Rename the class back
                await autoLearnClassifier._RenameClass(_newClassName, _oldClassName);
            }
        }
    }
}
