namespace Cognex.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// A generic class that returns a result value and a list of errors associated with the operation.
    /// </summary>
    /// <typeparam name="T">The type of the return value of the operation.</typeparam>
    /// <typeparam name="TErrorType">The Error type used to store information about errors.</typeparam>
    public class Result<T, TErrorType>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Result{T,TErrorType}" /> class.
        /// Initializes Errors to be an empty List.
        /// </summary>
        /// <param name="value">The value.</param>
        public Result(T value = default(T))
        {
            this.Value = value;
            this.Errors = new System.Collections.Generic.List<TErrorType>();
        }
            
        /// <summary>
        /// Gets the returned value of the operation if no errors occurred.
        /// </summary>
        public T Value { get; private set; }

        /// <summary>
        /// Gets a value indicating whether or not the result contains any errors.
        /// </summary>
        /// <value>True if there are any errors, false if there are no errors.</value>
        public bool HasError
        {
            get
            {
                // Errors is set in the constructor and never replaced, so it is never null here.
                return this.Errors.Count != 0;
            }
        }

        /// <summary>
        /// Gets a list of all the errors that resulted from the operation.
        /// </summary>
        /// <value>
        /// A list of the errors the operation resulted in.
        /// </value>
        public List<TErrorType> Errors { get; private set; }

        /// <summary>
        /// Add an error to the Errors collection.
        /// </summary>
        /// <param name="error">The error to add.</param>
        public void AddError(TErrorType error)
        {
            // With a value type TErrorType this comparison is always false, so only reference
            // types can trigger the exception.
            if (error == null)
            {
                throw new System.ArgumentNullException("error");
            }

            // Duplicates are kept; the same error added twice is counted twice.
            this.Errors.Add(error);
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="Result{T,TErrorType}" /> class with a value of default(T) and
        /// a single error.
        /// </summary>
        /// <param name="error">The error to include in the result.</param>
        /// <returns>An instance of <see cref="Result{T, TErrorType}"/> taht contains a default value for T and a single error.</returns>
        public static Result<T, TErrorType> FromError(TErrorType error)
        {
            // Value stays default(T), so callers should check HasError before using Value.
            var result = new Result<T, TErrorType>();
            result.AddError(error);

            return result;
        }

        /// <summary>
        /// Initialize a new instance of the <see cref="Result{T,TErrorType}" /> with no errors and
        /// a value of T.
        /// </summary>
        /// <param name="value">The value to initialize the Value field to.</param>
        /// <returns>An instance of <see cref="Result{T, TErrorType}"/> that contains a value and no errors.</returns>
        public static Result<T, TErrorType> FromValue(T value)
        {
            // Passing default(T) gives the same result as the parameterless constructor, a Result
            // with no errors.
            return new Result<T, TErrorType>(value);
        }
    }
}
