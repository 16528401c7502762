/*
 * Wraps a native setting descriptor built from a ScalarPropertyConstants value. Each public
 * constructor has the native library build the object, from the enum value alone, with a bool
 * default, or with min, max, default and an int type, and keeps the returned instance in
 * _interopHandle. Every getter and ToString passes this object to its entry point in
 * InteropSupport, runs ThrowIfError on the returned InstanceData, and only then uses the out
 * value. Hashing, Equals and the equality operators all rest on the native address behind Handle,
 * so two wrappers over one native object compare equal.
 */
namespace MivaNix.Acquisition
{
    using System;
    using Rbbt = Cognex.Rbbt;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    public sealed class AcqSettingInfo: IObject
    {
        /// <summary>
        /// Assigned only in the constructors and never changed later. Every getter and ToString
        /// treat a null value as disposed and throw ObjectDisposedException before any native call.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the field through IInteropHandle. GetHashCode and Equals read Address through
        /// this property rather than through the field.
        /// </summary>
        public IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// ThrowIfError runs before the handle is wrapped, so if it throws, the constructor exits
        /// with no handle stored and no object is handed to the caller.
        /// </summary>
        public AcqSettingInfo(MivaNix.Acquisition.ScalarPropertyConstants enumValue)
        {
            Cognex.Rbbt.Interop.InstanceData managedException;

            Cognex.Rbbt.Interop.InstanceData instance;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants(enumValue, out instance);
            managedException.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }
        /// <summary>
        /// defaultValue crosses to native code as a single byte because its import is marked I1,
        /// not as the four-byte BOOL that bool marshaling uses by default.
        /// </summary>
        public AcqSettingInfo(MivaNix.Acquisition.ScalarPropertyConstants enumValue, bool defaultValue)
        {
            Cognex.Rbbt.Interop.InstanceData managedException;

            Cognex.Rbbt.Interop.InstanceData instance;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants_1_bool(enumValue, defaultValue, out instance);
            managedException.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }
        /// <summary>
        /// No managed check compares min, max or defaultValue before the native call, and type is
        /// passed as a plain int. For example, min 10 with max 5 reaches the native constructor
        /// unchanged.
        /// </summary>
        public AcqSettingInfo(MivaNix.Acquisition.ScalarPropertyConstants enumValue, double min, double max, double defaultValue, int type)
        {
            Cognex.Rbbt.Interop.InstanceData managedException;

            Cognex.Rbbt.Interop.InstanceData instance;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants_1_double_2_double_3_double_4_int32_t(enumValue, min, max, defaultValue, type, out instance);
            managedException.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }
        /// <summary>
        /// Takes over an existing native instance without any native call. A null handle gives an
        /// object whose Handle is null and whose property getters and ToString throw
        /// ObjectDisposedException.
        /// </summary>
        internal AcqSettingInfo(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Default, Min, Max, EnumValue and Type follow one path: null check, native getter called
        /// with ToHandle(this), ThrowIfError, then return of the out value. Nothing is cached, so
        /// each read is a fresh native call.
        /// </summary>
        public double Default
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            double _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_Get_Default(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// Read from the native object on every access, like Default. For an object built by the
        /// enum-only or bool constructor, this getter does not itself decide what value comes back.
        /// </summary>
        public double Min
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            double _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_Get_Min(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// Same path as Min. The managed side does not check that it is at least Min.
        /// </summary>
        public double Max
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            double _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_Get_Max(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// The enum comes straight from the native out parameter, with no conversion or validation
        /// on the managed side.
        /// </summary>
        public MivaNix.Acquisition.ScalarPropertyConstants EnumValue
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            MivaNix.Acquisition.ScalarPropertyConstants _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_Get_EnumValue(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// Returned as a raw int that matches the native int32_t. It is not mapped to any enum
        /// here.
        /// </summary>
        public int Type
        {
        get
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;

            int _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_Get_Type(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            managedException.ThrowIfError();
            return (_OutResult_);
        }
        }
        /// <summary>
        /// P/Invoke declarations into MivaNix.Acquisition.ffi.dll. Each entry point returns an
        /// InstanceData that carries any native error and delivers its real result through the last
        /// out parameter, which is why every caller reads the out value only after ThrowIfError.
        /// </summary>
        private class InteropSupport
        {
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants(
                    MivaNix.Acquisition.ScalarPropertyConstants enumValue, 
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants_1_bool")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants_1_bool(
                    MivaNix.Acquisition.ScalarPropertyConstants enumValue,  
                [MarshalAs(UnmanagedType.I1)] bool defaultValue, 
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants_1_double_2_double_3_double_4_int32_t")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_AcqSettingInfo_Construct_0_MivaNix_Acquisition_ScalarPropertyConstants_1_double_2_double_3_double_4_int32_t(
                    MivaNix.Acquisition.ScalarPropertyConstants enumValue,  
                double min,  
                double max,  
                double defaultValue,  
                int type, 
                out Cognex.Rbbt.Interop.InstanceData _OutResult_);
/// return: double
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_Get_Default")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_AcqSettingInfo_Get_Default(
                    System.IntPtr instance,  
                out double _OutResult_);
/// return: double
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_Get_Min")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_AcqSettingInfo_Get_Min(
                    System.IntPtr instance,  
                out double _OutResult_);
/// return: double
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_Get_Max")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_AcqSettingInfo_Get_Max(
                    System.IntPtr instance,  
                out double _OutResult_);
/// return: MivaNix.Acquisition.ScalarPropertyConstants
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_Get_EnumValue")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_AcqSettingInfo_Get_EnumValue(
                    System.IntPtr instance,  
                out MivaNix.Acquisition.ScalarPropertyConstants _OutResult_);
/// return: int32_t
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_Get_Type")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData 
            MivaNix_Acquisition_AcqSettingInfo_Get_Type(
                    System.IntPtr instance,  
                out int _OutResult_);
/// -return: Cognex.Rbbt.Interop.InstanceData
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqSettingInfo_ToString_")]
            public extern static
                Cognex.Rbbt.Interop.InstanceData
            MivaNix_Acquisition_AcqSettingInfo_ToString_(
                    System.IntPtr instance, 
                out System.IntPtr _OutResult_);
        }
        /// <summary>
        /// The text comes back as a native pointer. Conversion.GetString turns it into a managed
        /// string only after the error check has passed.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData managedException;
            System.IntPtr _OutResult_;
            managedException = InteropSupport.MivaNix_Acquisition_AcqSettingInfo_ToString_(
                                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),
                                    out _OutResult_);
            managedException.ThrowIfError();
            return Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// Hashes the native address, so every wrapper over the same native object gets the same
        /// hash. It throws ObjectDisposedException instead of returning a value when Handle is
        /// null.
        /// </summary>
        public override int GetHashCode()
        {
        if (Handle == null)
            throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality compares native addresses, so only an AcqSettingInfo at this address counts
        /// as equal.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // A hash mismatch rejects early, and the address comparison then settles hash
            // collisions. A null obj or an object of another type gives false, but if either side
            // has a null handle, GetHashCode throws ObjectDisposedException.
            return obj is AcqSettingInfo other && other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        public static bool operator==(AcqSettingInfo a, AcqSettingInfo b)
        {
            // Casting to object keeps the null tests from calling this operator again. Two nulls
            // are equal. A null a with a non-null b gives false, and a non-null a with a null b
            // fails the type test inside Equals.
            return null == (object)a ? null == (object)b : a.Equals(b);
        }
        public static bool operator!=(AcqSettingInfo a, AcqSettingInfo b)
        {
            // Defined as the negation of ==, so the two operators always agree, including on null
            // operands.
            return !(a == b);
        }
    }
}
