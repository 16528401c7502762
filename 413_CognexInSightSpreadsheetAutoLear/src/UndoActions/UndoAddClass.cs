/*
 * Undo action for adding a class: Do and Redo add the named class through the classifier obtained
 * from the handle, and Undo looks the class up by name and deletes it. The classifier is fetched
 * fresh from the handle for each step, and each step does nothing when the handle returns null.
 * SaveState records nothing, so the stored class name is the only state kept.
 */
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.Properties;
using Cognex.InSight.Undo;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.UndoActions
{
    public class UndoAddClass : IUndoAction
    {
        private SolmetorInSight _insight;
        private IAutoLearnClassifierHandle _classifierHandle;
        private string _className;

        public UndoAddClass(SolmetorInSight insight,
                                  IAutoLearnClassifierHandle handle,
                                  string className)
        {
            _insight = insight;
            _classifierHandle = handle;
            _className = className;
        }

        string IUndoAction.Text => string.Format(Resources.AddClass, _className);

        async Task IUndoAction.Do()
        {
            // Do shares Redo's path, so the first add and every repeated add run the same code.
            await ((IUndoAction)this).Redo();
        }

        async Task IUndoAction.Redo()
        {
            var classifier = _classifierHandle.GetAutoLearnClassifier();
            if(classifier != null)
            {
                await classifier._AddClass(_className);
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
                // Matched by exact, case-sensitive name; if the class has since been renamed or
                // removed, Undo does nothing.
                var c = classifier.Classes.FirstOrDefault(x => x.ClassName == _className);
                if(c != null)
                {
                    await classifier._DoDeleteClass(c, null);
                }
            }
        }
    }
}
