/*
 * Wraps a native frame grabber object from MivaNix.Acquisition.ffi.dll so managed code can use it
 * through the FrameGrabberBase overrides and the IObject interface. Every member follows one path:
 * check that the wrapped handle exists, pass this object's native pointer and any arguments to one
 * extern function in the nested InteropSupport class, check the status that function returns, then
 * convert the out value into a managed object, string, enum or primitive. An instance either asks
 * the native side to construct a new object or adopts a handle supplied from inside the assembly.
 * Equality and hashing use the native address, so two wrappers holding the same address compare
 * equal.
 */
namespace MivaNix.Acquisition.ImagingDevice.Implementation.Internal
{
    using System;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix;

    /// <summary>
    /// The class is sealed, so the members here are the final overrides of FrameGrabberBase and no
    /// subclass can change how calls reach the native side.
    /// </summary>
    public sealed class FrameGrabberImagingDevice : global::MivaNix.Acquisition.Implementation.Internal.FrameGrabberBase, global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Exposes the stored handle through the IInteropHandle interface type; GetHashCode and
        /// Equals read the address through this property rather than through the field.
        /// </summary>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Set only by the two constructors. A null value makes every member throw
        /// ObjectDisposedException, except Equals, which returns false for a non-matching type
        /// before it touches the handle.
        /// </summary>
        private global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Creates a brand-new native object. The base constructor runs first, then the native
        /// construct call fills the out value that becomes the handle.
        /// </summary>
        public FrameGrabberImagingDevice() : base()
        {
            // The two names swap roles from member to member. Here and in the object-returning
            // members, __result1 holds the status and __result0 holds the value. In the string,
            // int, bool and enum members, __result0 is the status. The variable assigned from the
            // call is always the status.
            global::Cognex.Rbbt.Interop.InstanceData __result1, __result0;
            __result1 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Construct_(out __result0);
            // The status is checked before the out value is wrapped. If the check throws, the
            // constructor exits before _interopHandle is assigned, and no wrapper object reaches
            // the caller.
            __result1.ThrowIfError();
            // Wraps the InstanceData returned by the native side; this handle is what
            // Conversion.ToHandle(this) later turns back into the pointer passed as the instance
            // argument.
            _interopHandle = new global::Cognex.Rbbt.Interop.InteropHandle(__result0);
        }
        /// <summary>
        /// Adopts an existing handle without calling the native construct function, so no new
        /// native object is made. The handle is not checked for null here; a null handle makes the
        /// other members throw ObjectDisposedException on first use.
        /// </summary>
        internal FrameGrabberImagingDevice(global::Cognex.Rbbt.Interop.InteropHandle handle) : base()
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Returns a related access object obtained from the native side rather than stored in this
        /// wrapper, so each read makes a fresh native call.
        /// </summary>
        public override global::MivaNix.Acquisition.IImagingDeviceAccess OwnedImagingDeviceAccess
        {
            get
            {
                // This guard starts every member except Equals and the operators; "Handle" is the
                // object name given to the exception, not a parameter name.
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result1, __result0;
                // Conversion.ToHandle(this) supplies the native pointer for this wrapper as the
                // instance argument; the result comes back through the out parameter as
                // InstanceData.
                __result1 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedImagingDeviceAccess(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result0);
                __result1.ThrowIfError();
                // GetObject converts the returned InstanceData into a managed object of the
                // requested interface type; the type argument must match what the native getter
                // returns.
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Acquisition.IImagingDeviceAccess>(__result0);
            }
        }
        /// <summary>
        /// The video format list is fetched from the native side on every read and converted to a
        /// StringCollection, so callers that loop over it should keep one result rather than read
        /// the property repeatedly.
        /// </summary>
        public override global::MivaNix.StringCollection AvailableVideoFormats
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result1, __result0;
                __result1 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_AvailableVideoFormats(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result0);
                __result1.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.StringCollection>(__result0);
            }
        }
        /// <summary>
        /// Unlike the object getters, the native function writes a plain int into the out
        /// parameter, so the value is returned without any Conversion call.
        /// </summary>
        public override int Index
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                int __result1;
                // The int is returned as the native side wrote it; no range is enforced here.
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Index(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                return __result1;
            }
        }
        /// <summary>
        /// String getters receive a native pointer (nint) rather than a marshaled string, and
        /// Conversion.GetString builds the managed string from it only after the status check
        /// passes.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                nint __result1;
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Name(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                // GetString runs only when ThrowIfError did not throw, so a failing call never has
                // its pointer read.
                return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
            }
        }
        /// <summary>
        /// Same pointer-then-GetString path as Name, bound to the Get_Interface entry point.
        /// </summary>
        public override string Interface
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                nint __result1;
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Interface(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
            }
        }
        /// <summary>
        /// Same string path as Name, bound to Get_Manufacturer; each read is a new native call, and
        /// nothing is cached in this wrapper.
        /// </summary>
        public override string Manufacturer
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                nint __result1;
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Manufacturer(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
            }
        }
        /// <summary>
        /// Same string path, bound to Get_Model.
        /// </summary>
        public override string Model
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                nint __result1;
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Model(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
            }
        }
        /// <summary>
        /// Same string path, bound to Get_SerialNumber.
        /// </summary>
        public override string SerialNumber
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                nint __result1;
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_SerialNumber(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
            }
        }
        /// <summary>
        /// Same string path, bound to Get_UniqueID; this value is not used by Equals or
        /// GetHashCode, which compare only the native address.
        /// </summary>
        public override string UniqueID
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                nint __result1;
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_UniqueID(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
            }
        }
        /// <summary>
        /// Object getter bound to Get_OwnedGigEAccess, converted with GetObject to IGigEAccess
        /// after the status check.
        /// </summary>
        public override global::MivaNix.Acquisition.IGigEAccess OwnedGigEAccess
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result1, __result0;
                __result1 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedGigEAccess(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result0);
                __result1.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Acquisition.IGigEAccess>(__result0);
            }
        }
        /// <summary>
        /// Object getter bound to Get_OwnedGenTLAccess, converted with GetObject to IGenTLAccess
        /// after the status check.
        /// </summary>
        public override global::MivaNix.Acquisition.IGenTLAccess OwnedGenTLAccess
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result1, __result0;
                __result1 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedGenTLAccess(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result0);
                __result1.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Acquisition.IGenTLAccess>(__result0);
            }
        }
        /// <summary>
        /// The only read-write property here. The getter follows the string path, and the setter
        /// sends the new value as a UTF-8 string and receives only a status back.
        /// </summary>
        public override string Label
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                nint __result1;
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Label(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
            }
            set
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                // Set_Label takes no out parameter, so the returned status is checked inline. The
                // string is marshaled as a null-terminated UTF-8 string according to the LPUTF8Str
                // attribute on the extern declaration.
                FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Set_Label(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only string from Get_DefaultLabel; ResetLabel is a separate native call, and this
        /// getter does not change Label.
        /// </summary>
        public override string DefaultLabel
        {
            get
            {
                if (_interopHandle == null)
                    throw new global::System.ObjectDisposedException("Handle");
                global::Cognex.Rbbt.Interop.InstanceData __result0;
                nint __result1;
                __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_DefaultLabel(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
                __result0.ThrowIfError();
                return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
            }
        }
        /// <summary>
        /// Passes the format string as UTF-8, the port as a 32-bit int and autoPrepare as a
        /// one-byte bool, then wraps the returned InstanceData as IAcqFifo. The entry point name
        /// records the native signature (const string reference, int32, bool, const method).
        /// </summary>
        public override global::MivaNix.Acquisition.IAcqFifo CreateAcqFifo(string videoFormat, int cameraPort, bool autoPrepare)
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData __result1, __result0;
            // The argument order must match the extern declaration exactly: instance, videoFormat,
            // cameraPort, autoPrepare, then the out value.
            __result1 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), videoFormat, cameraPort, autoPrepare, out __result0);
            __result1.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Acquisition.IAcqFifo>(__result0);
        }
        /// <summary>
        /// The cached flag is passed through unchanged; this wrapper does not cache the status
        /// itself, so any difference between true and false is decided natively.
        /// </summary>
        public override global::MivaNix.Acquisition.FrameGrabberStatusConstants GetStatus(bool cached)
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData __result0;
            global::MivaNix.Acquisition.FrameGrabberStatusConstants __result1;
            // The native side writes the FrameGrabberStatusConstants value straight into the out
            // parameter, so the enum needs no conversion; its underlying type must match what the
            // native function writes.
            __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetStatus_0_boolconst_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), cached, out __result1);
            __result0.ThrowIfError();
            return __result1;
        }
        /// <summary>
        /// Public but not an override, and neither constructor calls it, so any caller that needs
        /// the native FinalConstruct step must invoke it explicitly on a constructed wrapper.
        /// </summary>
        public void FinalConstruct()
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            // Only a status comes back, and it is checked inline; there is no out value.
            FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_FinalConstruct_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        /// <summary>
        /// allowRecovery crosses as a one-byte bool. _interopHandle is left unchanged after the
        /// call, so the wrapper stays usable from the managed side whatever the native object's
        /// state becomes.
        /// </summary>
        public override void Disconnect(bool allowRecovery)
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Disconnect_0_bool(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), allowRecovery).ThrowIfError();
        }
        /// <summary>
        /// Sends the option flags and five camera description strings to the native side and
        /// returns the matching entries as a StringCollection.
        /// </summary>
        public override global::MivaNix.StringCollection GetAvailableVideoFormatOptions(global::MivaNix.Acquisition.AcqVideoFormatOptionConstants requestedOptions, string cameraManufacturer, string cameraModel, string cameraResolution, string cameraDriveType, string cameraOptions)
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData __result1, __result0;
            // The enum is passed by value as its underlying integer, and each of the five strings
            // is marshaled as UTF-8 in the order manufacturer, model, resolution, drive type,
            // options; swapping two string arguments still compiles but changes the query.
            __result1 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), requestedOptions, cameraManufacturer, cameraModel, cameraResolution, cameraDriveType, cameraOptions, out __result0);
            __result1.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.StringCollection>(__result0);
        }
        /// <summary>
        /// The comparison is delegated to the native side: both wrappers are turned into native
        /// pointers and the boolean answer comes back through the out parameter.
        /// </summary>
        public override bool SameHardware(global::MivaNix.Acquisition.IFrameGrabber other)
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData __result0;
            bool __result1;
            // other is converted with Conversion.ToHandle just like this, so other needs a native
            // handle of its own for the call to mean anything.
            __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), global::Cognex.Rbbt.Interop.Conversion.ToHandle(other), out __result1);
            __result0.ThrowIfError();
            // The bool was marshaled as one byte (UnmanagedType.I1) on the extern declaration;
            // without that attribute the default four-byte bool marshaling would read the wrong
            // size.
            return __result1;
        }
        /// <summary>
        /// Status-only native call with no out value; the next Label read goes back to the native
        /// side, so it reflects whatever the reset changed there.
        /// </summary>
        public override void ResetLabel()
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_ResetLabel_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        /// <summary>
        /// Returns type metadata from the native side wrapped as TypeMeta, not from .NET reflection
        /// on this class.
        /// </summary>
        public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData __result1, __result0;
            __result1 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetTypeMeta_const_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result0);
            __result1.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(__result0);
        }
        /// <summary>
        /// ToString makes a native call, so it throws ObjectDisposedException on a null handle and
        /// a status exception on native failure instead of falling back to the type name; watch for
        /// this in debuggers and logging.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
                throw new global::System.ObjectDisposedException("Handle");
            global::Cognex.Rbbt.Interop.InstanceData __result0;
            nint __result1;
            __result0 = FrameGrabberImagingDevice.InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out __result1);
            __result0.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetString(__result1);
        }
        /// <summary>
        /// The hash comes only from the native address, so it is stable for a given handle and
        /// matches Equals, which also compares addresses.
        /// </summary>
        public override int GetHashCode()
        {
            // Reads through the Handle property, which returns _interopHandle, so this guard
            // matches the field checks in the other members.
            if (Handle == null)
                throw new global::System.ObjectDisposedException("Handle");
            return this.Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Two wrappers are equal when both are FrameGrabberImagingDevice and hold the same native
        /// address. For example, a wrapper built by the public constructor and one built by the
        /// internal constructor from the same handle compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // null and objects of any other type return false here before any handle is touched.
            if (!(obj is FrameGrabberImagingDevice other))
                return false;
            // The hash comparison runs first and calls GetHashCode on both sides, so if either
            // wrapper has a null handle Equals throws ObjectDisposedException rather than
            // returning false; the address comparison then confirms a hash match.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }
        /// <summary>
        /// A null left side is handled here because calling a.Equals would dereference it: null ==
        /// null is true, null == x is false.
        /// </summary>
        public static bool operator ==(FrameGrabberImagingDevice a, FrameGrabberImagingDevice b)
        {
            if (Object.ReferenceEquals(a, null))
                return Object.ReferenceEquals(b, null);
            // When a is not null and b is null, Equals returns false through its type test, so x
            // == null is false without a null dereference.
            return a.Equals(b);
        }
        public static bool operator !=(FrameGrabberImagingDevice a, FrameGrabberImagingDevice b)
        {
            // Defined as the exact negation of ==, so both operators always agree, including the
            // null cases.
            return !(a == b);
        }
        /// <summary>
        /// Holds one extern declaration for each native call. Every entry point returns an
        /// InstanceData status, and any result comes back through an out parameter named
        /// _OutResult_.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The explicit EntryPoint binds the symbol name, so renaming the C# method does not
            /// change which export is called, but the EntryPoint string must match the exported
            /// name character for character.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Construct_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Construct_(out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedImagingDeviceAccess")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedImagingDeviceAccess(nint instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_AvailableVideoFormats")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_AvailableVideoFormats(nint instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The only declaration that receives a plain int out value; the other value-returning
            /// entries receive nint pointers, a bool, an enum or InstanceData.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Index")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Index(nint instance, out int _OutResult_);
            /// <summary>
            /// String results arrive as nint, so marshaling does no string conversion here; the
            /// managed string is built later by Conversion.GetString.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Name")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Name(nint instance, out nint _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Interface")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Interface(nint instance, out nint _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Manufacturer")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Manufacturer(nint instance, out nint _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Model")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Model(nint instance, out nint _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_SerialNumber")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_SerialNumber(nint instance, out nint _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_UniqueID")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_UniqueID(nint instance, out nint _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedGigEAccess")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedGigEAccess(nint instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedGenTLAccess")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_OwnedGenTLAccess(nint instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Label")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_Label(nint instance, out nint _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_DefaultLabel")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Get_DefaultLabel(nint instance, out nint _OutResult_);
            /// <summary>
            /// The label crosses as LPUTF8Str, a null-terminated UTF-8 string; there is no out
            /// parameter, matching the status-only use in the setter.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Set_Label")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Set_Label(nint instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string label);
            /// <summary>
            /// Both the string (LPUTF8Str) and the bool (I1) carry explicit marshaling attributes,
            /// and the wrapper call must keep this parameter order.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_(nint instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string videoFormat, int cameraPort, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool autoPrepare, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The bool input uses I1 marshaling, and the enum out value is written directly by the
            /// native side without a MarshalAs attribute.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetStatus_0_boolconst_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetStatus_0_boolconst_(nint instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool cached, out global::MivaNix.Acquisition.FrameGrabberStatusConstants _OutResult_);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_FinalConstruct_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_FinalConstruct_(nint instance);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Disconnect_0_bool")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_Disconnect_0_bool(nint instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool allowRecovery);
            /// <summary>
            /// The enum parameter has no MarshalAs attribute and is passed as its underlying
            /// integer, while each of the five string parameters is marshaled as UTF-8.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_(nint instance, global::MivaNix.Acquisition.AcqVideoFormatOptionConstants requestedOptions, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string cameraManufacturer, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string cameraModel, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string cameraResolution, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string cameraDriveType, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string cameraOptions, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Both the instance and other are raw native pointers (nint), and the out bool is
            /// marshaled as one byte to match the native bool.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(nint instance, nint other, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// Takes only the instance pointer and returns a status; ResetLabel has no out
            /// parameter.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_ResetLabel_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_ResetLabel_(nint instance);
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetTypeMeta_const_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_GetTypeMeta_const_(nint instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Like the string getters, ToString receives an nint, which the wrapper converts with
            /// Conversion.GetString after the status check.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_ToString_")]
            public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice_ToString_(nint instance, out nint _OutResult_);
        }
    }
}
