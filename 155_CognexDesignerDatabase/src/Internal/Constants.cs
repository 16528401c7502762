namespace Cognex.Designer.Database.Internal
{
    /// <summary>
    /// Defines constant values used in the Cognex.Designer.Database namespace.
    /// </summary>
    internal sealed class Constants
    {
        /// <summary>
        /// Fixed name under which this namespace's loggers are grouped; changing it moves their
        /// output to a different logger path.
        /// </summary>
        public const string LogNamespace = "Cognex.Designer.Data";

        private Constants()
        {
        }
    }
}
