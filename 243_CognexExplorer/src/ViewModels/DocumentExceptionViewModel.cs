using System;

namespace Cognex.Explorer.ViewModels
{
    /// <summary>
    /// What a document page shows when its helper process failed to start or ended unexpectedly
    /// (XProcDocumentAdapter puts it behind a DocumentExceptionView): the message and the exception, if any.
    /// </summary>
    internal class DocumentExceptionViewModel : ViewModelBase
    {
        public DocumentExceptionViewModel(string message, Exception exception = null)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; }

        public Exception Exception { get; }
    }
}
