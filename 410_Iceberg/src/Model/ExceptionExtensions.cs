/*
 * Adds GetDetails to any exception, returning the text ExceptionDetails builds for it.
 */
using System;

namespace Iceberg.Model
{
    public static class ExceptionExtensions
    {
        public static string GetDetails(this Exception ex)
        {
            var exceptionDetails = new ExceptionDetails(ex);

            return exceptionDetails.Details;
        }
    }
}
