namespace Cognex.Rbbt
{
    /// <summary>
    /// Native utilities class for Reference Counted Objects
    /// </summary>
    public static class NativeUtils
    {
        /// <summary>
        /// This function will determine if the objects represent the same native reference.
        /// </summary>
        /// <param name="obj1">The first reference counted object</param>
        /// <param name="obj2">The second reference counted object</param>
        /// <returns>True if both objects refer to the same native object</returns>
        public static bool IsSameReference(object obj1, object obj2)
        {
            // If both objects are IObject interface objects (a.k.a. native wrappers), just check the
            //  native pointer addresses.
            if (obj1 is IObject obj1Object && obj2 is IObject obj2Object)
            {
                // Two distinct wrapper instances can share one native object, so identity is
                // decided by the native address, not by the managed reference.
                return obj1Object.Handle.Address == obj2Object.Handle.Address;
            }

            // Otherwise, just compare the CLI references.
            return obj1 == obj2;
        }
    }
}
