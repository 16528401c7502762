using System;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// Lets a wrapper pass itself to a native call as <c>this.ToHandle()</c> (or <c>this.GetHandle()</c>), and
    /// lets a native result be read as <c>result.GetObject&lt;T&gt;()</c>: each forwards to <see cref="Conversion"/>.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary> The native shared pointer of obj, as <see cref="Conversion.ToHandle"/> gives it. </summary>
        public static IntPtr ToHandle(this IObject obj)
        {
            return Conversion.ToHandle(obj);
        }

        /// <summary> The same as <see cref="ToHandle"/>. </summary>
        public static IntPtr GetHandle(this IObject obj)
        {
            return Conversion.ToHandle(obj);
        }

        /// <summary> The managed object for a native result, as <see cref="Conversion.GetObject{T}"/> gives it. </summary>
        public static T GetObject<T>(this InstanceData instance)
        {
            return Conversion.GetObject<T>(instance);
        }

        /// <summary> The managed value of a variant, as <see cref="Conversion.GetObject(InteropVariant)"/> gives it. </summary>
        public static object GetObject(this InteropVariant variant)
        {
            return Conversion.GetObject(variant);
        }

        /// <summary> The string of a native UTF-8 string pointer, as <see cref="Conversion.GetString"/> gives it. </summary>
        public static string GetString(this IntPtr utf8StringPtr)
        {
            return Conversion.GetString(utf8StringPtr);
        }

        /// <summary> The variant of a managed value, as <see cref="Conversion.ToInteropVariant"/> gives it. </summary>
        public static InteropVariant ToInteropVariant(this object obj)
        {
            return Conversion.ToInteropVariant(obj);
        }

        /// <summary> Frees the unmanaged memory of a variant, as <see cref="Conversion.FreeInteropVariant"/> does. </summary>
        public static void FreeInteropVariant(this InteropVariant variant)
        {
            Conversion.FreeInteropVariant(variant);
        }

        /// <summary> The native type id of a managed type, as <see cref="Conversion.ToTypeId"/> gives it. </summary>
        public static IntPtr ToTypeId(this Type type)
        {
            return Conversion.ToTypeId(type);
        }
    }
}
