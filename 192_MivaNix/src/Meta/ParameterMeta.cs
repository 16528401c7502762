/*
 * ParameterMeta wraps a native parameter description behind an InteropHandle and exposes its type,
 * position, name, classification flags and string forms as read-only members. Every member follows
 * one path: it checks that the handle is not null, then calls the matching entry point in the
 * nested InteropSupport class with this object's native pointer. The returned InstanceData then
 * raises any reported error, and only after that is the out result converted to a managed int,
 * bool, string or wrapper object. Equality and hashing use the native handle address instead of
 * reference identity, so two wrappers of the same native parameter compare equal.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
namespace MivaNix.Meta
{
    /// <summary>
    /// Provides a meta interface to C++ types.
    /// </summary>
    public sealed class ParameterMeta : ShareableBase, IMemberMeta, IObject
    {
        /// <summary>
        /// The wrapped native handle; every member treats a null value as a disposed object and
        /// throws ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Gets a handle to the FFI object.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Adopts an existing handle without calling native code; because the constructor is
        /// internal, only code in this assembly can create instances this way.
        /// </summary>
        internal ParameterMeta(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// The formal type defined by the type or metatype that declares this parameter.
        /// </summary>
        public TypeMeta ParameterType
        {
            get
            {
                // The null check comes before the native call, so a disposed wrapper fails with
                // ObjectDisposedException instead of passing its pointer on.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                InstanceData _result;
                // The native call reports success or failure in its returned InstanceData and
                // writes the actual value through the out parameter.
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_ParameterType( Conversion.ToHandle(this), out _result );
                // Any error that the native side reports is raised here, before the out value is
                // read, so a failed call never returns a result.
                _instanceData_.ThrowIfError();
                
                // The out value is native instance data, which Conversion.GetObject turns into a
                // TypeMeta wrapper for the caller.
                return Conversion.GetObject<TypeMeta>( _result );
            }
        }

        /// <summary>
        /// Numerical position of parameter within parameter list.
        /// </summary>
        public int Position
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                int  _result;
                // The position arrives as a plain Int32 out value and is returned as is once the
                // status check passes.
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_Position( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines a class or struct.
        /// </summary>
        public bool IsClass
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                // Like every bool getter in this class, this one relies on the InteropSupport
                // declaration that marshals the result as a single byte (UnmanagedType.I1), so the
                // native side must write a one-byte bool.
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsClass( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines a constructor.
        /// </summary>
        public bool IsConstructor
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsConstructor( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines an enum.
        /// </summary>
        public bool IsEnum
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsEnum( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta parameter has default argument associated with it.
        /// </summary>
        public bool IsFake
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                // Same check, call and status pattern as the other flag getters; only the native
                // entry point differs.
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsFake( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines an interface (pure abstract class).
        /// </summary>
        public bool IsInterface
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsInterface( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines a method.
        /// </summary>
        public bool IsMethod
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsMethod( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines a method, or constructor.
        /// </summary>
        public bool IsParameter
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                // Same check, call and status pattern as the other flag getters; only the native
                // entry point differs.
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsParameter( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines a property.
        /// </summary>
        public bool IsProperty
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsProperty( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines a static method.
        /// </summary>
        public bool IsStatic
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsStatic( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Indicates when true that this Meta element defines a class or struct.
        /// </summary>
        public bool IsType
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                bool  _result;
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_IsType( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                return  _result;
            }
        }

        /// <summary>
        /// Returns string containing the object name assoicated with this ParameterMeta
        /// </summary>
        public string Name
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                InstanceData _instanceData_;
                IntPtr _result;
                // The name comes back as a pointer to a native string rather than as a managed
                // string.
                _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_Get_Name( Conversion.ToHandle(this), out _result );
                _instanceData_.ThrowIfError();
                
                // Conversion.GetString builds the managed string from the native pointer returned
                // above.
                return Conversion.GetString(_result);
            }
        }

        /// <summary>
        /// Retrieves the meta for this parameter.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            // Overrides the base member; it uses its own native entry point, separate from the one
            // behind ParameterType, though both results become TypeMeta wrappers.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            InstanceData _instanceData_;
            InstanceData _result;
            _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_GetTypeMeta_const_( Conversion.ToHandle(this), out _result );
            _instanceData_.ThrowIfError();
            
            return Conversion.GetObject<TypeMeta>( _result );
        }
        /// <summary>
        /// Converts to a human readable string.
        /// </summary>
        public override string ToString()
        {
            // Unlike the default object ToString, this throws once the handle is null, so string
            // formatting or debugger display of a disposed wrapper raises ObjectDisposedException.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            InstanceData _instanceData_;
            IntPtr _result;
            _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_ToString_( Conversion.ToHandle(this), out _result );
            _instanceData_.ThrowIfError();
            
            return Conversion.GetString(_result);
        }

        /// <summary>
        /// Returns a name string produced by the native FormatNameForPath entry point, following
        /// the same check, call and conversion steps as Name.
        /// </summary>
        public string FormatNameForPath()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            InstanceData _instanceData_;
            IntPtr _result;
            _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_FormatNameForPath_( Conversion.ToHandle(this), out _result );
            _instanceData_.ThrowIfError();
            
            return Conversion.GetString(_result);
        }

        /// <summary>
        /// Retrieves type declaring method or class where parameter resides.
        /// </summary>
        public IMemberMeta GetDeclaringType()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            InstanceData _instanceData_;
            InstanceData _result;
            _instanceData_ = InteropSupport.MivaNix_Meta_ParameterMeta_GetDeclaringType_const_( Conversion.ToHandle(this), out _result );
            _instanceData_.ThrowIfError();
            
            // The result is typed only as the IMemberMeta interface, so a caller that needs the
            // concrete declaring member must test its type.
            return Conversion.GetObject<IMemberMeta>( _result );
        }

        /// <summary>
        /// The hash comes from the same handle address that Equals compares, which keeps the two
        /// consistent; it throws once disposed, so a disposed wrapper cannot be looked up in a
        /// hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        
        public override bool Equals(object obj)
        {
            // A null argument returns false before any handle is touched, so comparing with null
            // works even after disposal.
            if (obj == null)
            {
                return false;
            }
            
            // Equality requires another ParameterMeta wrapping the same native handle address.
            ParameterMeta other = obj as ParameterMeta;
            // Objects of any other type, including other meta wrappers, are never equal to a
            // ParameterMeta.
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            // When either side is disposed, the comparison throws instead of returning false.
            if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.Equals(other.Handle.Address);
        }

        public static bool operator ==(ParameterMeta a, ParameterMeta b)
        {
            // A null left operand decides the result without touching any handle: null == null is
            // true, and null == non-null is false.
            if (object.ReferenceEquals(a, null))
            {
                return object.ReferenceEquals(b, null);
            }
            else
            {
                // A disposed left operand throws here via Equals rather than returning false.
                return a.Equals(b);
            }
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree, including throwing for
        /// a disposed left operand.
        /// </summary>
        public static bool operator !=(ParameterMeta a, ParameterMeta b)
        {
            return !(a == b);
        }

        /// <summary>
        /// P/Invoke declarations for every native call used above; each returns an InstanceData
        /// status and writes its value through an out parameter. The entry point names must match
        /// the exported symbols exactly, because the runtime binds them by name at the first call.
        /// </summary>
        private class InteropSupport
        {
            // ParameterType
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_ParameterType( IntPtr instance, out InstanceData _OutResult_ );

            // Position
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_Position( IntPtr instance, out Int32 _OutResult_ );

            // IsClass
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsClass( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsConstructor
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsConstructor( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsEnum
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsEnum( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsFake
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsFake( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsInterface
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsInterface( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsMethod
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsMethod( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsParameter
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsParameter( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsProperty
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsProperty( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsStatic
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsStatic( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // IsType
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_IsType( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );

            // Name
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_Get_Name( IntPtr instance, out IntPtr _OutResult_ );

            // GetTypeMeta
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_GetTypeMeta_const_( IntPtr instance, out InstanceData _OutResult_ );

            // ToString
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_ToString_( IntPtr instance, out IntPtr _OutResult_ ); 

            // FormatNameForPath
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_FormatNameForPath_( IntPtr instance, out IntPtr _OutResult_ );

            // GetDeclaringType
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_ParameterMeta_GetDeclaringType_const_( IntPtr instance, out InstanceData _OutResult_ );
        } // InteropSupport
    } // ParameterMeta
} // MivaNix.Meta
