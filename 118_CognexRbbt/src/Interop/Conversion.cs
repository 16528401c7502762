using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// A utility class used during C# and C++ Interop to help convert back and forth between native and CLI objects.
    /// </summary>
    public static class Conversion
    {
        /// <summary>
        /// Get an IntPtr reference to the native object represented by a C# object.  When an instance of an Interop
        /// object is created, the actual reference to the native object is kept and marshaled by C++ when the instance
        /// is used as an argument for a native function.
        /// </summary>
        /// <param name="obj">The C# object</param>
        /// <returns>An IntPtr reference to the native object</returns>
        public static IntPtr ToHandle(IObject obj)
        {
            // After ReleaseAll no handle may reach native code, so every conversion to a handle
            // fails from then on.
            if (Lifetime.IsLifetimeShutdown())
            {
                throw new ObjectLifetimeException(
                    "Object lifetime service has been shut down. All Interop instances have been disposed.");
            }

            // A null object is passed to native code as a zero pointer.
            return obj?.Handle.SharedPtr ?? IntPtr.Zero;
        }

        /// <summary>
        /// Free all unmanaged memory from an <see cref="InteropVariant"/>
        /// </summary>
        /// <param name="variant"></param>
        public static void FreeInteropVariant(InteropVariant variant)
        {
            // Strings and marshaled structs use different fields; only one of them owns memory for
            // a given variant.
            if (variant.VariantTypeId == TypeSystem.TypeIdString && variant.Primitives.stringValue != IntPtr.Zero)
            {
                // Matches the AllocCoTaskMem in ToInteropVariant; native-allocated strings are
                // freed through FreeString instead.
                Marshal.FreeCoTaskMem(variant.Primitives.stringValue);
            }
            else if (variant.StructPtr != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(variant.StructPtr);
            }
        }

        /// <summary>
        /// Convert a CLI object into an InteropType.
        /// </summary>
        /// <param name="obj">Object to convert.</param>
        /// <returns>An InteropType object.</returns>
        /// <exception cref="NotImplementedException">Unsupported type will throw an exception</exception>
        public static InteropVariant ToInteropVariant(object obj)
        {
            // A null object becomes a variant whose type id is zero, which GetObject turns back
            // into null.
            if (obj == null)
            {
                return new InteropVariant();
            }

            // Wrappers are checked before the switch so native objects keep their handle instead
            // of being copied as values.
            if (obj is IObject interopObj)
            {
                var objectType = TypeSystem.GetIdFromType(obj.GetType());
                return new InteropVariant(
                    objectType,
                    new InstanceData(interopObj.Handle.SharedPtr, interopObj.Handle.Address, objectType));
            }

            switch (obj)
            {
                // Each primitive is tagged with its own type id; native code reads the union field
                // that matches the id.
                case bool boolValue:
                    return new InteropVariant(TypeSystem.TypeIdBoolean, new PrimitiveData { boolValue = boolValue });
                case sbyte sbyteValue:
                    return new InteropVariant(TypeSystem.TypeIdSByte, new PrimitiveData { int8Value = sbyteValue });
                case short shortValue:
                    return new InteropVariant(TypeSystem.TypeIdInt16, new PrimitiveData { int16Value = shortValue });
                case int intValue:
                    return new InteropVariant(TypeSystem.TypeIdInt32, new PrimitiveData { int32Value = intValue });
                case long longValue:
                    return new InteropVariant(TypeSystem.TypeIdInt64, new PrimitiveData { int64Value = longValue });
                case byte byteValue:
                    return new InteropVariant(TypeSystem.TypeIdByte, new PrimitiveData { uint8Value = byteValue });
                case ushort ushortValue:
                    return new InteropVariant(TypeSystem.TypeIdUInt16, new PrimitiveData { uint16Value = ushortValue });
                case uint uintValue:
                    return new InteropVariant(TypeSystem.TypeIdUInt32, new PrimitiveData { uint32Value = uintValue });
                case ulong ulongValue:
                    return new InteropVariant(TypeSystem.TypeIdUInt64, new PrimitiveData { uint64Value = ulongValue });
                case float floatValue:
                    return new InteropVariant(TypeSystem.TypeIdFloat, new PrimitiveData { floatValue = floatValue });
                case double doubleValue:
                    return new InteropVariant(TypeSystem.TypeIdDouble, new PrimitiveData { doubleValue = doubleValue });
                case string str:
                {
                    // Allocates for the worst case; e.g. a 10-character string reserves
                    // GetMaxByteCount(10) bytes plus 1 for the terminator.
                    var maxBytes = Encoding.UTF8.GetMaxByteCount(str.Length);
                    var ptr = Marshal.AllocCoTaskMem(maxBytes + 1);
                    unsafe
                    {
                        var b = (byte*)ptr;
                        int bytesWritten;
                        fixed (char* c = str)
                        {
                            // The buffer holds the worst-case count, so encoding cannot run past
                            // the allocation.
                            bytesWritten = Encoding.UTF8.GetBytes(c, str.Length, b, maxBytes);
                        }

                        // Native code reads a zero-terminated UTF-8 string, so the terminator goes
                        // right after the bytes actually written.
                        b[bytesWritten] = 0;
                    }

                    // The caller owns this buffer and must release it with FreeInteropVariant.
                    return new InteropVariant(TypeSystem.TypeIdString, new PrimitiveData { stringValue = ptr });
                }
            }

            var type1 = obj.GetType();
            // Enums are handled before the general value-type path so they travel as integers
            // rather than as marshaled structs.
            if (type1.IsEnum)
            {
                return GetVariantFromEnum(obj, type1);
            }

            if (type1.IsValueType)
            {
                var typeId = TypeSystem.GetIdFromType(type1);
                // The struct is copied into unmanaged memory, and the caller frees it with
                // FreeInteropVariant.
                var nativeData = Marshal.AllocCoTaskMem(Marshal.SizeOf(type1));
                Marshal.StructureToPtr(obj, nativeData, false);
                return new InteropVariant(typeId, nativeData);
            }

            throw new NotImplementedException("Un-supported Variant Interop type: " + type1.FullName);
        }

        /// <summary>
        /// Gets an object that can be passed to native code to wrap saving the data from the stream to the native
        /// object.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static StreamWrapper GetInStreamData(System.IO.Stream stream)
        {
            // Null and unreadable streams are rejected here instead of failing later inside native
            // callbacks.
            if (stream == null)
            {
                throw new System.ArgumentNullException("Stream cannot be null");
            }
            if (!stream.CanRead)
            {
                throw new InvalidOperationException("Stream is not readable");
            }
            
            return new StreamWrapper(stream);
        }
        
        /// <summary>
        /// Gets an object that can be passed to native code to wrap loading the data from the native
        /// object into the stream.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static StreamWrapper GetOutStreamData(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new System.ArgumentNullException("Stream cannot be null");
            }
            if (!stream.CanWrite)
            {
                throw new InvalidOperationException("Stream is not writable");
            }
            
            return new StreamWrapper(stream);
        }

        /// <summary>
        /// Get the C++ type identifier for a C# Type object.
        /// </summary>
        /// <param name="type">CLI Type object.</param>
        /// <returns>An IntPtr to the TypeInfo object that represents the native type.</returns>
        public static IntPtr ToTypeId(Type type)
        {
            return TypeSystem.GetIdFromType(type);
        }

        /// <summary>
        /// Get a C# class instance from the given type registry. The given instance contains a SharedPtr into a C++
        /// shared pointer allocated during the loading of object data from the database.
        /// </summary>
        /// <param name="instance"></param>
        /// <typeparam name="T">Return type.</typeparam>
        /// <returns>An object of type T that represents the given native object.</returns>
        public static T GetObject<T>(InstanceData instance)
        {
            // A zero address pointer means no native object, so the default of T is returned
            // without creating a handle.
            if (instance.AddressPtr == IntPtr.Zero)
            {
                return default;
            }
            return Lifetime.Get<T>(instance);
        }

        /// <summary>
        /// Get a C# class (or interface) instance that represents the given native object.
        /// </summary>
        /// <param name="variant"></param>
        /// <returns></returns>
        public static object GetObject(InteropVariant variant)
        {
            // A zero type id is the null variant made by ToInteropVariant.
            if (variant.VariantTypeId == IntPtr.Zero)
            {
                return null;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdBoolean)
            {
                return variant.Primitives.boolValue;
            }
            
            if (variant.VariantTypeId == TypeSystem.TypeIdFloat)
            {
                return variant.Primitives.floatValue;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdDouble)
            {
                return variant.Primitives.doubleValue;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdSByte)
            {
                return variant.Primitives.int8Value;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdInt16)
            {
                return variant.Primitives.int16Value;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdInt32)
            {
                return variant.Primitives.int32Value;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdInt64)
            {
                return variant.Primitives.int64Value;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdByte)
            {
                return variant.Primitives.uint8Value;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdUInt16)
            {
                return variant.Primitives.uint16Value;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdUInt32)
            {
                return variant.Primitives.uint32Value;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdUInt64)
            {
                return variant.Primitives.uint64Value;
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdString)
            {
                // GetString frees the native buffer, so the variant must not be read as a string
                // again.
                return GetString(variant.Primitives.stringValue);
            }

            if (variant.VariantTypeId == TypeSystem.TypeIdType)
            {
                // A Type value stores its native id in Instance.TypeId, not in VariantTypeId.
                return GetType(variant.Instance.TypeId);
            }

            var type = GetType(variant.VariantTypeId);
            if (type.IsEnum)
            {
                return GetEnumFromVariant(variant, type);
            }
            if (type.IsValueType)
            {
                // The struct is copied out before the native buffer is freed; reading the variant
                // again afterwards is not allowed.
                var value = Marshal.PtrToStructure(variant.StructPtr, type);
                InteropMethods.FreeStructPtr(variant.VariantTypeId, variant.StructPtr);
                return value;
            }

            // Anything left over is taken to be a native object wrapped by the lifetime system.
            return GetObject<object>(variant.Instance);
        }

        /// <summary>
        /// Convert a pointer to a native string into a C# string type. The native string will be freed once it has been
        /// converted.
        /// </summary>
        /// <param name="utf8StringPtr">IntPtr to a native string.</param>
        /// <returns>A CLI string type that represents the native string.</returns>
        public static unsafe string GetString(IntPtr utf8StringPtr)
        {
            // The buffer is scanned up to the first zero byte; a buffer with no terminator would
            // read past its end.
            var nativeStr = (byte*)utf8StringPtr;
            var ptr = nativeStr;
            while (*ptr != 0)
            {
                ++ptr;
            }

            int sizeByte = (int)(ptr - nativeStr);
            string result = Encoding.UTF8.GetString(nativeStr, sizeByte);
            // The native buffer is freed after decoding, so the pointer is invalid once this
            // returns.
            InteropMethods.FreeString(utf8StringPtr);

            return result;
        }

        /// <summary>
        /// Get the CLI Type object from the given native type id.
        /// </summary>
        /// <param name="typeId">The native type's Id.</param>
        /// <returns>A System.Type object that represents the given native type.</returns>
        public static Type GetType(IntPtr typeId)
        {
            return TypeSystem.GetTypeFromId(typeId);
        }

        /// <summary>
        /// Convert an enum into a marshalable variant
        /// </summary>
        /// <param name="value"></param>
        /// <param name="enumType"></param>
        /// <returns></returns>
        private static InteropVariant GetVariantFromEnum(object value, Type enumType)
        {
            var typeId = TypeSystem.GetIdFromType(enumType);
            var storageType = Enum.GetUnderlyingType(enumType);
            // Only Int32 and UInt32 backed enums are supported; the value travels in the matching
            // union field.
            if (storageType == typeof(int))
            {
                return new InteropVariant(typeId, new PrimitiveData {int32Value = (int) value});
            }
            else if (storageType == typeof(uint))
            {
                return new InteropVariant(typeId, new PrimitiveData {uint32Value = (uint) value});
            }

            throw new ArgumentException(
                "Unsupported Enumeration type (must use Int32 or UInt32 as underlying type)");
        }

        /// <summary>
        /// Convert a marshaled variant into an enum value</summary>
        /// <param name="variant"></param>
        /// <param name="enumType"></param>
        /// <returns></returns>
        private static object GetEnumFromVariant(InteropVariant variant, Type enumType)
        {
            var storageType = Enum.GetUnderlyingType(enumType);
            if (storageType == typeof(int))
            {
                // Reads the same union field that GetVariantFromEnum wrote for this underlying
                // type.
                return Enum.ToObject(enumType, variant.Primitives.int32Value);
            }
            else if (storageType == typeof(uint))
            {
                return Enum.ToObject(enumType, variant.Primitives.uint32Value);
            }
            throw new ArgumentException(
                "Unsupported Enumeration type (must use Int32 or UInt32 as underlying type)");
        }
    }
}
