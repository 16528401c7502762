using System;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using Cognex.InSight.Internal;

    /// <summary>
    /// Strings representation of an OCR Max function argument.
    /// </summary>
    internal class StringArgument : FunctionArgument, IFunctionArgument<string>
    {
        /// <summary>
        /// String contructor.
        /// </summary>
        /// <param name="argument">The function argument this string represents.</param>
        public StringArgument(SolmetorFunctionArg argument)
            : base(argument)
        {
            // Starts empty; the argument's own default value is not used for strings.
            this.mValue = string.Empty;
        }

        /// <summary>
        /// Constructor for the string argument.
        /// </summary>
        /// <param name="argument">The cognex argument to refer to.</param>
        /// <param name="expression">The expression to use to build this string arg.</param>
        public StringArgument(SolmetorFunctionArg argument, string expression)
            : base(argument)
        {
            // The value comes from the expression; because mValue starts as string.Empty, the
            // event fires only if the parsed text is non-empty.
            this.UpdateValue(expression);
        }

        #region Public Properties

        /// <summary>
        /// The value of this function argument as a string.
        /// </summary>
        public new string Value
        {
            get
            {
                return this.mValue;
            }
            set
            {
                // String comparison is by content, so assigning equal text does not fire the
                // event.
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
        public string DefaultValue
        {
            get
            {
                // Always empty, regardless of the argument's own default value.
                return string.Empty;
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
                // The value is wrapped in quotes without escaping, so embedded quotes appear
                // verbatim in the expression.
                return FunctionArgument.QuoteString(this.mValue);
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
            // Quotes are stripped on read, so the stored value is the unquoted text that
            // ArgumentExpression re-quotes on write.
            this.Value = this.GetValueAsString(expression);
        }

        #endregion

        #region Private Data Members

        private string mValue = string.Empty;

        #endregion

    }
}
