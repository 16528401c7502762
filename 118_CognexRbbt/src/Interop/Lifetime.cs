/*
 * Ties native instances to managed wrappers. Get wraps InstanceData in an InteropHandle and asks
 * TypeSystem to build the matching object, and Release frees the native instance when that handle
 * is released. ReleaseAll only sets a flag, after which Conversion.ToHandle throws.
 */
using System;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// Exception that represents problems with the object lifetime system.
    /// </summary>
    public class ObjectLifetimeException : Exception
    {
        public ObjectLifetimeException(string message) : base(message)
        {
        }
    }

    public static class Lifetime
    {
        private static bool isLifetimeShutdown = false;
        
        public static T Get<T>(in InstanceData instance)
        {
            InteropHandle handle;
            handle = new InteropHandle(instance);

            return TypeSystem.CreateInstance<T>(instance.TypeId, handle);
        }

        public static void Release(InstanceData handle)
        {
            InteropMethods.FreeInstance(handle.AddressPtr);
        }
        
        public static void ReleaseAll()
        {
            isLifetimeShutdown = true;
        }

        public static bool IsLifetimeShutdown()
        {
            return isLifetimeShutdown;
        }
    }
}
