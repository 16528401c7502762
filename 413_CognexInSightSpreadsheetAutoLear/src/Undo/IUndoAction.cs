using System;
using System.Threading.Tasks;

namespace Cognex.InSight.Undo
{
    /// <summary>
    /// An undoable edit of the newer, asynchronous property sheets: SaveState runs before Do so that
    /// Undo has a state to go back to; Redo repeats the edit after an Undo.
    /// </summary>
    public interface IUndoAction
    {
        /// <summary>Description of the edit for the undo menu.</summary>
        string Text { get; }

        Task SaveState();

        Task Do();

        Task Redo();

        Task Undo();
    }

    /// <summary>
    /// Thrown from an undo step when the user cancels it part way (for example a dialog the step shows).
    /// </summary>
    public class UndoActionCanceledException : OperationCanceledException
    {
        public UndoActionCanceledException()
        {
        }

        public UndoActionCanceledException(string message) : base(message)
        {
        }
    }
}
