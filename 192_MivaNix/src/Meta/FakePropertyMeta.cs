/*
 * Wraps a native property-metadata object behind a managed class that holds only an interop
 * handle. Both public constructors pass getter and setter method metadata to a native constructor,
 * and the second also passes an extra argument and a name. Every member after that follows the
 * same sequence: reject a null handle, call the matching entry point in the private InteropSupport
 * class, pass the returned InstanceData to ThrowIfError, then convert the out value into a managed
 * bool, string, object or metadata wrapper. Equality and hashing use the native address, not the
 * wrapper instance.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Meta
{
    /// <summary>
    /// The class keeps no state of its own beyond the handle field, so anything it reports,
    /// including IsFake and IsProperty, is whatever the native object answers.
    /// </summary>
    public sealed class FakePropertyMeta : ShareableBase, IPropertyMeta, IMemberMeta
    {
        /// <summary>
        /// A null value here counts as disposed: every member below tests this field first and
        /// throws ObjectDisposedException with the name Handle before any native call is made.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// GetHashCode and Equals read the handle through this property, and Equals reads the other
        /// operand's handle the same way through its ShareableBase type.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// The field is assigned only after ThrowIfError returns, so a native failure surfaces as
        /// an exception from the constructor and no wrapper is produced.
        /// </summary>
        public FakePropertyMeta(MivaNix.Meta.MethodMeta getterMethodMeta, MivaNix.Meta.MethodMeta setterMethodMeta)
        {
            InstanceData _OutResult_;
            // The native call fills _OutResult_ with the new instance and returns error
            // information separately; only the error information is checked before _OutResult_ is
            // used.
            var __outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Construct_0_std_shared_ptr_MivaNix_Meta_MethodMeta__1_std_shared_ptr_MivaNix_Meta_MethodMeta_(getterMethodMeta.ToHandle(), setterMethodMeta.ToHandle(), out _OutResult_);
            __outUnhandledExceptionInfo.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        /// <summary>
        /// methodArg is converted to an InteropVariant before the call, and name is marshalled with
        /// the LPUTF8Str kind declared in InteropSupport.
        /// </summary>
        public FakePropertyMeta(MivaNix.Meta.MethodMeta getterMethodMeta, MivaNix.Meta.MethodMeta setterMethodMeta, object methodArg, string name)
        {
            var __inInteropVariant_methodArg = methodArg.ToInteropVariant();
            InstanceData _OutResult_;
            var __outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Construct_0_std_shared_ptr_MivaNix_Meta_MethodMeta__1_std_shared_ptr_MivaNix_Meta_MethodMeta__2_const_rttr_variant_ref__3_const_std_string_ref_(getterMethodMeta.ToHandle(), setterMethodMeta.ToHandle(), __inInteropVariant_methodArg, name, out _OutResult_);
            // The variant is freed before ThrowIfError runs, so it is released whenever the native
            // call returns, whether or not that call reported an error.
            __inInteropVariant_methodArg.FreeInteropVariant();
            __outUnhandledExceptionInfo.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Adopts a handle that already exists, with no native call and no null check. If it is
        /// given a null handle, every member of the resulting wrapper throws
        /// ObjectDisposedException.
        /// </summary>
        internal FakePropertyMeta(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Each getter from here to Name has the same shape: a disposed check, one native query
        /// that writes to an out parameter, ThrowIfError, and then a return of the out value. A
        /// reported native error therefore surfaces as an exception and never as a default value.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsReadOnly(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// This result comes back as InstanceData and not as a plain value, and
        /// GetObject&lt;TypeMeta&gt; turns it into a managed wrapper before it is returned.
        /// </summary>
        public MivaNix.Meta.TypeMeta PropertyType
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                InstanceData _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_PropertyType(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_.GetObject<MivaNix.Meta.TypeMeta>();
            }
        }
        /// <summary>
        /// This flag and the flags below it, through IsType, each use their own native entry point.
        /// The bool is marshalled as one byte, as declared on the matching import.
        /// </summary>
        public bool IsClass
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsClass(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        public bool IsConstructor
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsConstructor(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        public bool IsEnum
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsEnum(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// The shown code does not fix this value to true; it returns whatever the native object
        /// reports.
        /// </summary>
        public bool IsFake
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsFake(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        public bool IsInterface
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsInterface(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        public bool IsMethod
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsMethod(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        public bool IsParameter
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsParameter(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        public bool IsProperty
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsProperty(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        public bool IsStatic
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsStatic(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        public bool IsType
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                bool _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_IsType(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// The native side returns a pointer, and GetString converts it to a managed string.
        /// ToString and FormatNameForPath read their strings the same way.
        /// </summary>
        public string Name
        {
            get
            {
                if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
                IntPtr _OutResult_;
                InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_Get_Name(this.ToHandle(), out _OutResult_);
                _outUnhandledExceptionInfo.ThrowIfError();
                return _OutResult_.GetString();
            }
        }
        /// <summary>
        /// Unlike the flags above, this is a method, but it follows the same pattern: no arguments,
        /// and a one-byte bool result from native code.
        /// </summary>
        public bool IsPropertyForIndexer()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            bool _OutResult_;
            InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_IsPropertyForIndexer_(this.ToHandle(), out _OutResult_);
            _outUnhandledExceptionInfo.ThrowIfError();
            return _OutResult_;
        }
        public bool IsPropertyForMethod()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            bool _OutResult_;
            InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_IsPropertyForMethod_(this.ToHandle(), out _OutResult_);
            _outUnhandledExceptionInfo.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Overrides the base member. It uses a native entry point separate from the one behind
        /// PropertyType, and the shown code does not relate the two results.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _OutResult_;
            InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_GetTypeMeta_const_(this.ToHandle(), out _OutResult_);
            _outUnhandledExceptionInfo.ThrowIfError();
            return _OutResult_.GetObject<MivaNix.Meta.TypeMeta>();
        }
        /// <summary>
        /// Because this override throws ObjectDisposedException once the handle is null, string
        /// formatting or interpolation of a disposed wrapper throws instead of printing.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            IntPtr _OutResult_;
            InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_ToString_(this.ToHandle(), out _OutResult_);
            _outUnhandledExceptionInfo.ThrowIfError();
            return _OutResult_.GetString();
        }
        /// <summary>
        /// subject is converted to a variant for the call and freed right after it, ahead of the
        /// error check. The variant that comes back is converted to a managed object by GetObject.
        /// </summary>
        public object GetValue(object subject)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            var __inInteropVariant_subject = subject.ToInteropVariant();
            InteropVariant _OutResult_;
            InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_GetValue_0_const_rttr_variant_ref_const_(this.ToHandle(), __inInteropVariant_subject, out _OutResult_);
            __inInteropVariant_subject.FreeInteropVariant();
            _outUnhandledExceptionInfo.ThrowIfError();
            return _OutResult_.GetObject();
        }
        /// <summary>
        /// subject and value are converted to variants in that order before the call, and both are
        /// freed once it returns.
        /// </summary>
        public void SetValue(object subject, object value)
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            var __inInteropVariant_subject = subject.ToInteropVariant();
            var __inInteropVariant_value = value.ToInteropVariant();
            // This call has no out value, so its returned error info is checked after the frees.
            InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_SetValue_0_const_rttr_variant_ref__1_const_rttr_variant_ref_(this.ToHandle(), __inInteropVariant_subject, __inInteropVariant_value);
            __inInteropVariant_subject.FreeInteropVariant();
            __inInteropVariant_value.FreeInteropVariant();
            _outUnhandledExceptionInfo.ThrowIfError();
        }
        /// <summary>
        /// The string is read from a native pointer exactly as Name reads its string; the shown
        /// code does not say how this result differs from Name.
        /// </summary>
        public string FormatNameForPath()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            IntPtr _OutResult_;
            InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_FormatNameForPath_(this.ToHandle(), out _OutResult_);
            _outUnhandledExceptionInfo.ThrowIfError();
            return _OutResult_.GetString();
        }
        /// <summary>
        /// The result is typed only as IMemberMeta, so a caller who needs a concrete metadata class
        /// has to test or cast the returned object.
        /// </summary>
        public MivaNix.Meta.IMemberMeta GetDeclaringType()
        {
            if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
            InstanceData _OutResult_;
            InstanceData _outUnhandledExceptionInfo = InteropSupport.MivaNix_Meta_FakePropertyMeta_GetDeclaringType_const_(this.ToHandle(), out _OutResult_);
            _outUnhandledExceptionInfo.ThrowIfError();
            return _OutResult_.GetObject<MivaNix.Meta.IMemberMeta>();
        }
        /// <summary>
        /// The hash comes from the native address, which matches Equals: two wrappers over one
        /// native object hash alike. A disposed wrapper throws here, so a hash-based collection
        /// that still holds one will throw on lookup.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            // The null test comes before the disposed check, so Equals(null) returns false even on
            // a disposed wrapper.
            if (obj == null) { return false; }
            // Equality is decided by comparing native addresses, so it follows the native object
            // rather than the wrapper instance. A disposed operand throws ObjectDisposedException.
            var other = obj as ShareableBase;
            // Any ShareableBase is accepted, not only FakePropertyMeta, so a wrapper of another
            // ShareableBase subtype with the same address compares equal. An object of any other
            // type gives false.
            if (other == null) { return false; }
            if (Handle == null || other.Handle == null) { throw new ObjectDisposedException("Handle"); }
            return Handle.Address.Equals(other.Handle.Address);
        }
        public static bool operator ==(FakePropertyMeta left, FakePropertyMeta right)
        {
            // The casts to object make these reference null tests and stop this operator from
            // calling itself. Traced: null == null is true, null == x is false, and x == null goes
            // to Equals(null), which returns false.
            if ((object)left == null) { return (object)right == null; }
            return left.Equals((object)right);
        }
        public static bool operator !=(FakePropertyMeta left, FakePropertyMeta right)
        {
            // Defined as the negation of ==, so the two operators always agree, including in the
            // null cases.
            return !(left == right);
        }
        /// <summary>
        /// Holds the native entry points. Each one takes the instance pointer or input handles
        /// first, returns InstanceData as error information, and hands any result back through an
        /// out parameter.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The integer is cast to UnmanagedType under this name, and the MarshalAs attribute on
            /// the name parameter below uses it as the marshalling kind.
            /// </summary>
            private const UnmanagedType LPUTF8Str = (UnmanagedType)48;
            /// <summary>
            /// The getter and setter method metadata cross as raw IntPtr handles, taken from
            /// ToHandle in the constructor.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Construct_0_std_shared_ptr_MivaNix_Meta_MethodMeta__1_std_shared_ptr_MivaNix_Meta_MethodMeta_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Construct_0_std_shared_ptr_MivaNix_Meta_MethodMeta__1_std_shared_ptr_MivaNix_Meta_MethodMeta_(IntPtr getterMethodMeta, IntPtr setterMethodMeta, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Construct_0_std_shared_ptr_MivaNix_Meta_MethodMeta__1_std_shared_ptr_MivaNix_Meta_MethodMeta__2_const_rttr_variant_ref__3_const_std_string_ref_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Construct_0_std_shared_ptr_MivaNix_Meta_MethodMeta__1_std_shared_ptr_MivaNix_Meta_MethodMeta__2_const_rttr_variant_ref__3_const_std_string_ref_(IntPtr getterMethodMeta, IntPtr setterMethodMeta, InteropVariant methodArg, [MarshalAs(LPUTF8Str)] string name, out InstanceData _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 marshals each out bool as a single byte, not as the default
            /// four-byte Win32 BOOL.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsReadOnly")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsReadOnly(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_PropertyType")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_PropertyType(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsClass")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsClass(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsConstructor")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsConstructor(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsEnum")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsEnum(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsFake")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsFake(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsInterface")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsInterface(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsMethod")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsMethod(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsParameter")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsParameter(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsProperty")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsProperty(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsStatic")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsStatic(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_IsType")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_IsType(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// String results cross as IntPtr and not as a marshalled string, so the managed side
            /// converts them itself through GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_Get_Name")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_Get_Name(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_IsPropertyForIndexer_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_IsPropertyForIndexer_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_IsPropertyForMethod_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_IsPropertyForMethod_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_ToString_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_ToString_(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// The subject variant is passed by value. The result variant is written through the
            /// out parameter and converted by the caller.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_GetValue_0_const_rttr_variant_ref_const_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_GetValue_0_const_rttr_variant_ref_const_(IntPtr instance, InteropVariant subject, out InteropVariant _OutResult_);
            /// <summary>
            /// This is the only import without an out parameter; its InstanceData return is all the
            /// caller gets back.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_SetValue_0_const_rttr_variant_ref__1_const_rttr_variant_ref_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_SetValue_0_const_rttr_variant_ref__1_const_rttr_variant_ref_(IntPtr instance, InteropVariant subject, InteropVariant value);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_FormatNameForPath_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_FormatNameForPath_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll", EntryPoint = "MivaNix_Meta_FakePropertyMeta_GetDeclaringType_const_")]
            public static extern InstanceData MivaNix_Meta_FakePropertyMeta_GetDeclaringType_const_(IntPtr instance, out InstanceData _OutResult_);
        }
    }
} // MivaNix.Meta
