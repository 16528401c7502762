/*
 * Exception with a message and an optional inner exception; both constructors pass their arguments
 * straight to the base Exception.
 */
using System;

namespace Cognex.Designer.Plugin
{
    /// <summary>
    /// Adds no members of its own, so callers can only tell it apart by its type.
    /// </summary>
    public class PluginConfigException : Exception
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PluginConfigException(string message)
                : base(message)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PluginConfigException(string message, Exception innerException)
                : base(message, innerException)
        {

        }
        #endregion
    }
}
