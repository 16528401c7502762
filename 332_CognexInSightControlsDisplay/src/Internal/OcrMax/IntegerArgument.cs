using System;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Globalization;
    using Cognex.InSight.Internal;

    /// <summary>
    /// Integer representation of an OCR Max function argument.
    /// </summary>
    internal class IntegerArgument : FunctionArgument, IScalarFunctionArgument<int>
    {
        /// <summary>
        /// Integer constructor.
        /// </summary>
        /// <param name="argument">The function argument to create this integer from.</param>
        public IntegerArgument(SolmetorFunctionArg argument)
            : base(argument)
        {
            // The default is assigned straight to the field, bypassing the clamp in the setter, so
            // the initial value may lie outside the range.
            this.mValue = this.DefaultValue;
        }

        #region Public Properties

        /// <summary>
        /// This arguments value as an integer.
        /// </summary>
        public new int Value
        {
            get
            {
                return this.mValue;
            }
            set
            {
                // The value is clamped rather than rejected. For example, with MinVal 1.2 and
                // MaxVal 9.8 the range is 2 to 9, so 0 becomes 2 and 15 becomes 9.
                if (value < this.MinimumValue)
                {
                    value = this.MinimumValue;
                }

                if (value > this.MaximumValue)
                {
                    value = this.MaximumValue;
                }

                // ValueChanged fires only when the clamped value differs, so an out-of-range input
                // that clamps to the current value is silent.
                if (this.mValue != value)
                {
                    this.mValue = value;
                    this.FireValueChanged();
                }
            }
        }

        /// <summary>
        /// The minimum value this integer can take.
        /// </summary>
        public int MinimumValue
        {
            get
            {
                // Rounding up keeps the integer minimum within the float range; 1.2 gives 2.
                return (int)Math.Ceiling(this.FunctionArg.MinVal);
            }
        }

        /// <summary>
        /// The maximum value this integer can take.
        /// </summary>
        public int MaximumValue
        {
            get
            {
                // Rounding down keeps the integer maximum within the float range; 9.8 gives 9.
                return (int)Math.Floor(this.FunctionArg.MaxVal);
            }
        }

        /// <summary>
        /// The default value of this argument.
        /// </summary>
        public int DefaultValue
        {
            get
            {
                return this.FunctionArg.DefaultValue;
            }
        }

        /// <summary>
        /// The argument expression string for this numeric.
        /// </summary>
        public override string ArgumentExpression
        {
            get
            {
                // Invariant culture output matches the invariant parse in GetValueAsInteger.
                return this.mValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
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
            return SolmetorParse.ReplaceArg(expression, this.FunctionArg.Index, updatedArgument);
        }
        
        /// <summary>
        /// Updates the value of this function argument based on the passed
        /// in expression.
        /// </summary>
        /// <param name="expression">The expression to use to calculate our current value.</param>
        public override void UpdateValue(string expression)
        {
            this.Value = this.GetValueAsInteger(expression);
        }


        #endregion

        #region Private Data Members

        private int mValue = 0;

        #endregion
    }
}
