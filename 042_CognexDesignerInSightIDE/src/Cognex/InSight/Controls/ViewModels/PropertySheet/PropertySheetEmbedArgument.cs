using Cognex.InSight.Internal;
namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// An argument about to be embedded into a cell of the sheet, with the edit that embedding writes.
    /// </summary>
    public class PropertySheetEmbedArgument
    {
        /// <summary>The argument being embedded.</summary>
        public PropertySheetArgViewModel Argument { get; set; }

        /// <summary>The undoable edit written into the cell; null when the argument has nothing to embed.</summary>
        public IUndoPropertyAction EmbedAction { get; set; }
    }
}
