using System;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using Cognex.InSight.Internal;

    /// <summary>
    /// BooleanArgument representation of an OCR Max function argument which
    /// is a boolean.
    /// </summary>
    internal class BooleanArgument : FunctionArgument, IFunctionArgument<bool>
    {
        /// <summary>
        /// Constructor for the BooleanArgument class.
        /// </summary>
        /// <param name="argument">The function argument this boolean represents.</param>
        public BooleanArgument(SolmetorFunctionArg argument)
            : base(argument)
        {
            // The starting value comes from the argument's default until UpdateValue is called.
            this.mValue = DefaultValue;
        }

        #region Public Properties

        /// <summary>
        /// The value of this function argument as a boolean.
        /// </summary>
        public new bool Value
        {
            get
            {
                return this.mValue;
            }
            set
            {
                // The event fires only on a real change, so setting the same value again is
                // silent.
                if (this.mValue != value)
                {
                    this.mValue = value;
                    this.FireValueChanged();
                }
            }
        }

        /// <summary>
        /// The default value of this argument.
        /// </summary>
        public bool DefaultValue
        {
            get
            {
                // Any nonzero default counts as true.
                return this.FunctionArg.DefaultValue != 0;
            }
        }

        /// <summary>
        /// The string expression for this argument.  This expression will only
        /// represent the argument value itself, not the argument function calls
        /// needed to properly build up an argument's position in a function call.
        /// </summary>
        public override string ArgumentExpression
        {
            get
            {
                // Written as 0 or 1, the same form GetValueAsBoolean reads back.
                if (!this.mValue)
                    return "0";
                else
                    return "1";
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the expression with the specified value of this argument.
        /// </summary>
        /// <param name="expression">The expression to modify.</param>
        /// <returns>The updated argument list string.</returns>
        public override string UpdateExpression(string expression)
        {
            string updatedArgument = this.ArgumentExpression;
            // Only this argument's position in the expression is replaced; the result is returned
            // and the value itself is not modified.
            return SolmetorParse.ReplaceArg(expression, this.FunctionArg.Index, updatedArgument);
        }

        /// <summary>
        /// Updates the value of this function argument based on the passed
        /// in expression.
        /// </summary>
        /// <param name="expression">The expression to use to calculate our current value.</param>
        public override void UpdateValue(string expression)
        {
            // Going through the Value setter raises ValueChanged only when the parsed value
            // differs from the current one.
            this.Value = this.GetValueAsBoolean(expression);
        }

        #endregion

        #region Private Data Members

        private bool mValue = false;

        #endregion
    }
}
