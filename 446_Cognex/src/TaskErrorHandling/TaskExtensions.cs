/*
 * Lets a caller start a task without awaiting it and pass any exception it raises to an optional
 * error handler.
 */
using Cognex.Tuna.Control.Common;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;


namespace TaskErrorHandling
{
    internal static class TaskExtensions
    {
        /// <summary>
        /// 异步异常处理
        /// </summary>
        public static async void HandleError(this Task task, IErrorHandler handler = null)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                // With no handler the exception is caught and dropped, and the caller never sees
                // it.
                handler?.HandleError(ex);
            }
        }
    }
}
