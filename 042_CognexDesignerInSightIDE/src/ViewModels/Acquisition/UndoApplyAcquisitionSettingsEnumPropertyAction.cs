using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>
    /// Embeds an enum acquisition setting into a cell as the apply-settings expression of the argument;
    /// undoing writes back the code and choices it had.
    /// </summary>
    public class UndoApplyAcquisitionSettingsEnumPropertyAction : IUndoPropertyAction
    {
        private readonly string expressionPrefix;

        /// <param name="argumentName">The setting's argument.</param>
        /// <param name="expressionPrefix">The expression's start, ending in the dot before the argument's name.</param>
        /// <param name="undoData">The setting's code and choices before the embedding.</param>
        public UndoApplyAcquisitionSettingsEnumPropertyAction(string argumentName, string expressionPrefix, EnumUndoParameters undoData)
        {
            ArgumentName = argumentName;
            this.expressionPrefix = expressionPrefix;
            UndoData = undoData;
        }

        public EnumUndoParameters UndoData { get; }

        public string ArgumentName { get; }

        public string RedoExpression => expressionPrefix + ArgumentName;

        public string UndoExpression => UndoData.Expression;

        public SolmetorInSight InSight { get; set; }

        public SolmetorCellLocation DropLocation { get; set; }

        public SolmetorCellRange[] ModifiedCells => new[] { ValuesRange };

        public SolmetorCellRange ValuesRange => new SolmetorCellRange(DropLocation.Row, DropLocation.Column, 1, 1);

        public int Cost => UndoAction.BaseCost;

        public string Text => ArgumentName;

        public void SaveState()
        { // the expression that undoes the embedding is given at construction
        }

        public void Do()
        {
            Redo();
        }

        public void Redo()
        {
            Put(RedoExpression);
        }

        public void Undo()
        {
            Put(UndoExpression);
        }

        private void Put(string expression)
        {
            InSight.CogSocket.Sheet.PutCellExpressionAsync(DropLocation, expression);
            InSight.CogSocket.Sheet.Run(true);
            InSight.MakeNewResult(true, true);
        }
    }
}
