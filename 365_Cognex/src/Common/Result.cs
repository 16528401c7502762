/*
 * Pairs a value with a list of errors; a result counts as failed as soon as the list holds any
 * entry.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Common
{
    public class Result<T, TErrorType>
    {
        public Result(T value = default(T))
        {
            Value = value;
            Errors = new List<TErrorType>();
        }

        public T Value { get; private set; }

        public bool HasError { get { return Errors.Count > 0; } }

        public List<TErrorType> Errors { get; private set; }

        public void AddError(TErrorType error)
        {
            // For a non-nullable value type TErrorType this check never fires.
            if (error == null) throw new ArgumentNullException(nameof(error));

            Errors.Add(error);
        }

        public static Result<T, TErrorType> FromError(TErrorType error)
        {
            // Value stays default(T) when the result is built from an error.
            var result = new Result<T, TErrorType>();

            result.AddError(error);

            return result;
        }

        public static Result<T, TErrorType> FromValue(T value)
        {
            return new Result<T, TErrorType>(value);
        }
    }

}
