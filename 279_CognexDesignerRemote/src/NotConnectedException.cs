/*
 * Exception for a missing connection; the two-argument constructor keeps the causing exception as
 * InnerException.
 */
using System;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Remote
{
    public class NotConnectedException : Exception
    {
        public NotConnectedException(string message, Exception ex)
            : base(message, ex)
        {
        }

        public NotConnectedException()
        {
        }
    }
}
