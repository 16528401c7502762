/*
 * Wraps a native custom property object with a name, a value and a type, reached through an
 * interop handle, and forwards every read, write and query to functions exported by a native
 * library. The public constructor creates the native object and stores the handle it returns,
 * while the internal constructor adopts a handle that already exists. Each member first rejects a
 * null handle, then passes the native pointer from Conversion.ToHandle, turns the returned status
 * into an exception with ThrowIfError, and converts any string or object result back to managed
 * form. Equality and hashing use the native address, so two wrappers over one native object
 * compare equal.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Meta;

namespace MivaNix.Acquisition
{
    public sealed class AcqCustomProperty : ShareableBase, IObject
    {
        /// <summary>
        /// Exposes the stored handle unchanged; it can be null, which GetHashCode and Equals then
        /// reject by throwing.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Stays null until a constructor assigns it, and every member treats null as a disposed
        /// object, throwing ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle = null;

        public AcqCustomProperty(string name, string value, CustomPropertyTypeConstants type)
        {
            InstanceData temp0;
            // The name and value are marshalled as UTF-8 strings; if the native call reports an
            // error, ThrowIfError throws before the handle is stored, so the caller never receives
            // a half-built wrapper.
            InteropSupport.MivaNix_Acquisition_AcqCustomProperty_Construct_0_const_std_string_ref__1_const_std_string_ref__2_MivaNix_Acquisition_CustomPropertyTypeConstants(name, value, type, out temp0).ThrowIfError();
            _interopHandle = new InteropHandle(temp0);
        }

        /// <summary>
        /// Adopts the given handle as is, without validating it; passing null yields a wrapper
        /// whose members all throw ObjectDisposedException.
        /// </summary>
        internal AcqCustomProperty(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        public string Name
        {
            get
            {
                if(_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                IntPtr temp0;
                // The native side returns a string pointer that Conversion.GetString turns into a
                // managed string.
                InteropSupport.MivaNix_Acquisition_AcqCustomProperty_Get_Name(Conversion.ToHandle(this), out temp0).ThrowIfError();
                return Conversion.GetString(temp0);
            }
            set
            {
                if(_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The new name goes across as a UTF-8 string, and a native failure surfaces as an
                // exception from ThrowIfError.
                InteropSupport.MivaNix_Acquisition_AcqCustomProperty_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();

            }
        }
        public CustomPropertyTypeConstants Type
        {
            get
            {
                if(_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                CustomPropertyTypeConstants temp0;
                // The enum is passed directly across the boundary as an out value, with no
                // conversion on the managed side.
                InteropSupport.MivaNix_Acquisition_AcqCustomProperty_Get_Type(Conversion.ToHandle(this), out temp0).ThrowIfError();
                return temp0;
            }
            set
            {
                if(_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Acquisition_AcqCustomProperty_Set_Type(Conversion.ToHandle(this), value).ThrowIfError();

            }
        }
        public string Value
        {
            get
            {
                if(_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                IntPtr temp0;
                // Same pattern as Name: the native pointer is converted with Conversion.GetString.
                InteropSupport.MivaNix_Acquisition_AcqCustomProperty_Get_Value(Conversion.ToHandle(this), out temp0).ThrowIfError();
                return Conversion.GetString(temp0);
            }
            set
            {
                if(_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_Acquisition_AcqCustomProperty_Set_Value(Conversion.ToHandle(this), value).ThrowIfError();

            }
        }
        public override string ToString()
        {
            if(_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            IntPtr temp0;
            // The text is produced by the native object rather than assembled here from Name and
            // Value.
            InteropSupport.MivaNix_Acquisition_AcqCustomProperty_ToString_(Conversion.ToHandle(this), out temp0).ThrowIfError();
            return Conversion.GetString(temp0);
        }
        public override TypeMeta GetTypeMeta()
        {
            if(_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData temp0;
            InteropSupport.MivaNix_Acquisition_AcqCustomProperty_GetTypeMeta_const_(Conversion.ToHandle(this), out temp0).ThrowIfError();
            // The native call yields instance data for the metadata object, which
            // Conversion.GetObject wraps as a TypeMeta.
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(temp0);
        }
        public override int GetHashCode()
        {
            // Reads Handle instead of the field, with the same effect, and hashes the native
            // address so that equal wrappers give equal hash codes.
            if(Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if(!(obj is AcqCustomProperty other))
            {
                return false;
            }
            // Equality is decided by comparing the native addresses, so
            // two wrappers over the same native object are equal. Because GetHashCode throws on a
            // null handle, calling Equals on a wrapper whose handle is null throws rather than
            // returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator == (AcqCustomProperty a, AcqCustomProperty b)
        {
            // Two nulls compare equal and a null on the left against a non-null on the right gives
            // false; with a non-null left and null right, Equals returns false because the type
            // pattern does not match null.
            if((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals((object)b);
        }
        public static bool operator != (AcqCustomProperty a, AcqCustomProperty b)
        {
            // Defined as the negation of ==, so both operators always agree, including on null
            // operands.
            return !(a == b);
        }
        /// <summary>
        /// Holds the platform invoke declarations; every entry point returns InstanceData, which
        /// serves as the status checked by ThrowIfError, and delivers its real result through an
        /// out parameter.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The out InstanceData receives the newly created native object, which the public
            /// constructor wraps in an InteropHandle.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_Construct_0_const_std_string_ref__1_const_std_string_ref__2_MivaNix_Acquisition_CustomPropertyTypeConstants")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_Construct_0_const_std_string_ref__1_const_std_string_ref__2_MivaNix_Acquisition_CustomPropertyTypeConstants([In][MarshalAs(UnmanagedType.LPUTF8Str)] string name, [In][MarshalAs(UnmanagedType.LPUTF8Str)] string value, [In]CustomPropertyTypeConstants type, out InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_Get_Name")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_Get_Name([In]IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_Get_Type")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_Get_Type([In]IntPtr instance, out CustomPropertyTypeConstants _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_Get_Value")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_Get_Value([In]IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_Set_Name")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_Set_Name([In]IntPtr instance, [In][MarshalAs(UnmanagedType.LPUTF8Str)] string name);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_Set_Type")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_Set_Type([In]IntPtr instance, [In]CustomPropertyTypeConstants type);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_Set_Value")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_Set_Value([In]IntPtr instance, [In][MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_ToString_")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_ToString_([In]IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// Returns the metadata as InstanceData instead of a string pointer, because the result
            /// is an object that Conversion.GetObject wraps.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqCustomProperty_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Acquisition_AcqCustomProperty_GetTypeMeta_const_([In]IntPtr instance, out InstanceData _OutResult_);
        }
    }
}
