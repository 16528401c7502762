/*
 * Wraps one native object from MivaNix.Acquisition.ffi.dll and exposes its feature queries,
 * feature settings and commands as managed members. The public constructor creates the native
 * object and the internal constructor adopts an existing handle. Either way the resulting
 * InteropHandle is the only state the members share. Each member checks that handle, passes
 * Conversion.ToHandle(this) to the matching export in InteropSupport, hands the returned status to
 * ThrowIfError, and only then converts the out value into a string, collection, number or object.
 * Equality and hashing are keyed on the handle's native address.
 */
using System;
using System.Text;
using Cognex.Rbbt.Interop;
using System.Runtime.InteropServices;

namespace MivaNix.Acquisition.GenTL.Implementation.Internal
{
    /// <summary>
    /// Implements IGenTLAccess, IObject and IOwnedParams by forwarding each member to a native
    /// export rather than holding any managed data of its own.
    /// </summary>
    public sealed class GenTLAccessGenTL : IGenTLAccess, Cognex.Rbbt.IObject, IOwnedParams
    {
        /// <summary>
        /// Holds the single reference to the native object. A null value is treated as disposed,
        /// and every member except the equality operators checks it first.
        /// </summary>
        private InteropHandle _interopHandle;

        public IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Groups the P/Invoke declarations. Construct takes no instance; every other export takes
        /// the instance pointer first, returns an InstanceData status, and delivers any value
        /// through its out parameter.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// CharSet.Ansi applies only to string parameters without their own MarshalAs. Every
            /// string parameter here is marked LPUTF8Str, so feature names and values cross as
            /// UTF-8. SetLastError is off, so Marshal.GetLastWin32Error carries nothing from these
            /// calls.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_Construct_(out InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_Get_TLType(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_DeterminePixelFormats_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_FindProducer_const_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetFSFromCamera_const_(IntPtr instance, out IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetAvailableFeatures_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string category, out InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_ExecuteCommand_0_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string node);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetComment_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string feature, out IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetDoubleFeature_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string node, out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetFeature_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string node, out IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetFeatureType_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string feature, out CustomPropertyTypeConstants _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetIntegerFeature_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string node, out uint _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetValidEnumValues_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string feature, out InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_IsReadable_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string feature, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_IsWriteable_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string feature, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_IsReserved_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string feature, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_SetDoubleFeature_0_const_std_string_ref__1_double(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string node, double value);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_SetFeature_0_const_std_string_ref__1_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string node, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_SetIntegerFeature_0_const_std_string_ref__1_uint32_t(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string node, uint value);
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_ToString_(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// The owner comes back as an InteropVariant, which GetOwner converts to a plain object
            /// whose runtime type is not fixed here.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", CharSet = CharSet.Ansi, SetLastError = false)]
            public static extern InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetOwner_const_(IntPtr instance, out InteropVariant _OutResult_);

        }

        public GenTLAccessGenTL()
        {
            // The out result is wrapped in an InteropHandle only after ThrowIfError has handled
            // the status, so the handle is created only from a call whose status has been checked.
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_Construct_(out var result);
            stat.ThrowIfError();
            this._interopHandle = new InteropHandle(result);
        }

        /// <summary>
        /// Adopts an existing handle without calling Construct. Nothing checks it for null, and a
        /// null handle makes every later member throw ObjectDisposedException.
        /// </summary>
        internal GenTLAccessGenTL(InteropHandle handle)
        {
            this._interopHandle = handle;
        }

        public string TLType
        {
            get
            {
                // The handle check runs before the native call, so a disposed wrapper never calls
                // the export.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_Get_TLType(Conversion.ToHandle(this), out var result);
                stat.ThrowIfError();
                return Conversion.GetString(result);
            }

        }

        /// <summary>
        /// Returns whatever text the native side builds; this wrapper does no parsing or splitting
        /// of that string.
        /// </summary>
        public string DeterminePixelFormats()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_DeterminePixelFormats_(Conversion.ToHandle(this), out var result);
            stat.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// Uses the same pattern of handle check, call, status check and string conversion as
        /// TLType, with no input beyond the instance.
        /// </summary>
        public string FindProducer()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_FindProducer_const_(Conversion.ToHandle(this), out var result);
            stat.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// Returns a single string produced natively; any structure inside it is for the caller to
        /// interpret.
        /// </summary>
        public string GetFSFromCamera()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetFSFromCamera_const_(Conversion.ToHandle(this), out var result);
            stat.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// The category string is passed through unchanged as UTF-8. What an empty or unknown
        /// category yields is decided natively and surfaces either as the returned collection or
        /// through ThrowIfError.
        /// </summary>
        public StringCollection GetAvailableFeatures(string category)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetAvailableFeatures_0_const_std_string_ref_const_(Conversion.ToHandle(this), category, out var result);
            stat.ThrowIfError();
            return Conversion.GetObject<StringCollection>(result);
        }

        /// <summary>
        /// The export has no out value, so the status is the only result. A failing command shows
        /// up only through ThrowIfError.
        /// </summary>
        public void ExecuteCommand(string node)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_ExecuteCommand_0_const_std_string_ref_(Conversion.ToHandle(this), node);
            stat.ThrowIfError();
        }

        /// <summary>
        /// Looks up text for a single named feature. The name goes through the same UTF-8 path as
        /// the other feature calls.
        /// </summary>
        public string GetComment(string feature)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetComment_0_const_std_string_ref_const_(Conversion.ToHandle(this), feature, out var result);
            stat.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// The double arrives through the out parameter already in managed form, so it is returned
        /// directly without going through Conversion.
        /// </summary>
        public double GetDoubleFeature(string node)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetDoubleFeature_0_const_std_string_ref_const_(Conversion.ToHandle(this), node, out var result);
            stat.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Reads any feature as text, whatever its type. GetFeatureType reports which typed getter
        /// also fits the same name.
        /// </summary>
        public string GetFeature(string node)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetFeature_0_const_std_string_ref_const_(Conversion.ToHandle(this), node, out var result);
            stat.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// Returns the native type code for a feature. Callers can use it to choose between
        /// GetFeature, GetIntegerFeature, GetDoubleFeature and GetValidEnumValues.
        /// </summary>
        public CustomPropertyTypeConstants GetFeatureType(string feature)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetFeatureType_0_const_std_string_ref_const_(Conversion.ToHandle(this), feature, out var result);
            stat.ThrowIfError();
            return result;
        }

        /// <summary>
        /// A value outside the uint range cannot be returned here. The result is exactly what the
        /// native side wrote into the out uint.
        /// </summary>
        public uint GetIntegerFeature(string node)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetIntegerFeature_0_const_std_string_ref_const_(Conversion.ToHandle(this), node, out var result);
            stat.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Returns the allowed entries for an enumeration feature as a StringCollection. That
        /// collection is built by Conversion.GetObject from the native InstanceData.
        /// </summary>
        public StringCollection GetValidEnumValues(string feature)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetValidEnumValues_0_const_std_string_ref_const_(Conversion.ToHandle(this), feature, out var result);
            stat.ThrowIfError();
            return Conversion.GetObject<StringCollection>(result);
        }

        /// <summary>
        /// IsReadable, IsWriteable and IsReserved share one shape. Each is a bool query on a
        /// feature name, with the status checked before the flag is returned.
        /// </summary>
        public bool IsReadable(string feature)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_IsReadable_0_const_std_string_ref_const_(Conversion.ToHandle(this), feature, out var result);
            stat.ThrowIfError();
            return result;
        }

        public bool IsWriteable(string feature)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_IsWriteable_0_const_std_string_ref_const_(Conversion.ToHandle(this), feature, out var result);
            stat.ThrowIfError();
            return result;
        }

        public bool IsReserved(string feature)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_IsReserved_0_const_std_string_ref_const_(Conversion.ToHandle(this), feature, out var result);
            stat.ThrowIfError();
            return result;
        }

        /// <summary>
        /// The value is passed by value as a double. Range checks, if any, happen natively and
        /// surface through the status.
        /// </summary>
        public void SetDoubleFeature(string node, double value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_SetDoubleFeature_0_const_std_string_ref__1_double(Conversion.ToHandle(this), node, value);
            stat.ThrowIfError();
        }

        /// <summary>
        /// Both the feature name and the value travel as UTF-8 strings, so the native side converts
        /// the text to the feature's type.
        /// </summary>
        public void SetFeature(string node, string value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_SetFeature_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle(this), node, value);
            stat.ThrowIfError();
        }

        /// <summary>
        /// Takes a uint, so negative values cannot be passed. For example, 4294967295 is the
        /// largest value that reaches the native side.
        /// </summary>
        public void SetIntegerFeature(string node, uint value)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_SetIntegerFeature_0_const_std_string_ref__1_uint32_t(Conversion.ToHandle(this), node, value);
            stat.ThrowIfError();
        }

        /// <summary>
        /// Unlike the default Object.ToString, this throws ObjectDisposedException when the handle
        /// is null. Formatting or logging a disposed wrapper therefore raises instead of printing.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_ToString_(Conversion.ToHandle(this), out var result);
            stat.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// Returns a plain object converted from an InteropVariant, so callers must test or cast
        /// its type themselves.
        /// </summary>
        public object GetOwner()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            var stat = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_GenTLAccessGenTL_GetOwner_const_(Conversion.ToHandle(this), out var result);
            stat.ThrowIfError();
            return Conversion.GetObject(result);
        }


        public override int GetHashCode()
        {
            // Reads the handle through the Handle property, which returns the same field. The hash
            // comes only from the native address, so wrappers sharing an address hash alike.
            if (this.Handle == null) throw new ObjectDisposedException("Handle");
            return this.Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Equality is decided by comparing native addresses, so only a wrapper of this type
            // at this address compares equal.
            if (!(obj is GenTLAccessGenTL other)) return false;
            // The hash comparison is a quick mismatch test, and the address comparison decides.
            // Both sides call GetHashCode, so a null handle on either object throws
            // ObjectDisposedException instead of returning false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(GenTLAccessGenTL a, GenTLAccessGenTL b)
        {
            // Trace: null == null gives true, null == x gives false, and x == null goes to Equals,
            // where the type test on null returns false.
            if (a is null) return b is null;
            return a.Equals(b);
        }

        public static bool operator !=(GenTLAccessGenTL a, GenTLAccessGenTL b)
        {
            // Defined as the negation of == so that both operators always agree, including for
            // null operands.
            return !(a == b);
        }

    }
}
