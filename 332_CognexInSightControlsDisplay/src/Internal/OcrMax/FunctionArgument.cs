using System;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Globalization;
    using Cognex.InSight.Internal;

    /// <summary>
    /// FunctionArgument is an abstract class that represents the base of OCR Max data model.
    /// All classes that inherit from FunctionArgument will represent particular value types
    /// for the OCR function.  Each argument might be correlated to a UI control (which uses
    /// IFunctionArgumentControl) in order to provide a visual representation of an argument.
    /// </summary>
    internal abstract class FunctionArgument : IFunctionArgument
    {
        /// <summary>
        /// Creates a new FunctionArgument-based object from a SOLMETOR FunctionArg object.
        /// </summary>
        /// <param name="argument"></param>
        /// <returns>Returns a new FunctionArgument-based object.</returns>
        public static FunctionArgument Create(SolmetorFunctionArg argument)
        {
            // Unknown argument types yield null rather than throwing, so callers must check the
            // result before use.
            switch (argument.Type)
            {
                case SolmetorFunctionArgTypes.Bool:
                    return new BooleanArgument(argument);
                case SolmetorFunctionArgTypes.Int:
                    return new IntegerArgument(argument);
                case SolmetorFunctionArgTypes.Float:
                    return new FloatArgument(argument);
                case SolmetorFunctionArgTypes.String:
                    return new StringArgument(argument);
                case SolmetorFunctionArgTypes.Enum:
                    return new EnumArgument(argument);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Creates a new function argument from a cognex function and an argument's help id.
        /// </summary>
        /// <param name="function">The cognex function</param>
        /// <param name="helpId">The id of the argument</param>
        /// <returns>The new argument.</returns>
        public static FunctionArgument Create(SolmetorFunction function, int helpId)
        {
            // If several arguments share the help id, the loop keeps going and the last match
            // wins.
            SolmetorFunctionArg argument = null;
            for (int i = 0; i < function.NumberOfArgs; i++)
            {
                SolmetorFunctionArg arg = function.GetArg(i);
                if (arg.HelpID == helpId)
                    argument = arg;
            }

            // A help id with no matching argument yields null, the same as an unsupported type.
            if (null == argument)
            {
                return null;
            }

            return FunctionArgument.Create(argument);
        }

        #region Constructors

        /// <summary>
        /// FunctionArgument constructor.
        /// </summary>
        /// <param name="argument">The function argument</param>
        protected FunctionArgument(SolmetorFunctionArg argument)
        {
            this.FunctionArg = argument;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The function argument object this object was created from.
        /// </summary>
        public SolmetorFunctionArg FunctionArg { get; private set; }

        /// <summary>
        /// The name of this function argument.
        /// </summary>
        public string Name
        {
            get { return this.FunctionArg.Name; }
        }

        /// <summary>
        /// The index of the function this argument applies to.
        /// </summary>
        public int FunctionIndex
        {
            get { return this.FunctionArg.Index; }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Notifies interested clients that this arguments value has changed.
        /// No args are passed to the event, clients are bound to query this object
        /// for its updated value.
        /// </summary>
        public event EventHandler ValueChanged;

        #endregion

        #region Public Methods
    
        /// <summary>
        /// Updates the expression with the specified value of this argument.
        /// Note that the companion methods ArgumentExpression should be implemented
        /// by inheritors of this class to provide the expression for this argument's
        /// value.
        /// </summary>
        /// <param name="expression">The expression to modify.</param>
        /// <returns>The updated argument list string.</returns>
        public abstract string UpdateExpression(string expression);

        /// <summary>
        /// Updates the value of this argument based on the passed in expression.
        /// </summary>
        /// <param name="expression">The expression to base this arguments value on.</param>
        public abstract void UpdateValue(string expression);

        /// <summary>
        /// The string expression for this arguments given argument value.  This function should
        /// provide the argument expression without any of the argument function calls
        /// provided, that part gets handled via UpdateExpression.
        /// </summary>
        public abstract string ArgumentExpression { get; }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Converts from a string to a boolean expression response.
        /// </summary>
        /// <param name="expression">The expression containing the argument</param>
        /// <returns>Boolean representation of the argument</returns>
        protected bool GetValueAsBoolean(string expression)
        {
            // Any nonzero number counts as true, so "2" or "-1" read as true; a missing or
            // unparsable argument falls back to the default value.
            int value = GetValueAsInteger(expression);
            return value != 0;
        }

        /// <summary>
        /// Converts from a string to a numeric expression response.
        /// </summary>
        /// <param name="expression">The expression containing the argument</param>
        /// <returns>Numeric representation of the argument</returns>
        protected int GetValueAsInteger(string expression)
        {
            try
            {
                // Any failure, whether from locating the argument or parsing it, lands in the
                // catch and returns the argument's default value.
                string argument = SolmetorParse.FindArg(expression, FunctionArg.Index);
                // The invariant culture keeps parsing independent of the user's locale, matching
                // how values are written back. A decimal such as "2.5" fails here and gives the
                // default.
                int result = int.Parse(argument, CultureInfo.InvariantCulture);
                return result;
            }
            catch
            {
                // The default is returned as it stands, even if it lies outside MinVal and MaxVal;
                // the Value setters in the derived classes clamp it later.
                return FunctionArg.DefaultValue;
            }
        }

        /// <summary>
        /// Converts from a string to a numeric expression response.
        /// </summary>
        /// <param name="expression">The expression containing the argument</param>
        /// <returns>Numeric representation of the argument</returns>
        protected float GetValueAsFloat(string expression)
        {
            try
            {
                string argument = SolmetorParse.FindArg(expression, FunctionArg.Index);
                // The invariant culture means "1.5" always parses with a dot, whatever the
                // locale's decimal separator.
                float result = float.Parse(argument, CultureInfo.InvariantCulture);
                return result;
            }
            catch
            {
                // The default value is widened from int to float, so a float argument's default is
                // always a whole number.
                return FunctionArg.DefaultValue;
            }
        }

        /// <summary>
        /// Converts from a string to a string expression response.
        /// </summary>
        /// <param name="expression">The expression containing the argument</param>
        /// <returns>String representation of the argument</returns>
        protected string GetValueAsString(string expression)
        {
            try
            {
                string argument = SolmetorParse.FindArg(expression, FunctionArg.Index);
                argument = UnquoteString(argument);
                return argument;
            }
            catch
            {
                // A missing argument reads as an empty string rather than null.
                return string.Empty;
            }
        }

        /// <summary>
        /// Wraps double quotes around the value.
        /// </summary>
        /// <param name="value">The value to wrap double quotes around.</param>
        /// <returns>The wrapped string value.</returns>
        protected static string QuoteString(string value)
        {
            // Quotes or other special characters already inside the value are not escaped, so the
            // wrapped text is the value verbatim.
            return string.Format("\"{0}\"", value);
        }

        /// <summary>
        /// Removes double quotes from around the value, if they are present.
        /// </summary>
        /// <param name="value">The string to remove double quotes from.</param>
        /// <returns>The unquoted string value.</returns>
        protected static string UnquoteString(string value)
        {
            // A null or one-character value is returned unchanged, so a lone quote character is
            // never stripped down to an empty string.
            if ((null == value) || (value.Length <= 1))
                return value;

            // Exactly one quote is removed from each end. For example, "\"abc\"" becomes "abc" and
            // "\"\"" becomes empty.
            if ((value[0] == '\"') && (value[value.Length - 1] == '\"'))
                return value.Substring(1, value.Length - 2);

            return value;
        }

        /// <summary>
        /// Fires the ValueChanged event.
        /// </summary>
        protected void FireValueChanged()
        {
            // Handlers are invoked only when at least one is subscribed; the event carries no
            // data, so handlers read the new value from the sender.
            if (null != this.ValueChanged)
            {
                this.ValueChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
