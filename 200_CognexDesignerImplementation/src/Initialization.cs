/*
 * Registers a binary converter for large project objects during initialization and reports
 * success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Project.Internal;

namespace Cognex.Designer.Implementation
{
    internal class Initialization : IInitialization
    {
        public bool Initialize()
        {
            RegisterConverter(new BinaryObjectConverter());
            return true;
        }

        /// <summary>
        /// A non-null argument must implement ILargeObjectConverter, or the cast throws.
        /// </summary>
        internal static void RegisterConverter(object e) => LargeObjectConverters.RegisterBinaryConverter((Cognex.Designer.Core.Project.Internal.ILargeObjectConverter)e);
    }
}
