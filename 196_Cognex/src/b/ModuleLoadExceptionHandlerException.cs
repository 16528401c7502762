/*
 * Extends the module-load exception so it carries a second, nested exception alongside
 * InnerException. ToString prints both between start and end markers. The nested exception
 * survives serialization because GetObjectData writes it and the protected constructor reads it
 * back under the same "NestedException" key, so the two names must stay equal.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Versioning;

namespace b
{
    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The placeholders are filled in order: 0 is the runtime type, 1 the message, 2 the
        /// primary exception text and 3 the nested exception text.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        private Exception _NestedException;

        public Exception NestedException
        {
            get
            {
                return this._NestedException;
            }
            set
            {
                this._NestedException = value;
            }
        }

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            this.NestedException = nestedException;
        }

        public override string ToString()
        {
            // A missing inner or nested exception becomes an empty string, so the markers still
            // print around an empty section.
            string innerText = (this.InnerException != null) ? this.InnerException.ToString() : string.Empty;
            string nestedText = (this.NestedException != null) ? this.NestedException.ToString() : string.Empty;
            object[] args = new object[4];
            // GetType returns the runtime type, so a derived exception prints its own type name.
            args[0] = base.GetType();
            args[1] = this.Message ?? string.Empty;
            args[2] = innerText ?? string.Empty;
            args[3] = nestedText ?? string.Empty;
            return string.Format(formatString, args);
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NestedException", this.NestedException, typeof(Exception));
        }
    }
}
