using System;
using System.Text;

namespace Iceberg.Model
{
    /// <summary>
    /// The text the installer logs for an exception: the type and message of it and of each inner exception, then the
    /// stack trace of the outermost one (written from its callers, the log and the folder clean-up).
    /// </summary>
    public class ExceptionDetails
    {
        public ExceptionDetails(Exception exception)
        {
            var text = new StringBuilder();
            for (var current = exception; current != null; current = current.InnerException)
            {
                if (current != exception)
                    text.Append(" ---> ");
                text.Append(current.GetType().FullName).Append(": ").Append(current.Message);
            }
            if (exception?.StackTrace != null)
                text.AppendLine().Append(exception.StackTrace);
            Details = text.ToString();
        }

        public string Details { get; }
    }
}
