using System;

namespace Cognex.Tuna.Control.Common
{
    /// <summary>
    /// Receives the exceptions of background tasks (see TaskExtensions.HandleError).
    /// </summary>
    public interface IErrorHandler
    {
        void HandleError(Exception ex);
    }
}
