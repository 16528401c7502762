namespace Cognex.InSight
{
    /// <summary>
    /// The undoable edit of embedding a property sheet argument into a cell: the expression written (redo) and
    /// the one that puts the argument's former value back (undo).
    /// </summary>
    public interface IUndoPropertyAction
    {
        /// <summary>The name of the function's argument that is embedded.</summary>
        string ArgumentName { get; }

        /// <summary>The expression the embedding writes.</summary>
        string RedoExpression { get; }

        /// <summary>The expression that undoes the embedding.</summary>
        string UndoExpression { get; }
    }
}
