/*
 * Runs an action and returns any exception it throws, after logging it, instead of propagating it;
 * returns null when the action completes.
 */
using System;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Common
{
    public static class NoThrow
    {
        public static Exception Invoke(Action action)
        {
            Exception exception = null;
            try
            {
                action();
            }
            catch (Exception ex)
            {
                exception = ex;
                exception.Log();
            }
            return exception;
        }
    }
}
