/*
 * Exception that carries only a message and no inner exception.
 */
namespace Cognex.Designer.Core.Internal
{
    using System;

    public class InvalidConfigurationException : Exception
    {
        public InvalidConfigurationException(string message) : base(message)
        {
        }
    }
}
