/*
 * Exception that carries a path string alongside the message and inner exception, plus a parameter
 * dictionary that callers can fill after the exception is constructed.
 */
namespace Cognex.Designer.Core.Internal
{
    using System;
    using System.Collections.Generic;
    using Cognex.Diagnostics;

    public class ApplicationComponentException : Exception
    {
        private readonly string path;
        private readonly Dictionary<string, object> parameters;

        public ApplicationComponentException(string message, Exception exception, string path)
            : base(message, exception)
        {
            this.path = path;
            // Starts empty for each instance; the getter exposes this same dictionary, so callers
            // add entries to it directly.
            parameters = new Dictionary<string, object>();
        }

        public string Path => path;

        public Dictionary<string, object> Parameters => parameters;
    }
}
