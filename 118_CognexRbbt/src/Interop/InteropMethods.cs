/*
 * Exposes exports of the native interop library, named for freeing instances, struct buffers and
 * strings, looking up type ids, assigning strings and wrapping weak instances. Each export has a
 * Windows import and a Linux import with the same entry point. The public wrapper checks the
 * running OS on every call and treats any OS other than Windows as the Linux case.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Rbbt.Interop
{
    public static class InteropMethods
    {
        /// <summary>
        /// The MarshalAs value used on the string parameters below, so managed strings are
        /// marshaled as that unmanaged type. It is a constant so that the attribute can take it.
        /// </summary>
        public const Int16 UnmanagedType_LPUTF8Str = 48;

        /// <summary>
        /// Signature of the callback that event proxies hand to native code as a function pointer;
        /// native code calls it to let the proxy unpin itself.
        /// </summary>
        public delegate void ReleaseGCHandle();

        /// <summary>
        /// The Windows imports load the library by its .dll name, and the Linux block mirrors each
        /// of them against the .so name.
        /// </summary>
        [DllImport("Cognex.Rbbt.Interop.dll", EntryPoint = "FreeInstance")]
        private static extern void FreeInstanceWin(IntPtr handle);

        [DllImport("Cognex.Rbbt.Interop.dll", EntryPoint = "FreeStructPtr")]
        private static extern void FreeStructPtrWin(IntPtr typeId, IntPtr ptr);

        [DllImport("Cognex.Rbbt.Interop.dll", EntryPoint = "FreeString")]
        private static extern void FreeStringWin(IntPtr stringHandle);

        [DllImport("Cognex.Rbbt.Interop.dll", EntryPoint = "GetTypeIdByName")]
        private static extern IntPtr GetTypeIdByNameWin([MarshalAs(UnmanagedType_LPUTF8Str)] string typeName);

        [DllImport("Cognex.Rbbt.Interop.dll", EntryPoint = "AssignNativeString")]
        private static extern void AssignNativeStringWin(
            IntPtr pString,
            [MarshalAs(UnmanagedType_LPUTF8Str)] string value);

        [DllImport("Cognex.Rbbt.Interop.dll", EntryPoint = "WrapWeakInstance")]
        private static extern InstanceData WrapWeakInstanceWin(IntPtr weakHandle);
        
        // Linux API

        [DllImport("Cognex.Rbbt.Interop.so", EntryPoint = "FreeInstance")]
        private static extern void FreeInstanceLinux(IntPtr handle);

        [DllImport("Cognex.Rbbt.Interop.so", EntryPoint = "FreeStructPtr")]
        private static extern void FreeStructPtrLinux(IntPtr typeId, IntPtr ptr);

        [DllImport("Cognex.Rbbt.Interop.so", EntryPoint = "FreeString")]
        private static extern void FreeStringLinux(IntPtr stringHandle);

        [DllImport("Cognex.Rbbt.Interop.so", EntryPoint = "GetTypeIdByName")]
        private static extern IntPtr GetTypeIdByNameLinux([MarshalAs(UnmanagedType_LPUTF8Str)] string typeName);

        [DllImport("Cognex.Rbbt.Interop.so", EntryPoint = "AssignNativeString")]
        private static extern void AssignNativeStringLinux(
            IntPtr pString,
            [MarshalAs(UnmanagedType_LPUTF8Str)] string value);

        [DllImport("Cognex.Rbbt.Interop.so", EntryPoint = "WrapWeakInstance")]
        private static extern InstanceData WrapWeakInstanceLinux(IntPtr weakHandle);

        /// <summary>
        /// Lifetime.Release calls this with an instance's AddressPtr when its SafeHandle is
        /// released.
        /// </summary>
        public static void FreeInstance(IntPtr handle)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                FreeInstanceWin(handle);
            }
            else
            {
                FreeInstanceLinux(handle);
            }
        }

        /// <summary>
        /// Conversion.GetObject uses this after copying a native struct out of a variant, passing
        /// the variant's type id along with the buffer.
        /// </summary>
        public static void FreeStructPtr(IntPtr typeId, IntPtr ptr)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                FreeStructPtrWin(typeId, ptr);
            }
            else
            {
                FreeStructPtrLinux(typeId, ptr);
            }
        }

        /// <summary>
        /// Conversion.GetString calls this after decoding, so the pointer must not be read
        /// afterwards.
        /// </summary>
        public static void FreeString(IntPtr stringHandle)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                FreeStringWin(stringHandle);
            }
            else
            {
                FreeStringLinux(stringHandle);
            }
        }

        /// <summary>
        /// Returns an IntPtr type id for a type name, and the name goes through the same string
        /// marshaling as the other string parameters.
        /// </summary>
        public static IntPtr GetTypeIdByName([MarshalAs(UnmanagedType_LPUTF8Str)] string typeName)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return GetTypeIdByNameWin(typeName);
            }
            else
            {
                return GetTypeIdByNameLinux(typeName);
            }
        }

        public static void AssignNativeString(
            IntPtr pString,
            [MarshalAs(UnmanagedType_LPUTF8Str)] string value)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                AssignNativeStringWin(pString, value);
            }
            else
            {
                AssignNativeStringLinux(pString, value);
            }
        }

        public static InstanceData WrapWeakInstance(IntPtr weakHandle)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return WrapWeakInstanceWin(weakHandle);
            }
            else
            {
                return WrapWeakInstanceLinux(weakHandle);
            }
        }
    }
}
