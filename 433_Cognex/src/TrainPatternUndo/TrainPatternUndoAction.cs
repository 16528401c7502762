/*
 * Pairs a wrapped undo action with a parent so each call also runs the parent's matching step,
 * awaiting one before starting the other.
 */
using System;
using System.Threading.Tasks;

using Cognex.Common;
using Cognex.InSight.EasyBuilder.ViewModels.Steps.Inspect.Tools;
using Cognex.InSight.Undo;

namespace TrainPatternUndo
{
    #region "UndoTrainPatternWrapperAction"

    internal class TrainPatternUndoAction : IUndoAction
    {
        public TrainPatternUndoAction(UndoTrainPattern newParent, IUndoAction wrappedAction)
        {
            trainParent = newParent;
            action = wrappedAction;
        }

        public string Text => action.Text;

        /// <summary>
        /// The wrapped action runs before the parent; Redo uses the same order.
        /// </summary>
        public async Task Do()
        {
            await action.Do();
            await trainParent.Do();
        }

        /// <summary>
        /// Steps run in reverse of Do, so the parent is undone before the wrapped action.
        /// </summary>
        public async Task Undo()
        {
            await trainParent.Undo();
            await action.Undo();
        }

        public async Task Redo()
        {
            await action.Redo();
            await trainParent.Redo();
        }

        /// <summary>
        /// The parent's state is saved before the wrapped action's.
        /// </summary>
        public async Task SaveState()
        {
            await trainParent.SaveState();
            await action.SaveState();
        }

        private readonly UndoTrainPattern trainParent;
        private readonly IUndoAction action;
    }
    #endregion
}
