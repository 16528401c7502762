namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// The undoable edit of embedding an argument into a cell: the expression written (redo) and the one that
    /// puts the argument's former value back (undo).
    /// </summary>
    public abstract class PropertySheetEmbedAction
    {
        protected PropertySheetEmbedAction(string argumentName)
        {
            ArgumentName = argumentName;
        }

        /// <summary>The name of the function's argument that is embedded.</summary>
        public string ArgumentName { get; }

        /// <summary>The expression the embedding writes.</summary>
        public abstract string RedoExpression { get; }

        /// <summary>The expression that undoes the embedding.</summary>
        public abstract string UndoExpression { get; }
    }
}
