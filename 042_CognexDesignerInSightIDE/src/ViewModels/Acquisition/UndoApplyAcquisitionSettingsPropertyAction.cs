using System;
using System.Globalization;
using Cognex.InSight;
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
    }
}
