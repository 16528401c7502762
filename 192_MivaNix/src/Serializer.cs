/*
 * Exposes a native object serializer to managed code. Each static method turns its managed
 * arguments into native handles or stream wrappers, calls the matching entry point in the nested
 * InteropSupport class, and calls ThrowIfError on the returned status before turning any
 * out-result into a managed object. Objects can be deep-copied, or saved to and loaded from a file
 * path, a System.IO.Stream or a UInt8Collection, either with an explicit
 * SerializerOptionsConstants value or through a separate overload without one. The instance
 * members all work from the wrapped interop handle: ToString asks the native side for text, while
 * hashing and equality use the native address.
 */
using System;
using System.IO;

namespace MivaNix
{
    public sealed class Serializer : ObjectBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Set only by the internal constructor. ToString treats a null value here as a disposed
        /// object.
        /// </summary>
        Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <value>
        /// The handle that wraps the underlying interop pointer.
        /// </value>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Instances are built only inside this assembly, around a handle that already exists. The
        /// constructor does not check the handle for null.
        /// </summary>
        internal Serializer(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Every entry point returns an InstanceData status, and any produced value comes back
        /// through an out parameter. Path strings are marshalled as UTF-8 (LPUTF8Str), so a path
        /// with non-ASCII characters reaches native code as its UTF-8 bytes. An overload without an
        /// option binds to its own native entry point instead of passing a default, so the native
        /// side chooses what applies there.
        /// </summary>
        private class InteropSupport
        {
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_DeepCopyObject_0_const_std_shared_ptr_Cognex_Rbbt_IObject__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_DeepCopyObject_0_const_std_shared_ptr_Cognex_Rbbt_IObject__ref_(System.IntPtr obj, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_SaveObjectToFile_0_std_shared_ptr_Cognex_Rbbt_IObject__1_const_std_string_ref__2_MivaNix_SerializerOptionsConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_SaveObjectToFile_0_std_shared_ptr_Cognex_Rbbt_IObject__1_const_std_string_ref__2_MivaNix_SerializerOptionsConstants(System.IntPtr obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string path, MivaNix.SerializerOptionsConstants option);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_SaveObjectToFile_0_std_shared_ptr_Cognex_Rbbt_IObject__1_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_SaveObjectToFile_0_std_shared_ptr_Cognex_Rbbt_IObject__1_const_std_string_ref_(System.IntPtr obj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string path);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_LoadObjectFromFile_0_const_std_string_ref__1_MivaNix_SerializerOptionsConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_LoadObjectFromFile_0_const_std_string_ref__1_MivaNix_SerializerOptionsConstants([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string path, MivaNix.SerializerOptionsConstants option, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_LoadObjectFromFile_0_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_LoadObjectFromFile_0_const_std_string_ref_([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string path, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The stream methods pass a StreamWrapper local where StreamData is declared. That
            /// wrapper is what native code reads from or writes to during the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_LoadObjectFromStream_0_std_istream_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_LoadObjectFromStream_0_std_istream_ref_(Cognex.Rbbt.Interop.StreamData stream, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_SaveObjectToStream_0_std_shared_ptr_Cognex_Rbbt_IObject__1_std_ostream_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_SaveObjectToStream_0_std_shared_ptr_Cognex_Rbbt_IObject__1_std_ostream_ref_(System.IntPtr obj, Cognex.Rbbt.Interop.StreamData stream);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_LoadObjectFromStream_0_std_istream_ref__1_MivaNix_SerializerOptionsConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_LoadObjectFromStream_0_std_istream_ref__1_MivaNix_SerializerOptionsConstants(Cognex.Rbbt.Interop.StreamData stream, MivaNix.SerializerOptionsConstants option, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_SaveObjectToStream_0_std_shared_ptr_Cognex_Rbbt_IObject__1_std_ostream_ref__2_MivaNix_SerializerOptionsConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_SaveObjectToStream_0_std_shared_ptr_Cognex_Rbbt_IObject__1_std_ostream_ref__2_MivaNix_SerializerOptionsConstants(System.IntPtr obj, Cognex.Rbbt.Interop.StreamData stream, MivaNix.SerializerOptionsConstants option);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_SaveObjectToBytes_0_std_shared_ptr_Cognex_Rbbt_IObject__1_MivaNix_SerializerOptionsConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_SaveObjectToBytes_0_std_shared_ptr_Cognex_Rbbt_IObject__1_MivaNix_SerializerOptionsConstants(System.IntPtr obj, MivaNix.SerializerOptionsConstants option, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_LoadObjectFromBytes_0_std_shared_ptr_MivaNix_UInt8Collection__1_MivaNix_SerializerOptionsConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_LoadObjectFromBytes_0_std_shared_ptr_MivaNix_UInt8Collection__1_MivaNix_SerializerOptionsConstants(System.IntPtr bytes, MivaNix.SerializerOptionsConstants option, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The text comes back as a raw native pointer in the out IntPtr. Conversion.GetString
            /// turns it into a managed string.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Serializer_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Serializer_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

        }

        /// <summary>
        /// Converts obj to a handle, lets native code build the copy, then wraps the out-result
        /// with GetObject&lt;IObject&gt;. If the status reports an error, ThrowIfError throws
        /// before _local_result is ever converted, so no half-made object is returned.
        /// </summary>
        public static Cognex.Rbbt.IObject DeepCopyObject(Cognex.Rbbt.IObject obj)
        {

            var _local_return_value = MivaNix.Serializer.InteropSupport.MivaNix_Serializer_DeepCopyObject_0_const_std_shared_ptr_Cognex_Rbbt_IObject__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(obj), out var _local_result); _local_return_value.ThrowIfError(); var __local_result_ = Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_local_result);
            return __local_result_;
        }

        /// <summary>
        /// Nothing is returned, so the status check is the only way a failed write reaches the
        /// caller, as an exception from ThrowIfError.
        /// </summary>
        public static void SaveObjectToFile(Cognex.Rbbt.IObject obj, string path, MivaNix.SerializerOptionsConstants option)
        {

            MivaNix.Serializer.InteropSupport.MivaNix_Serializer_SaveObjectToFile_0_std_shared_ptr_Cognex_Rbbt_IObject__1_const_std_string_ref__2_MivaNix_SerializerOptionsConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(obj), path, option).ThrowIfError();
        }

        /// <summary>
        /// Calls the option-less native entry point rather than forwarding a chosen constant, so
        /// what gets saved is decided natively.
        /// </summary>
        public static void SaveObjectToFile(Cognex.Rbbt.IObject obj, string path)
        {

            MivaNix.Serializer.InteropSupport.MivaNix_Serializer_SaveObjectToFile_0_std_shared_ptr_Cognex_Rbbt_IObject__1_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(obj), path).ThrowIfError();
        }

        /// <summary>
        /// Follows the same order as the other loaders: native load, status check, then wrapping of
        /// the out-result as an IObject.
        /// </summary>
        public static Cognex.Rbbt.IObject LoadObjectFromFile(string path, MivaNix.SerializerOptionsConstants option)
        {

            var _local_return_value = MivaNix.Serializer.InteropSupport.MivaNix_Serializer_LoadObjectFromFile_0_const_std_string_ref__1_MivaNix_SerializerOptionsConstants(path, option, out var _local_result); _local_return_value.ThrowIfError(); var __local_result_ = Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_local_result);
            return __local_result_;
        }

        /// <summary>
        /// Uses the option-less native loader, so which options apply is decided natively.
        /// </summary>
        public static Cognex.Rbbt.IObject LoadObjectFromFile(string path)
        {

            var _local_return_value = MivaNix.Serializer.InteropSupport.MivaNix_Serializer_LoadObjectFromFile_0_const_std_string_ref_(path, out var _local_result); _local_return_value.ThrowIfError(); var __local_result_ = Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_local_result);
            return __local_result_;
        }

        /// <summary>
        /// GetInStreamData wraps the managed stream so native code can read from it during the
        /// call.
        /// </summary>
        public static Cognex.Rbbt.IObject LoadObjectFromStream(System.IO.Stream stream)
        {

            Cognex.Rbbt.Interop.StreamWrapper _stream_wrapper_ = Cognex.Rbbt.Interop.Conversion.GetInStreamData(stream);
            var _local_return_value = MivaNix.Serializer.InteropSupport.MivaNix_Serializer_LoadObjectFromStream_0_std_istream_ref_(_stream_wrapper_, out var _local_result); _local_return_value.ThrowIfError(); var __local_result_ = Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_local_result);
            // Keeps the wrapper reachable until the native call and the result conversion have
            // finished. Without it, the garbage collector could reclaim the wrapper while native
            // code is still reading through it.
            System.GC.KeepAlive(_stream_wrapper_);
            return __local_result_;
        }

        /// <summary>
        /// GetOutStreamData wraps the stream for writing instead of reading. The stream must accept
        /// writes for the save to succeed.
        /// </summary>
        public static void SaveObjectToStream(Cognex.Rbbt.IObject obj, System.IO.Stream stream)
        {

            Cognex.Rbbt.Interop.StreamWrapper _stream_wrapper_ = Cognex.Rbbt.Interop.Conversion.GetOutStreamData(stream);
            MivaNix.Serializer.InteropSupport.MivaNix_Serializer_SaveObjectToStream_0_std_shared_ptr_Cognex_Rbbt_IObject__1_std_ostream_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(obj), _stream_wrapper_).ThrowIfError();
            // Holds the write wrapper alive across the native call for the same reason as in
            // LoadObjectFromStream.
            System.GC.KeepAlive(_stream_wrapper_);
        }

        /// <summary>
        /// Works like the option-less stream loader, but also passes option to its own native entry
        /// point.
        /// </summary>
        public static Cognex.Rbbt.IObject LoadObjectFromStream(System.IO.Stream stream, MivaNix.SerializerOptionsConstants option)
        {

            Cognex.Rbbt.Interop.StreamWrapper _stream_wrapper_ = Cognex.Rbbt.Interop.Conversion.GetInStreamData(stream);
            var _local_return_value = MivaNix.Serializer.InteropSupport.MivaNix_Serializer_LoadObjectFromStream_0_std_istream_ref__1_MivaNix_SerializerOptionsConstants(_stream_wrapper_, option, out var _local_result); _local_return_value.ThrowIfError(); var __local_result_ = Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_local_result);
            System.GC.KeepAlive(_stream_wrapper_);
            return __local_result_;
        }

        /// <summary>
        /// Works like the option-less stream saver, and the wrapper is likewise kept alive until
        /// the call returns.
        /// </summary>
        public static void SaveObjectToStream(Cognex.Rbbt.IObject obj, System.IO.Stream stream, MivaNix.SerializerOptionsConstants option)
        {

            Cognex.Rbbt.Interop.StreamWrapper _stream_wrapper_ = Cognex.Rbbt.Interop.Conversion.GetOutStreamData(stream);
            MivaNix.Serializer.InteropSupport.MivaNix_Serializer_SaveObjectToStream_0_std_shared_ptr_Cognex_Rbbt_IObject__1_std_ostream_ref__2_MivaNix_SerializerOptionsConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(obj), _stream_wrapper_, option).ThrowIfError();
            System.GC.KeepAlive(_stream_wrapper_);
        }

        /// <summary>
        /// Both parameters are optional. A call with no arguments passes ToHandle(null) and
        /// SerializerOptionsConstants.All, and Conversion.ToHandle and the native side decide how a
        /// null object is handled. The bytes come back as a native collection wrapped with
        /// GetObject&lt;UInt8Collection&gt;, not as a managed array.
        /// </summary>
        public static MivaNix.UInt8Collection SaveObjectToBytes(Cognex.Rbbt.IObject obj = null, MivaNix.SerializerOptionsConstants option = MivaNix.SerializerOptionsConstants.All)
        {

            var _local_return_value = MivaNix.Serializer.InteropSupport.MivaNix_Serializer_SaveObjectToBytes_0_std_shared_ptr_Cognex_Rbbt_IObject__1_MivaNix_SerializerOptionsConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(obj), option, out var _local_result); _local_return_value.ThrowIfError(); var __local_result_ = Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.UInt8Collection>(_local_result);
            return __local_result_;
        }

        /// <summary>
        /// Counterpart of SaveObjectToBytes, with the same defaults. The collection is passed as a
        /// native handle, and the loaded object is wrapped as an IObject only after the status
        /// check passes.
        /// </summary>
        public static Cognex.Rbbt.IObject LoadObjectFromBytes(MivaNix.UInt8Collection bytes = null, MivaNix.SerializerOptionsConstants option = MivaNix.SerializerOptionsConstants.All)
        {

            var _local_return_value = MivaNix.Serializer.InteropSupport.MivaNix_Serializer_LoadObjectFromBytes_0_std_shared_ptr_MivaNix_UInt8Collection__1_MivaNix_SerializerOptionsConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(bytes), option, out var _local_result); _local_return_value.ThrowIfError(); var __local_result_ = Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_local_result);
            return __local_result_;
        }

        /// <summary>
        /// Checks the field directly and reports a missing handle as ObjectDisposedException named
        /// "Handle". It then passes this instance's own handle to the native ToString entry point.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            var _local_return_value = MivaNix.Serializer.InteropSupport.MivaNix_Serializer_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _local_result); _local_return_value.ThrowIfError(); var __local_result_ = Cognex.Rbbt.Interop.Conversion.GetString(_local_result);
            return __local_result_;
        }

        /// <summary>
        /// The hash is taken from the native address. Two Serializer wrappers around the same
        /// native object therefore hash alike, and a disposed instance throws instead of returning
        /// a value.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Null is never equal. Any other object is compared by type and native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Serializer other))
                return false;
            // Comparing hash codes is only a quick first test, because different addresses can
            // share a hash code. The address comparison decides the result, so two separate
            // managed wrappers around one address are equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// The casts to object compare references, so this operator does not call itself. A null
        /// left operand equals only a null right operand; otherwise Equals decides, and it returns
        /// false for a null b.
        /// </summary>
        public static bool operator ==(Serializer a, Serializer b)
        {
            if ((object)a == null)
                return ((object)b == null);
            else
                return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always give opposite answers.
        /// </summary>
        public static bool operator !=(Serializer a, Serializer b)
        {
            return !(a == b);
        }
    }
}
