/*
 * Wraps one native frame grabber object and forwards each property and method to its own flat
 * native export, all declared in the nested InteropSupport class. The only state is one interop
 * handle, which either constructor sets. Every forwarding member follows the same steps: it checks
 * that the handle is not null, passes an instance pointer made from this object, checks the
 * returned status with ThrowIfError, and only then converts the out value. That value becomes a
 * managed string, an object, an int, a bool or an enum. Hashing and equality use the native
 * address held by the handle.
 */
namespace MivaNix.Acquisition.GenTL.Implementation.Internal;

/// <summary>
/// Sealed, so none of these forwarding overrides can be changed further down; apart from the handle
/// field, all the data this class reports is fetched from native code on each call.
/// </summary>
public sealed class FrameGrabberGenTL : MivaNix.Acquisition.Implementation.Internal.FrameGrabberBase, Cognex.Rbbt.IObject
{
    /// <summary>
    /// Only the constructors assign this field. The internal constructor stores whatever it is
    /// given, including null, and a null value makes every forwarding member throw
    /// ObjectDisposedException before any native call.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    /// <inheritdoc/>
    public override Cognex.Rbbt.Interop.IInteropHandle Handle
    {
        // Returns the field with no null check, unlike the forwarding members, so callers can get
        // a null handle back here; GetHashCode tests this value itself before reading Address.
        get { return _interopHandle; }
    }
#pragma warning disable 1591
    /// <summary>
    /// Creates a fresh native instance. The construct export fills the out data and returns a
    /// status, the status is checked, and only then is the data wrapped in a new handle. If native
    /// construction fails, the constructor throws and no wrapper exists to be used afterwards.
    /// </summary>
    public FrameGrabberGenTL()
    {
        Cognex.Rbbt.Interop.InstanceData result;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        // No instance pointer is passed because no native object exists yet; this export both
        // creates the object and reports whether that worked.
        result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Construct_(out _OutResult_);
        // This check must come before wrapping, so that a failed construction never turns an out
        // value that may be unfilled into a live handle.
        result.ThrowIfError();
        _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
    }

    /// <summary>
    /// Adopts a handle that already exists, with no native call and no null check; it is internal,
    /// so only code in this assembly can create wrappers this way.
    /// </summary>
    internal FrameGrabberGenTL(Cognex.Rbbt.Interop.InteropHandle handle)
    {
        _interopHandle = handle;
    }

    /// <summary>
    /// The result is an object, not text, so the out data goes through GetObject typed to the GenTL
    /// access interface rather than through GetString.
    /// </summary>
    public override MivaNix.Acquisition.IGenTLAccess OwnedGenTLAccess
    {
        get
        {
            // This guard is shared by every forwarding member. A null handle raises
            // ObjectDisposedException naming "Handle", so native code is never handed an instance
            // pointer built from a missing handle.
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // ToHandle(this) supplies the value for the import's IntPtr instance parameter, which
            // tells the export which native object to read.
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedGenTLAccess(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            // An error status throws here, so the conversion on the next line runs only after the
            // native call has succeeded.
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IGenTLAccess>(_OutResult_);
        }
    }

    /// <summary>
    /// Index is a plain int marshaled straight through the out parameter, so nothing is converted
    /// after the status check.
    /// </summary>
    public override int Index
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            int _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Index(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            // The int is returned exactly as native code wrote it; no range is checked on the
            // managed side.
            return _OutResult_;
        }
    }

    /// <summary>
    /// String results come back as a raw IntPtr because the import declares no string marshaling
    /// for them; GetString turns that pointer into a managed string.
    /// </summary>
    public override string Name
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            System.IntPtr _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            // Each read makes a new native call and a new conversion; the wrapper caches nothing,
            // so two reads can differ if the native value changed in between.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
    }

    /// <summary>
    /// Follows the same read-only string path as Name, using its own Get_Interface export.
    /// </summary>
    public override string Interface
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            System.IntPtr _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Interface(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
    }

    /// <summary>
    /// Manufacturer, like the other identity strings, goes through the IntPtr and GetString path; a
    /// failing export throws instead of returning an empty string.
    /// </summary>
    public override string Manufacturer
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            System.IntPtr _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Manufacturer(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
    }

    /// <summary>
    /// Model uses the same string path through its own export; the property cannot be set.
    /// </summary>
    public override string Model
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            System.IntPtr _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Model(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
    }

    /// <summary>
    /// SerialNumber is read fresh from native code on every access, in the same way as the other
    /// identity properties.
    /// </summary>
    public override string SerialNumber
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            System.IntPtr _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_SerialNumber(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
    }

    /// <summary>
    /// UniqueID is read through its own export. This class does not use it for equality, which
    /// compares handle addresses instead.
    /// </summary>
    public override string UniqueID
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            System.IntPtr _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_UniqueID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
    }

    /// <summary>
    /// The format list arrives as native object data and is wrapped as a string collection with
    /// GetObject, not read as a single string.
    /// </summary>
    public override MivaNix.StringCollection AvailableVideoFormats
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_AvailableVideoFormats(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            // Conversion happens only after the status check, so the collection is built only from
            // data the native side reported as valid.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.StringCollection>(_OutResult_);
        }
    }

    /// <summary>
    /// Obtained through the same object path as OwnedGenTLAccess, but typed to the GigE access
    /// interface.
    /// </summary>
    public override MivaNix.Acquisition.IGigEAccess OwnedGigEAccess
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedGigEAccess(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IGigEAccess>(_OutResult_);
        }
    }

    /// <summary>
    /// Uses the same object path again, typed this time to the imaging device access interface.
    /// </summary>
    public override MivaNix.Acquisition.IImagingDeviceAccess OwnedImagingDeviceAccess
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedImagingDeviceAccess(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IImagingDeviceAccess>(_OutResult_);
        }
    }

    /// <summary>
    /// Label is the only read-write property here. The getter uses the IntPtr and GetString path,
    /// and the setter sends value to native code as UTF-8, as the LPUTF8Str attribute on the
    /// Set_Label import specifies.
    /// </summary>
    public override string Label
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            System.IntPtr _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Label(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
        // The setter applies the same null-handle guard as the getter before it passes the new
        // text on.
        set
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            // No out value comes back, so the status returned by the export is checked inline; a
            // rejected label throws here.
            InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Set_Label(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
        }
    }

    /// <summary>
    /// DefaultLabel is read-only. Together with Label and ResetLabel, it exposes label state that
    /// lives entirely in the native object.
    /// </summary>
    public override string DefaultLabel
    {
        get
        {
            if (null == _interopHandle)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData result;
            System.IntPtr _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_DefaultLabel(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
    }

    /// <summary>
    /// Passes videoFormat as UTF-8, cameraPort as a 32-bit int and autoPrepare as a one-byte bool
    /// (UnmanagedType.I1), then wraps the returned data as an acquisition FIFO. No argument is
    /// checked on the managed side, so native code must reject bad formats or ports through the
    /// error status.
    /// </summary>
    public override MivaNix.Acquisition.IAcqFifo CreateAcqFifo(string videoFormat, int cameraPort, bool autoPrepare)
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        Cognex.Rbbt.Interop.InstanceData result;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), videoFormat, cameraPort, autoPrepare, out _OutResult_);
        result.ThrowIfError();
        // The FIFO comes back through GetObject typed to the acquisition FIFO interface, in the
        // same way as the other object results.
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqFifo>(_OutResult_);
    }

    /// <summary>
    /// cached is passed as a one-byte bool. The status enum is marshaled directly from the out
    /// parameter, so no conversion call is needed after the check.
    /// </summary>
    public override MivaNix.Acquisition.FrameGrabberStatusConstants GetStatus(bool cached)
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        Cognex.Rbbt.Interop.InstanceData result;
        MivaNix.Acquisition.FrameGrabberStatusConstants _OutResult_;
        result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetStatus_0_boolconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), cached, out _OutResult_);
        result.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// Unlike the other forwarding methods, this one is not an override. It sends only the instance
    /// pointer to its own export, and its sole output is the status that is checked.
    /// </summary>
    public void FinalConstruct()
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_FinalConstruct_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// allowRecovery is passed as a one-byte bool. Nothing is returned, so a successful call is
    /// shown only by the lack of an exception.
    /// </summary>
    public override void Disconnect(bool allowRecovery)
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Disconnect_0_bool(Cognex.Rbbt.Interop.Conversion.ToHandle(this), allowRecovery).ThrowIfError();
    }

    /// <summary>
    /// The option flags enum is passed by value and each of the five camera strings is marshaled as
    /// UTF-8, all in a single native call; the matching options come back as a string collection.
    /// </summary>
    public override MivaNix.StringCollection GetAvailableVideoFormatOptions(MivaNix.Acquisition.AcqVideoFormatOptionConstants requestedOptions, string cameraManufacturer, string cameraModel, string cameraResolution, string cameraDriveType, string cameraOptions)
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        Cognex.Rbbt.Interop.InstanceData result;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        // The argument order here must match the import declaration exactly, because all five
        // strings share one type and a swap would still compile.
        result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), requestedOptions, cameraManufacturer, cameraModel, cameraResolution, cameraDriveType, cameraOptions, out _OutResult_);
        result.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.StringCollection>(_OutResult_);
    }

    /// <summary>
    /// Both this and other are turned into native pointers with ToHandle, so the comparison itself
    /// happens in native code. The bool result is read as one byte, as the I1 attribute on the
    /// import's out parameter specifies.
    /// </summary>
    public override bool SameHardware(MivaNix.Acquisition.IFrameGrabber other)
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        Cognex.Rbbt.Interop.InstanceData result;
        bool _OutResult_;
        result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(other), out _OutResult_);
        result.ThrowIfError();
        return _OutResult_;
    }

    /// <summary>
    /// Sends only the instance pointer; any change to the label happens on the native side, and
    /// nothing is cached here that would need refreshing.
    /// </summary>
    public override void ResetLabel()
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_ResetLabel_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    /// The metadata is produced by the native export and wrapped with GetObject; this managed
    /// wrapper adds nothing of its own.
    /// </summary>
    public override MivaNix.Meta.TypeMeta GetTypeMeta()
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        Cognex.Rbbt.Interop.InstanceData result;
        Cognex.Rbbt.Interop.InstanceData _OutResult_;
        result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        result.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
    }

    /// <summary>
    /// The text is produced natively, so ToString throws on a null handle instead of falling back
    /// to the default object text.
    /// </summary>
    public override string ToString()
    {
        if (null == _interopHandle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        Cognex.Rbbt.Interop.InstanceData result;
        System.IntPtr _OutResult_;
        result = InteropSupport.MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
        result.ThrowIfError();
        return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
    }

    /// <summary>
    /// Reads Handle rather than the field directly, which gives the same value. The null check runs
    /// before Address is read, so a null handle throws ObjectDisposedException rather than a null
    /// reference error.
    /// </summary>
    public override int GetHashCode()
    {
        if (null == Handle)
        {
            throw new System.ObjectDisposedException("Handle");
        }

        // For example, two wrappers whose handles hold the same address give equal hash codes, and
        // Equals then confirms the match by comparing the addresses themselves.
        return Handle.Address.GetHashCode();
    }
#pragma warning restore 1591

    public override bool Equals(object obj)
    {
        // The type pattern rejects both null and objects of other types, and it binds other for
        // the address comparison below.
        if (!(obj is FrameGrabberGenTL other))
        {
            return false;
        }

        // Equality compares handle addresses, so two wrappers are equal when they share one; obj
        // of another type is unequal, and a disposed wrapper on either side throws
        // ObjectDisposedException from GetHashCode rather than returning false.
        return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
    }

    /// <summary>
    /// Casting to object makes these null tests plain reference checks, which avoids a recursive
    /// call into this operator.
    /// </summary>
    public static bool operator ==(FrameGrabberGenTL a, FrameGrabberGenTL b)
    {
        // If both operands are null they are equal, and if only a is null they are unequal;
        // neither case touches a handle.
        if ((object)a == null)
            return (object)b == null;

        // When a is non-null and b is null, Equals returns false at its type check, so neither
        // handle is read even if a's handle is null.
        return a.Equals(b);
    }

    public static bool operator !=(FrameGrabberGenTL a, FrameGrabberGenTL b)
    {
        // Written as the negation of ==, so the two operators always agree, including when an
        // operand is null.
        return !(a == b);
    }

    /// <summary>
    /// Private holder for the native imports. Each declaration names its export explicitly through
    /// EntryPoint, and each one returns the InstanceData status that callers check with
    /// ThrowIfError.
    /// </summary>
    private class InteropSupport
    {
        /// <summary>
        /// The construct import is the only one with no instance parameter; it takes only the out
        /// data for the new object.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Construct_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Construct_(
            out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedGenTLAccess"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedGenTLAccess(
            System.IntPtr instance,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

        /// <summary>
        /// The out int is blittable, so it needs no MarshalAs attribute, unlike the bool parameters
        /// further down.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Index"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Index(
            System.IntPtr instance,
            out int _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Name"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Name(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Interface"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Interface(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Manufacturer"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Manufacturer(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Model"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Model(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_SerialNumber"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_SerialNumber(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_UniqueID"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_UniqueID(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_AvailableVideoFormats"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_AvailableVideoFormats(
            System.IntPtr instance,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedGigEAccess"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedGigEAccess(
            System.IntPtr instance,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedImagingDeviceAccess"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_OwnedImagingDeviceAccess(
            System.IntPtr instance,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Label"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_Label(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_DefaultLabel"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Get_DefaultLabel(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );

        /// <summary>
        /// The label is marshaled as UTF-8. Changing this attribute would change the bytes the
        /// export receives for any text that is not plain ASCII.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Set_Label"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Set_Label(
            System.IntPtr instance,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string label
            );

        /// <summary>
        /// These parameter attributes set the native layout: a UTF-8 string, a 32-bit int, a
        /// one-byte bool, then the out data. They must stay in step with the export.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_(
            System.IntPtr instance,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string videoFormat,
            int cameraPort,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool autoPrepare,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

        /// <summary>
        /// The out enum is written directly by native code, so its underlying size must match the
        /// one the export writes.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetStatus_0_boolconst_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetStatus_0_boolconst_(
            System.IntPtr instance,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool cached,
            out MivaNix.Acquisition.FrameGrabberStatusConstants _OutResult_
            );

        /// <summary>
        /// FinalConstruct, Disconnect, ResetLabel and Set_Label take no out parameter; their only
        /// result is the returned status.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_FinalConstruct_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_FinalConstruct_(
            System.IntPtr instance
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Disconnect_0_bool"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_Disconnect_0_bool(
            System.IntPtr instance,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool allowRecovery
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_(
            System.IntPtr instance,
            MivaNix.Acquisition.AcqVideoFormatOptionConstants requestedOptions,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string cameraManufacturer,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string cameraModel,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string cameraResolution,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string cameraDriveType,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)]string cameraOptions,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

        /// <summary>
        /// other arrives as an IntPtr that the caller has already converted; the out bool is read
        /// as a single byte.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(
            System.IntPtr instance,
            System.IntPtr other,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]out bool _OutResult_
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_ResetLabel_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_ResetLabel_(
            System.IntPtr instance
            );

        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetTypeMeta_const_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_GetTypeMeta_const_(
            System.IntPtr instance,
            out Cognex.Rbbt.Interop.InstanceData _OutResult_
            );

        /// <summary>
        /// Like the other string exports, ToString returns text through a raw IntPtr that the
        /// caller converts with GetString.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(
        "MivaNix.Acquisition.ffi.dll",
        EntryPoint = "MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_ToString_"
        )]
        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_GenTL_Implementation_Internal_FrameGrabberGenTL_ToString_(
            System.IntPtr instance,
            out System.IntPtr _OutResult_
            );
    }
}
