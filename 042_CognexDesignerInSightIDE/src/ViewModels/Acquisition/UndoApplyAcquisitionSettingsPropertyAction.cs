using System;
using System.Globalization;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>
    /// Embeds an acquisition setting's edit into a cell; undoing puts the setting's former value back.
    /// </summary>
    /// <typeparam name="T">The type of the setting's value.</typeparam>
    public class UndoApplyAcquisitionSettingsPropertyAction<T> : IUndoPropertyAction
    {
        private readonly string newExpression;

        /// <param name="argumentName">The setting's argument.</param>
        /// <param name="cellAddress">The cell (or argument) the applied settings go to; empty for the edited one.</param>
        /// <param name="newExpression">The expression the embedding writes.</param>
        /// <param name="oldValue">The setting's value before the embedding.</param>
        public UndoApplyAcquisitionSettingsPropertyAction(string argumentName, string cellAddress, string newExpression, T oldValue)
        {
            ArgumentName = argumentName;
            CellAddress = cellAddress;
            this.newExpression = newExpression;
            OldValue = oldValue;
        }

        public string CellAddress { get; }

        public T OldValue { get; }

        public string ArgumentName { get; }

        public string RedoExpression => newExpression;

        public string UndoExpression => Convert.ToString(OldValue, CultureInfo.InvariantCulture);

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
