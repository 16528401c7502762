using System.Collections.Generic;
using System.Threading.Tasks;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Undo;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    /// <summary>
    /// Class to undo an import event.
    /// </summary>
    public class UndoImport : IUndoAction
    {
        /// <summary>
        /// The cell handle.
        /// </summary>
        private IAutoLearnClassifierHandle _classifierHandle;

        /// <summary>
        /// The names of the imported images.
        /// </summary>
        private List<string> _fileNames;

        /// <summary>
        /// The ids of the imported images.
        /// </summary>
        private string[] _newIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="UndoImport"/> class. Cannot be null.
        /// </summary>
        public UndoImport(IAutoLearnClassifierHandle handle, List<string> fileNames)
        {
            // The handle is kept rather than the classifier, so each step fetches the current
            // classifier when it runs.
            _classifierHandle = handle;
            _fileNames = fileNames;
        }

        /// <summary>
        /// Gets the localized text title for the action.
        /// </summary>
        /// <value>
        /// The localized text.
        /// </value>
        string IUndoAction.Text => Resources.Import;

        /// <summary>
        /// Perform the action.
        /// </summary>
        async Task IUndoAction.Do()
        {
            // The first import also records the new image ids that Undo later removes.
            await ImportImages();
        }

        /// <summary>
        /// Redo the action.
        /// </summary>
        async Task IUndoAction.Redo()
        {
            try
            {
                await ImportImages();
            }
            catch (UndoActionCanceledException)
            {
                // A cancelled redo imports nothing, so the id list is emptied and a later Undo
                // removes no images.
                _newIds = new string[] { };
            }
        }

        /// <summary>
        /// Import the images back in.
        /// </summary>
        /// <returns></returns>
        private async Task ImportImages()
        {
            var autoLearnClassifier = _classifierHandle.GetAutoLearnClassifier();

            if (autoLearnClassifier != null)
            {
                // These ids, not the file names, identify what Undo removes. If the classifier is
                // null, the ids from the previous run are kept.
                _newIds = await autoLearnClassifier._DoImportImages(_fileNames);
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
                // Images are looked up by id on each undo because earlier image objects may have
                // been replaced after a redo.
                var imagesToDelete = autoLearnClassifier.GetImagesFromIds(_newIds);
                await autoLearnClassifier._DoRemoveSelectedImages(imagesToDelete, Resources.UndoImport);
            }
        }
    }
}
