using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace Cognex.Launcher.Controls.ViewModels.Common {
    /// <summary>
    ///     ViewModel for the ErrorMessageView, where the user probably wants to know that they can try performing the
    ///     operation again, or otherwise how to proceed.
    /// </summary>
    public class ErrorMessageViewModel: BaseMessageViewModel {
        /// <summary>
        ///     Exception that happened.
        /// </summary>
        Exception exception;

        /// <summary>
        ///     Exception that happened.
        /// </summary>
        public Exception Exception {
            [MethodImpl(MethodImplOptions.NoInlining)] get => exception;

            [MethodImpl(MethodImplOptions.NoInlining)] set {
                // ExceptionDetails is computed from Exception and has no field of its own, so a
                // change is raised for it only when SetField reports that the value actually
                // changed.
                if (SetField(ref exception, value, "Exception")) {
                    FirePropertyChanged("ExceptionDetails");
                }
            }
        }

        /// <summary>
        ///     Default constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrorMessageViewModel() {}

        /// <summary>
        ///     Common ToString() type details for exception.
        /// </summary>
        public string ExceptionDetails {
            [MethodImpl(MethodImplOptions.NoInlining)] get {
                // With no exception there are no details, and the view gets null rather than an
                // empty string.
                if (Exception == null) return null;

                var builder = new StringBuilder();

                AppendException(Exception, builder, 0);

                return builder.ToString();
            }
        }

        /// <summary>
        ///     Use this to tell the message box to close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkComplete() {
            Complete(true);
        }

        /// <summary>
        ///     Appends exception details to a string builder.
        /// </summary>
        /// <param name="exception">Exception to append details for.</param>
        /// <param name="builderToFill">String builder to append the details to.</param>
        /// <param name="indentAmount">How much to indent the properties by.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AppendException(Exception exception, StringBuilder builderToFill, int indentAmount) {
            var indent = new string(' ', indentAmount);

            // Only nested exceptions get the "InnerException:" header; the outermost one starts at
            // indent 0 with no header.
            if (indentAmount > 0) {
                builderToFill.AppendLine(indent + "InnerException: ");
            }

            void AppendProperty(string prop) {
                // Looked up by name on the runtime type; each name passed in below is declared on
                // Exception, so GetProperty finds it on any subclass.
                object val = exception.GetType().GetProperty(prop).GetValue(exception);

                // Properties that are null, such as an unset HelpLink or StackTrace, are skipped
                // rather than printed empty.
                if (val == null) return;

                builderToFill.AppendFormat("{0}{1}: {2}{3}", indent, prop, val.ToString(),
                Environment.NewLine);
            }

            AppendProperty(nameof(Exception.Message));
            AppendProperty(nameof(Exception.Source));
            AppendProperty(nameof(Exception.StackTrace));
            AppendProperty(nameof(Exception.TargetSite));
            AppendProperty(nameof(Exception.HResult));
            AppendProperty(nameof(Exception.HelpLink));

            // Data entries follow the fixed properties at the same indent, printed as key and
            // value.
            foreach (System.Collections.DictionaryEntry info in exception.Data) {
                builderToFill.AppendFormat("{0}{1}: {2}{3}", indent, info.Key, info.Value, Environment.NewLine);
            }

            if(exception.InnerException != null) {
                // Each nesting level adds one space of indent, so a chain three deep is printed at
                // indents 0, 1 and 2.
                AppendException(exception.InnerException, builderToFill, indentAmount + 1);
            }
        }
    }
}
