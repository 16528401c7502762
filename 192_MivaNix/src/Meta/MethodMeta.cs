/*
 * Wraps a method description held in native code behind a managed object whose flags, name, return
 * type, declaring type, parameters, invocation, ToString and GetTypeMeta each forward to a
 * function exported from MivaNix.Core.ffi.dll. The private InteropSupport class declares those
 * exports. Each forwarding member first checks that a handle is held and passes this object's
 * handle through Conversion.ToHandle. It gets back an InstanceData error carrier, rethrows any
 * native error with ThrowIfError, and only then converts the out value into a bool, string, typed
 * wrapper or boxed object. The Invoke overloads take a subject plus zero to six arguments, turn
 * each input into an interop variant, and release those variants in finally blocks. Equality and
 * hashing go by the native address behind the handle, so separate wrappers over one address
 * compare equal and hash alike.
 */
using System;

namespace MivaNix.Meta
{
    /// <summary>
    /// Sealed, so no subclass can change the address-based equality defined at the bottom. The
    /// class overrides the Handle and GetTypeMeta members it gets from ShareableBase.
    /// </summary>
    public sealed class MethodMeta : ShareableBase, IMemberMeta, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The only state the wrapper keeps. Every forwarding member and the Handle property read
        /// it, and when it is null they throw ObjectDisposedException instead of calling native
        /// code. Nothing in this class assigns it after construction.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <inheritdoc />
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Internal, so only code in this assembly can create wrappers. The handle is stored as
        /// given, with no null test. A null handle produces an object whose forwarding members and
        /// GetHashCode throw ObjectDisposedException, as does Equals when given a non-null
        /// argument.
        /// </summary>
        internal MethodMeta(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Holds only the P/Invoke declarations and is kept private, so the raw exports with their
        /// IntPtr and InteropVariant signatures are reached only through the checked members below.
        /// Every export takes the instance pointer first and returns an InstanceData carrying the
        /// native error status, while the real result travels through the trailing out parameter.
        /// The library is loaded on first use, so a missing DLL surfaces as DllNotFoundException at
        /// that call rather than at startup.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The EntryPoint string, not the C# method name, selects the export, so it must match
            /// the exported symbol exactly or the first call throws EntryPointNotFoundException.
            /// MarshalAs I1 reads the result as a single byte; without it the marshaller treats
            /// bool as a four-byte Win32 BOOL and would read more bytes than a one-byte result
            /// provides.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsClass")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsClass(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// The flag exports from here down to IsType share the IsClass shape and differ only in
            /// EntryPoint. Adding a flag therefore needs both a declaration here and a matching
            /// getter further down.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsConstructor")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsConstructor(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsEnum")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsEnum(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsFake")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsFake(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsInterface")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsInterface(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsMethod")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsMethod(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsParameter")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsParameter(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsProperty")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsProperty(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsStatic")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsStatic(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_IsType")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_IsType(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// String results arrive as a raw IntPtr rather than a marshalled string, so the getter
            /// converts them with Conversion.GetString. FormatNameForPath and ToString use the same
            /// shape.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);

            /// <summary>
            /// Object results arrive as an InstanceData, the same struct type used for the error
            /// status, and are turned into a managed wrapper by Conversion.GetObject.
            /// GetDeclaringType, GetParameters and GetTypeMeta share this shape.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Get_ReturnType")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Get_ReturnType(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_FormatNameForPath_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_FormatNameForPath_(System.IntPtr instance, out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_GetDeclaringType_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_GetDeclaringType_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_GetParameters_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_GetParameters_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The Invoke exports are numbered by slot, starting at 0 for the subject. This one
            /// takes only the subject, and each following declaration adds one InteropVariant, up
            /// to the subject plus six arguments. The result comes back as a variant through the
            /// out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref_(System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant subject, out Cognex.Rbbt.Interop.InteropVariant _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref_(System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant subject, Cognex.Rbbt.Interop.InteropVariant arg0, out Cognex.Rbbt.Interop.InteropVariant _OutResult_);

            /// <summary>
            /// Three slots (0 to 2): subject, arg0 and arg1. It is chosen by the Invoke overload
            /// with two arguments.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref_(System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant subject, Cognex.Rbbt.Interop.InteropVariant arg0, Cognex.Rbbt.Interop.InteropVariant arg1, out Cognex.Rbbt.Interop.InteropVariant _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref_(System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant subject, Cognex.Rbbt.Interop.InteropVariant arg0, Cognex.Rbbt.Interop.InteropVariant arg1, Cognex.Rbbt.Interop.InteropVariant arg2, out Cognex.Rbbt.Interop.InteropVariant _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref_(System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant subject, Cognex.Rbbt.Interop.InteropVariant arg0, Cognex.Rbbt.Interop.InteropVariant arg1, Cognex.Rbbt.Interop.InteropVariant arg2, Cognex.Rbbt.Interop.InteropVariant arg3, out Cognex.Rbbt.Interop.InteropVariant _OutResult_);

            /// <summary>
            /// Six slots (0 to 5): the subject and five arguments. The declaration after it adds
            /// the seventh slot for the widest overload.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref__5_const_rttr_variant_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref__5_const_rttr_variant_ref_(System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant subject, Cognex.Rbbt.Interop.InteropVariant arg0, Cognex.Rbbt.Interop.InteropVariant arg1, Cognex.Rbbt.Interop.InteropVariant arg2, Cognex.Rbbt.Interop.InteropVariant arg3, Cognex.Rbbt.Interop.InteropVariant arg4, out Cognex.Rbbt.Interop.InteropVariant _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref__5_const_rttr_variant_ref__6_const_rttr_variant_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref__5_const_rttr_variant_ref__6_const_rttr_variant_ref_(System.IntPtr instance, Cognex.Rbbt.Interop.InteropVariant subject, Cognex.Rbbt.Interop.InteropVariant arg0, Cognex.Rbbt.Interop.InteropVariant arg1, Cognex.Rbbt.Interop.InteropVariant arg2, Cognex.Rbbt.Interop.InteropVariant arg3, Cognex.Rbbt.Interop.InteropVariant arg4, Cognex.Rbbt.Interop.InteropVariant arg5, out Cognex.Rbbt.Interop.InteropVariant _OutResult_);

            /// <summary>
            /// Produces the text returned by the ToString override, as a raw pointer like Name.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

            /// <summary>
            /// Backs the GetTypeMeta override. It is a separate export from the ReturnType and
            /// GetDeclaringType ones.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_MethodMeta_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Meta_MethodMeta_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        }

        /// <inherit/>
        public bool IsClass
        {
            // Each read makes a fresh native call; nothing is cached on this object, so reading
            // the flag twice costs two round trips.
            get
            {
                // A missing handle fails here, before the export is called, so the native side
                // never receives this call for a handle-less wrapper.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                // Despite its name, this local holds the error status returned by the export. It
                // is only passed to ThrowIfError and then dropped.
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // Conversion.ToHandle(this) supplies the pointer the export treats as its
                // instance. The flag itself reaches interopResult only through the out parameter.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsClass(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                // Must come before the return: the out value is handed back only when no error was
                // reported, and on error this throws so the caller never sees interopResult.
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsConstructor
        {
            // Same steps as IsClass with its own export. The flags are independent calls, so code
            // that reads several of them pays one native call per flag.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // Only the export name differs from the IsClass getter. Copying a getter to add a
                // new flag means changing this call and nothing else.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsConstructor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsEnum
        {
            get
            {
                // The disposed check is repeated in each getter because any getter can be the
                // first member touched on a wrapper.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsEnum(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsFake
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // Returns exactly what the export writes. No managed code combines or adjusts this
                // flag.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsFake(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsInterface
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // As with the other flags, a native failure becomes a thrown exception here, never
                // a false result.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsInterface(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsMethod
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // The value is read from native code on each access, so it is not a snapshot taken
                // when the wrapper was built.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsMethod(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsParameter
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // The one-byte marshalling declared for this export decides how the native value
                // becomes true or false.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsParameter(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsProperty
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // A failed call does not fall back to a default; ThrowIfError leaves the property
                // without a value.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsProperty(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsStatic
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // Reported natively on each read; this class does not use the flag anywhere else,
                // including in Invoke.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsStatic(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public bool IsType
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                bool interopResult;
                // The last of the ten flag getters, built on the same check, call, ThrowIfError
                // and return sequence.
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_IsType(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                return interopResult;
            }
        }
        
        /// <inherit/>
        public string Name
        {
            get
            {
                // A disposed wrapper throws here rather than returning null or an empty name.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                // A raw pointer, because the export declares IntPtr. This member does not free
                // that pointer.
                System.IntPtr interopResult;
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                // The pointer is converted only after the error check has passed, so a failed call
                // never has its pointer read as text.
                return Cognex.Rbbt.Interop.Conversion.GetString(interopResult);
            }
        }
        
        /// <inherit/>
        public TypeMeta ReturnType
        {
            get
            {
                // Same guard as the flags; the TypeMeta wrapper is only fetched for a wrapper that
                // still holds its handle.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                
                Cognex.Rbbt.Interop.InstanceData exception;
                Cognex.Rbbt.Interop.InstanceData interopResult;
                exception = InteropSupport.MivaNix_Meta_MethodMeta_Get_ReturnType(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
                exception.ThrowIfError();
                
                // GetObject<TypeMeta> turns the returned InstanceData into a managed TypeMeta. The
                // generic argument fixes which managed type is requested.
                return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(interopResult);
            }
        }
        
        /// <inherit/>
        public string FormatNameForPath()
        {
            // A method, not a property, yet it follows the same guard, call and check sequence as
            // Name.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            System.IntPtr interopResult;
            exception = InteropSupport.MivaNix_Meta_MethodMeta_FormatNameForPath_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
            exception.ThrowIfError();
            
            // Uses a separate export from Name, and this member does no formatting of its own. Any
            // path form in the result comes from the native side.
            return Cognex.Rbbt.Interop.Conversion.GetString(interopResult);
        }
        
        /// <inherit/>
        public IMemberMeta GetDeclaringType()
        {
            // The disposed check comes first, so no native call is made for a handle-less wrapper.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InstanceData interopResult;
            exception = InteropSupport.MivaNix_Meta_MethodMeta_GetDeclaringType_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
            exception.ThrowIfError();
            
            // The declared result is the IMemberMeta interface, not TypeMeta, so callers that need
            // a concrete class must cast.
            return Cognex.Rbbt.Interop.Conversion.GetObject<IMemberMeta>(interopResult);
        }
        
        /// <inherit/>
        public ParameterMetaReadOnlyCollection GetParameters()
        {
            // Guard, call and check match the other object-returning members.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InstanceData interopResult;
            exception = InteropSupport.MivaNix_Meta_MethodMeta_GetParameters_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
            exception.ThrowIfError();
            
            // The parameter collection is requested afresh on every call and is not stored on this
            // object, so repeated calls each reach native code.
            return Cognex.Rbbt.Interop.Conversion.GetObject<ParameterMetaReadOnlyCollection>(interopResult);
        }
        
        /// <inherit/>
        public object Invoke(object subject)
        {            var subject_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(subject);
            // The subject is converted before the try, so the finally below releases it whether
            // the disposed check, the native call, ThrowIfError or GetObject throws.
            try
            {
            
            // The disposed check sits inside the try after the variant was built, so a call on a
            // handle-less wrapper still frees that variant on the way out.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            // Filled only by the export's out parameter. It is not one of the variants released in
            // finally.
            Cognex.Rbbt.Interop.InteropVariant interopResult;
            exception = InteropSupport.MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), subject_variant, out interopResult);
            // Native errors come back as InstanceData and are rethrown here as managed exceptions.
            // Only after this check passes is the result converted.
            exception.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject(interopResult);
            }
            finally
            {
            // Releases the variant built for the subject. The result variant is not freed here;
            // GetObject above turns it into the returned managed object.
            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(subject_variant);
            }
        }
        
        /// <inherit/>
        public object Invoke(object subject, object arg0)
        {            var subject_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(subject);            var arg0_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg0);
            // Two variants are built before the try, subject first and then arg0, matching the
            // slot order of the two-slot export.
            try
            {
            
            // As in the one-slot overload, this check runs after both conversions, and the finally
            // frees them whether it throws or not.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InteropVariant interopResult;
            // Variants are passed by position, subject in slot 0 and arg0 in slot 1. Swapping them
            // here would put them in the wrong native slots without any compile error.
            exception = InteropSupport.MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), subject_variant, arg0_variant, out interopResult);
            exception.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject(interopResult);
            }
            finally
            {
            // Each overload frees exactly the variants it built. Adding an argument means adding
            // it to both the conversion line and this finally block.
            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(subject_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg0_variant);
            }
        }
        
        /// <inherit/>
        public object Invoke(object subject, object arg0, object arg1)
        {            var subject_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(subject);            var arg0_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg0);            var arg1_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg1);
            // With a subject and two arguments, this overload builds three variants and calls the
            // export whose name runs to slot 2, counting from 0 for the subject.
            try
            {
            
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InteropVariant interopResult;
            // Three variants in, one result variant out. The slot order must match the conversion
            // order above.
            exception = InteropSupport.MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), subject_variant, arg0_variant, arg1_variant, out interopResult);
            exception.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject(interopResult);
            }
            finally
            {
            // Releases all three variants, in the order they were created.
            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(subject_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg0_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg1_variant);
            }
        }
        
        /// <inherit/>
        public object Invoke(object subject, object arg0, object arg1, object arg2)
        {            var subject_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(subject);            var arg0_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg0);            var arg1_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg1);            var arg2_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg2);
            // With three arguments, four variants are built in total, one per slot from 0 to 3.
            try
            {
            
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InteropVariant interopResult;
            // Calls the four-slot export. Overload resolution on the argument count picks this
            // export at compile time.
            exception = InteropSupport.MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), subject_variant, arg0_variant, arg1_variant, arg2_variant, out interopResult);
            exception.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject(interopResult);
            }
            finally
            {
            // Releases four variants, one for each conversion made before the try.
            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(subject_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg0_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg1_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg2_variant);
            }
        }
        
        /// <inherit/>
        public object Invoke(object subject, object arg0, object arg1, object arg2, object arg3)
        {            var subject_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(subject);            var arg0_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg0);            var arg1_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg1);            var arg2_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg2);            var arg3_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg3);
            // Five variants in total: the subject plus arg0 through arg3.
            try
            {
            
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InteropVariant interopResult;
            // Calls the export ending at slot 4. Exceptions from here or from the ThrowIfError
            // below still run the finally.
            exception = InteropSupport.MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), subject_variant, arg0_variant, arg1_variant, arg2_variant, arg3_variant, out interopResult);
            exception.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject(interopResult);
            }
            finally
            {
            // Releases the five variants built before the try.
            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(subject_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg0_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg1_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg2_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg3_variant);
            }
        }
        
        /// <inherit/>
        public object Invoke(object subject, object arg0, object arg1, object arg2, object arg3, object arg4)
        {            var subject_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(subject);            var arg0_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg0);            var arg1_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg1);            var arg2_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg2);            var arg3_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg3);            var arg4_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg4);
            // Six variants in total: the subject plus arg0 through arg4.
            try
            {
            
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InteropVariant interopResult;
            // Calls the export ending at slot 5, with the variants in parameter order.
            exception = InteropSupport.MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref__5_const_rttr_variant_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), subject_variant, arg0_variant, arg1_variant, arg2_variant, arg3_variant, arg4_variant, out interopResult);
            exception.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject(interopResult);
            }
            finally
            {
            // Releases the six variants built before the try.
            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(subject_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg0_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg1_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg2_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg3_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg4_variant);
            }
        }
        
        /// <inherit/>
        public object Invoke(object subject, object arg0, object arg1, object arg2, object arg3, object arg4, object arg5)
        {            var subject_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(subject);            var arg0_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg0);            var arg1_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg1);            var arg2_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg2);            var arg3_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg3);            var arg4_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg4);            var arg5_variant = Cognex.Rbbt.Interop.Conversion.ToInteropVariant(arg5);
            // The widest overload: subject plus six arguments, seven variants in all. There is no
            // params form in this class, so a call with more arguments has no matching overload
            // here.
            try
            {
            
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InteropVariant interopResult;
            // Calls the seven-slot export, the last Invoke declaration in InteropSupport.
            exception = InteropSupport.MivaNix_Meta_MethodMeta_Invoke_0_const_rttr_variant_ref__1_const_rttr_variant_ref__2_const_rttr_variant_ref__3_const_rttr_variant_ref__4_const_rttr_variant_ref__5_const_rttr_variant_ref__6_const_rttr_variant_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), subject_variant, arg0_variant, arg1_variant, arg2_variant, arg3_variant, arg4_variant, arg5_variant, out interopResult);
            exception.ThrowIfError();
            
            return Cognex.Rbbt.Interop.Conversion.GetObject(interopResult);
            }
            finally
            {
            // Releases all seven variants, matching the seven conversions above.
            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(subject_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg0_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg1_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg2_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg3_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg4_variant);            Cognex.Rbbt.Interop.Conversion.FreeInteropVariant(arg5_variant);
            }
        }
        
        /// <inherit/>
        public override string ToString()
        {
            // Replaces object.ToString with a native call, so unlike the default it can throw,
            // either ObjectDisposedException without a handle or the rethrown native error. String
            // formatting of this object, such as interpolation, goes through this path.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            System.IntPtr interopResult;
            exception = InteropSupport.MivaNix_Meta_MethodMeta_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
            exception.ThrowIfError();
            
            // The returned pointer is converted the same way as for Name, and this member does not
            // free it either.
            return Cognex.Rbbt.Interop.Conversion.GetString(interopResult);
        }
        
        /// <inherit/>
        public override TypeMeta GetTypeMeta()
        {
            // The same guard as the other members, so this override also throws on a wrapper
            // without a handle.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            
            Cognex.Rbbt.Interop.InstanceData exception;
            Cognex.Rbbt.Interop.InstanceData interopResult;
            exception = InteropSupport.MivaNix_Meta_MethodMeta_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out interopResult);
            exception.ThrowIfError();
            
            // Requests a TypeMeta wrapper just as ReturnType does, but through its own export.
            return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(interopResult);
        }
        
        /// <summary> Retrieve hash code from internal memory Address. </summary>
        /// <returns> Returns hash code. </returns>
        public override int GetHashCode()
        {
            // Reads through the Handle property, which returns the same field the other members
            // check.
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Hashing by Address matches Equals, so two wrappers over one native address land in
            // the same hash bucket and act as one key in a dictionary or set.
            return Handle.Address.GetHashCode();
        }

        /// <summary> Check if passed object is equal to this. </summary>
        /// <param name="obj"> Object to evaluate. </param>
        /// <returns> True - if it's equal, False otherwise </returns>
        public override bool Equals(object obj)
        {
            // Equality compares the native addresses behind the handles. Only another MethodMeta
            // can count as equal. A null argument returns false before this wrapper's handle is checked.
            if (obj == null) { return false; }
            // Throws ObjectDisposedException if this wrapper, or a passed MethodMeta, has been
            // disposed.
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // as yields null for any object that is not a MethodMeta, so a wrapper of another kind
            // compares unequal even if it points at the same address.
            var other = obj as MethodMeta;
            // is null bypasses the overloaded == operator below and performs a plain reference
            // test.
            if (other is null) { return false; }
            if (other.Handle == null)
                throw new ObjectDisposedException("Handle");
            // True when both handles report the same Address, even if the handle objects
            // themselves are different instances.
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary> Compare two MethodMeta objects for equality. </summary>
        public static bool operator ==(MethodMeta a, MethodMeta b)
        {
            // is null is required here: writing a == null inside this operator would call the
            // operator again and recurse without end. When both are null the result is true, and
            // when only a is null it is false. Otherwise Equals decides, returning false for a
            // null b and throwing if a has no handle.
            if (a is null) return b is null;
            return a.Equals(b);
        }

        /// <summary> Compare two MethodMeta objects for inequality. </summary>
        public static bool operator !=(MethodMeta a, MethodMeta b)
        {
            // Defined as the negation of ==, so it shares the same null handling and the same
            // ObjectDisposedException cases.
            return !(a == b);
        }
    }
}
