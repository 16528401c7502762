using System;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Globalization;
    using Cognex.InSight.Internal;

    /// <summary>
    /// Float representation of an OCR Max function argument.
    /// </summary>
    internal class FloatArgument : FunctionArgument, IScalarFunctionArgument<float>
    {
        /// <summary>
        /// Float constructor.
        /// </summary>
        /// <param name="argument">The function argument to create this float from.</param>
        public FloatArgument(SolmetorFunctionArg argument)
            : base(argument)
        {
            // The default is assigned to the field directly, so the setter's clamp is skipped
            // here.
            this.mValue = this.DefaultValue;
        }

        #region Public Properties

        /// <summary>
        /// This arguments value as a float.
        /// </summary>
        public new float Value
        {
            get
            {
                return this.mValue;
            }
            set
            {
                // The value is clamped to MinVal and MaxVal; comparisons with NaN are always
                // false, so a NaN value passes through both checks.
                if (value < this.MinimumValue)
                {
                    value = this.MinimumValue;
                }

                if (value > this.MaximumValue)
                {
                    value = this.MaximumValue;
                }

                // A NaN never equals itself, so assigning NaN always stores it and fires the
                // event.
                if (this.mValue != value)
                {
                    this.mValue = value;
                    this.FireValueChanged();
                }
            }
        }

        /// <summary>
        /// The minimum value this float can take.
        /// </summary>
        public float MinimumValue
        {
            get
            {
                return this.FunctionArg.MinVal;
            }
        }

        /// <summary>
        /// The maximum value this float can take.
        /// </summary>
        public float MaximumValue
        {
            get
            {
                return this.FunctionArg.MaxVal;
            }
        }

        /// <summary>
        /// The default value of this argument.
        /// </summary>
        public float DefaultValue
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
                // The format keeps at most three decimals, so 1.23456 is written as "1.235" and
                // 2.0 as "2". Written values can therefore differ slightly from the stored value.
                return this.mValue.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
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
            string arg = this.ArgumentExpression;

            return SolmetorParse.ReplaceArg(expression, this.FunctionArg.Index, arg);
        }

        /// <summary>
        /// Updates the value of this function argument based on the passed
        /// in expression.
        /// </summary>
        /// <param name="expression">The expression to use to calculate our current value.</param>
        public override void UpdateValue(string expression)
        {
            this.Value = this.GetValueAsFloat(expression);
        }


        #endregion

        #region Private Data Members

        private float mValue = 0;

        #endregion
    }
}
