using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Windows.Functions
{
    /// <summary>
    /// Provides an accessor to internal objects.
    /// It is used to supply API access to internal objects and handle the public API using an internal object.
    /// The GetInternalObject function is used by Object API wherever access to a function is provided through internal objects.
    /// </summary>
    public sealed class InternalObjectAccessor
    {
        /// <summary>
        /// Returns the internal object that can be used to implement the external (published) part of the API.
        /// An error is raised if the internal object cannot be fetched.
        /// For potential reasons of failure, please refer to the associated topics for the tasks that you are working with.
        /// </summary>
        /// <returns>The underlying object. Can be <b>null</b> if the object path refers to an uninitialized object in the registry.</returns>
        /// <exception cref="KeyNotFoundException"> no element or component with this path exists.</exception>
        [Published]
        [ComponentZone("Runtime")]
        [Category("System")]
        public static object GetInternalObject(string path)
        {
            // Checking existence first separates an unknown path, which throws, from a known
            // component without an internal object, which returns null.
            if (!Host.Register.Exists(path))
            {
                throw new KeyNotFoundException(Constants.PathNotFound);
            }

            // Components that do not implement IInternalObjectAccess yield null rather than an
            // error.
            var internalObjectAccess = Host.Register.GetComponent(path) as IInternalObjectAccess;
            if (internalObjectAccess != null)
            {
                return internalObjectAccess.GetInternalObject();
            }

            return null;
        }
    }
}
