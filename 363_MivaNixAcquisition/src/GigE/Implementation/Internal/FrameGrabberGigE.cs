using Cognex.Rbbt.Interop;
using MivaNix.Acquisition.Implementation.Internal;
using MivaNix.Meta;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    public sealed class FrameGrabberGigE : FrameGrabberBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// A null value is treated as disposed: every member checks it before calling native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle = null;

        /// <summary>
        /// This exposes the same field that GetHashCode uses; the other members read _interopHandle
        /// directly.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FrameGrabberGigE()
        {
            InstanceData result, _OutResult_;
            // The native object is created first, and only a successful result is wrapped. If
            // ThrowIfError throws, _interopHandle stays null, and every member afterwards would
            // throw ObjectDisposedException.
            result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Construct_(out _OutResult_);
            result.ThrowIfError();
            // The out instance is wrapped only after the error check, so a failed construction
            // never stores a handle that is half-valid.
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Interop Constructor
        /// </summary>
        internal FrameGrabberGigE(InteropHandle handle)
        {
            // The given handle is stored as is, with no null check. Passing null gives a wrapper
            // whose members all throw ObjectDisposedException.
            _interopHandle = handle;
        }





        /// <summary>
        /// Gets the Acquisition Access for frame grabber when it is owned (not just a wrapping, in which case this is null).
        /// </summary>
        /// <value>The Acquisition Access object for this frame grabber.</value>
        public override IGigEAccess OwnedGigEAccess
        {
            get
            {
                // This guard runs before ToHandle so that a disposed wrapper throws a managed
                // exception and never passes a null native pointer.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result, _OutResult_;
                // The native side may return no access object when the grabber only wraps another.
                // In that case the converted result can be null rather than an error.
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedGigEAccess(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                // Conversion.GetObject maps the returned instance data to a managed wrapper of the
                // requested interface.
                return (IGigEAccess)Conversion.GetObject<IGigEAccess>(_OutResult_);
            }
        }


        /// <summary>
        /// Gets the index of this frame grabber device that was provided by the
        /// image source object when it was enumerated.
        /// </summary>
        /// <value>A unique index that defines a particular attachment.</value>
        public override Int32 Index
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                Int32 _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Index(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                // The native value is already an Int32, so this cast does not change it.
                return (Int32)_OutResult_;
            }
        }


        /// <summary>
        /// Gets the name of this frame grabber.
        /// </summary>
        /// <value>The name of the frame grabber, which is setup during frame
        /// grabber discovery.</value>
        public override String Name
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                IntPtr _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                // The native string pointer is converted to a managed string; the returned text
                // comes only from the native side.
                return (String)Conversion.GetString(_OutResult_);
            }
        }


        /// <summary>
        /// Gets the interface over which this frame grabber communicates.
        /// </summary>
        /// <value>The interface is static, and is determined by the frame grabber
        /// that is being used.</value>
        public override String Interface
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                IntPtr _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Interface(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                return (String)Conversion.GetString(_OutResult_);
            }
        }


        /// <summary>
        /// Gets the manufacturer of this frame grabber.
        /// </summary>
        /// <value>The manufacturer is static, and is determined by the frame grabber
        /// that is being used.</value>
        public override String Manufacturer
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                IntPtr _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Manufacturer(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                return (String)Conversion.GetString(_OutResult_);
            }
        }


        /// <summary>
        /// Gets the model of this frame grabber.
        /// </summary>
        /// <value>The model is static, and is determined by the frame grabber
        /// that is being used.</value>
        public override String Model
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                IntPtr _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Model(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                return (String)Conversion.GetString(_OutResult_);
            }
        }


        /// <summary>
        /// Gets the serial number of this frame grabber.
        /// </summary>
        /// <value>The serial number, which is setup during frame grabber discovery.</value>
        public override String SerialNumber
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                IntPtr _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_SerialNumber(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                return (String)Conversion.GetString(_OutResult_);
            }
        }


        /// <summary>
        /// Gets the unique ID for this frame grabber.
        /// </summary>
        /// <value>The unique ID for this frame grabber.</value>
        public override String UniqueID
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                IntPtr _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_UniqueID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                return (String)Conversion.GetString(_OutResult_);
            }
        }


        /// <summary>
        /// Gets (subject to feature support) the list of video formats supported by the attached camera.
        /// </summary>
        /// <value>
        /// A list containing all of the video formats that can be used with the atteched camera.
        /// </value>
        public override MivaNix.StringCollection AvailableVideoFormats
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result, _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_AvailableVideoFormats(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                // The collection comes from the native side, and its contents depend on what the
                // attached camera supports.
                return (MivaNix.StringCollection)Conversion.GetObject<MivaNix.StringCollection>(_OutResult_);
            }
        }


        /// <summary>
        /// Gets the Acquisition Access for frame grabber when it is owned (not just a wrapping, in which case this is null).
        /// </summary>
        /// <value>The Acquisition Access object for this frame grabber.</value>
        public override IGenTLAccess OwnedGenTLAccess
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result, _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedGenTLAccess(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                return (IGenTLAccess)Conversion.GetObject<IGenTLAccess>(_OutResult_);
            }
        }


        /// <summary>
        /// Gets the image device Access for frame grabber when it is owned (not just a wrapping, in which case this is null).
        /// </summary>
        /// <value>The Acquisition Access object for this frame grabber.</value>
        public override IImagingDeviceAccess OwnedImagingDeviceAccess
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result, _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedImagingDeviceAccess(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                return (IImagingDeviceAccess)Conversion.GetObject<IImagingDeviceAccess>(_OutResult_);
            }
        }


        /// <summary>Provides read and write access to the Label property for this frame grabber.
        /// The label is a user-specified value. If none is provided, the default value is the hardware label.
        /// </summary>
        public override String Label
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                IntPtr _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Label(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                // The native side returns either the user label or, when none has been set, the
                // default label.
                return (String)Conversion.GetString(_OutResult_);
            }
            set
            {
                {
                    if (_interopHandle == null)
                    {
                        throw new System.ObjectDisposedException("Handle");
                    }
                    // The setter has no out value. Only the returned status is checked, and it is
                    // thrown as an exception if it reports an error.
                    InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Set_Label(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
                }
            }
        }


        /// <summary>Provided read access to the DefaultLabel property for this frame grabber. The default label is same as Hardware Label. </summary>
        public override String DefaultLabel
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                InstanceData result;
                IntPtr _OutResult_;
                result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_DefaultLabel(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                result.ThrowIfError();
                // The default label is reported by the native side and is not affected by the
                // Label setter.
                return (String)Conversion.GetString(_OutResult_);
            }
        }



        /// <summary>
        /// This is a method that should be instantiate only by a virtual
        /// implementation of this class. The only way to access image
        /// source object is by using its virtual API or 
        /// calling the CreateAcqFifo( ) factory method.
        /// Creates a FIFO object for a given frame grabber.
        /// @throw LicenseChoiceException if license is not valid for frame grabber.
        /// @throw ResourceConflictException if FIFO already exists for frame grabber.
        /// @throw VideoFormatNotFoundException if video format is not found for frame grabber.
        /// @throw AcqException if camera initialization fails.
        /// @throw FeatureNotSupportedException on RNDIS cameras if requested camera port is not the first port.
        ///
        /// NOTE: The caller of this API must make sure they release the reference to the FIFO
        /// before destroying the frame grabber. The Image Source object does not have
        /// ownership of its FIFO's. A result of keeping a dangling reference to a FIFO is
        /// undefined behavior.
        /// </summary>
        /// <param name="videoFormat">A valid video format is
        ///                           one of the entries in @ref AvailableVideoFormats() list</param>
        /// <param name="cameraPort">Port number of attached camera</param>
        /// <param name="autoPrepare">Boolean whether or not FIFO should be automatically prepared. If FIFO is
        ///                           not automatically prepared, it will need to be manually prepared using
        ///                           IAcqFifo's Prepare() function in order to start acquires on this FIFO.</param>
        /// <returns>A pointer to an acquisition FIFO.</returns>
        public override IAcqFifo CreateAcqFifo(String videoFormat, Int32 cameraPort, Boolean autoPrepare)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData result, _OutResult_;
            // videoFormat is marshalled as a UTF-8 string and autoPrepare as a single byte. Native
            // errors, such as a licence or resource conflict, come back in result and are raised
            // by ThrowIfError, not returned as a null FIFO.
            result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), videoFormat, cameraPort, autoPrepare, out _OutResult_);
            result.ThrowIfError();
            // The returned FIFO is not owned by this frame grabber. The caller must drop it before
            // this grabber is destroyed.
            return (IAcqFifo)Conversion.GetObject<IAcqFifo>(_OutResult_);
        }



        /// <summary>
        /// Returns the status of a FrameGrabber object.
        /// The cached state is returned for the object if cached is
        /// set to true and the object is not in the Ready state. The
        /// actual state is returned otherwise or when the object
        /// is in the Ready state.
        /// @pre The object must not be in the Closing state.
        /// </summary>
        /// <param name="cached">Whether the cached state may be returned.</param>
        /// <returns>The status of the FrameGrabber object.</returns>
        public override FrameGrabberStatusConstants GetStatus(Boolean cached)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData result;
            FrameGrabberStatusConstants _OutResult_;
            // The native side decides whether to honour cached. On this side the flag is passed as
            // a single byte (I1) so that it matches a one-byte native bool.
            result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetStatus_0_boolconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), cached, out _OutResult_);
            result.ThrowIfError();
            return (FrameGrabberStatusConstants)_OutResult_;
        }


        public void FinalConstruct()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // This method has no out value; failure is reported only through ThrowIfError. It
            // guards on the handle like every other member, so it cannot run on a wrapper whose
            // handle is null.
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_FinalConstruct_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }


        /// <summary>
        /// Disconnects a frame grabber.
        /// This removes the reference to the frame grabber object in the frame
        /// grabber source object.
        /// @pre The frame grabber object must not be in the Closing state.
        /// @post Sets the frameGrabber object's state to Closing.
        /// </summary>
        public override void Disconnect(Boolean allowRecovery)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // allowRecovery is sent as a single byte. After this call, the native object is
            // documented to be in the Closing state, which GetStatus must not be called in.
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Disconnect_0_bool(Cognex.Rbbt.Interop.Conversion.ToHandle(this), allowRecovery).ThrowIfError();
        }



        /// <summary>
        /// This is a method that should be instantiated only by a virtual
        /// implementation of this class. The only way to access a frame grabber
        /// source object is by using its virtual API or by calling the static
        /// enumeration methods of the frame grabber.
        /// -- Append the frame grabber unique ID to the available video format.
        /// -- Append the device unique ID to the available video format.
        /// -- Append the device unique ID and frame grabber unique ID to the available
        /// video format.
        /// </summary>
        /// <param name="requestedOptions">The requested video format options.</param>
        /// <param name="cameraManufacturer">The camera manufacturer name.</param>
        /// <param name="cameraModel">The camera model name.</param>
        /// <param name="cameraResolution">The camera resolution.</param>
        /// <param name="cameraDriveType">Au{Area scan|Line scan|Area gray scale|Line gray scale}.</param>
        /// <param name="cameraOptions">The camera configuration options string.</param>
        /// <returns>Valid available video formats.</returns>
        public override MivaNix.StringCollection GetAvailableVideoFormatOptions(AcqVideoFormatOptionConstants requestedOptions, String cameraManufacturer, String cameraModel, String cameraResolution, String cameraDriveType, String cameraOptions)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData result, _OutResult_;
            // All five string arguments are marshalled as UTF-8. requestedOptions is passed as the
            // enum's underlying value, so its native layout must match.
            result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), requestedOptions, cameraManufacturer, cameraModel, cameraResolution, cameraDriveType, cameraOptions, out _OutResult_);
            result.ThrowIfError();
            return (MivaNix.StringCollection)Conversion.GetObject<MivaNix.StringCollection>(_OutResult_);
        }



        /// <summary>
        /// Returns a Boolean value indicating if this is the same attachment as another
        /// frame grabber.
        /// @param other The frame grabber to check.
        ///
        /// @pre Need attachments lock.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool SameHardware(IFrameGrabber other)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData result;
            Boolean _OutResult_;
            // Both sides are turned into native handles, so other must be an object that
            // Conversion.ToHandle can map to a native frame grabber. The comparison itself happens
            // entirely on the native side.
            result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(other), out _OutResult_);
            result.ThrowIfError();
            return (Boolean)_OutResult_;
        }


        public override void ResetLabel()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // This has no out value; any native failure surfaces only through ThrowIfError.
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_ResetLabel_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }


        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData result, _OutResult_;
            result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            // Type metadata is built by the native side for this object's runtime type.
            return (MivaNix.Meta.TypeMeta)Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }


        /// <summary>
        /// Prints the remote frame grabber's key properties to a text string.
        /// @return A text string containing the remote frame grabber properties.
        /// </summary>
        /// <returns>A text string containing the remote frame grabber properties.</returns>
        public override String ToString()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            InstanceData result;
            IntPtr _OutResult_;
            // ToString goes to native code and throws on a disposed wrapper. Logging or debugging
            // a wrapper whose handle is null therefore raises an exception.
            result = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            result.ThrowIfError();
            return (String)Conversion.GetString(_OutResult_);
        }


        public override int GetHashCode()
        {
            // Unlike the other members, this goes through the Handle property, which returns the
            // same field, so a null handle throws here too. Any Dictionary or HashSet lookup on a
            // wrapper with a null handle therefore throws instead of missing.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash comes from the native address behind the handle, not from managed identity.
            // Two wrappers around the same native object therefore hash alike, which Equals relies
            // on.
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // A null argument is never equal. This test must come first, because the hash
            // comparison below would dereference obj.
            if (!(obj is FrameGrabberGigE other))
            {
                return false;
            }

            // Two objects compare equal when both are wrappers of this type at the same native
            // address. Calling obj.GetHashCode() on a wrapper whose handle is null throws
            // ObjectDisposedException rather than returning false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        public static bool operator ==(FrameGrabberGigE a, FrameGrabberGigE b)
        {
            // The cast to object keeps this check from calling the overloaded operator again,
            // which would recurse without end. If both sides are null they are equal; if only a is
            // null they are not.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            // If b is null, Equals returns false without touching b, so a non-null left side never
            // throws here because of the right side.
            return a.Equals(b);
        }

        public static bool operator !=(FrameGrabberGigE a, FrameGrabberGigE b)
        {
            // This is defined through == so that the two operators can never disagree.
            return !(a == b);
        }

        /// <summary>
        /// These declarations hold the P/Invoke bindings. Each entry point returns an InstanceData
        /// status, and ThrowIfError turns it into an exception. Each name must match the native
        /// export exactly.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The library is resolved by this file name at the first call; if it cannot be loaded,
            /// the call throws DllNotFoundException.
            /// </summary>
            private const string LibraryName = "MivaNix.Acquisition.ffi.dll";

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Construct_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Construct_(out InstanceData _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedGigEAccess")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedGigEAccess(IntPtr instance, out InstanceData _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Index")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Index(IntPtr instance, out Int32 _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Name")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Name(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Interface")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Interface(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Manufacturer")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Manufacturer(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Model")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Model(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_SerialNumber")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_SerialNumber(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_UniqueID")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_UniqueID(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_AvailableVideoFormats")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_AvailableVideoFormats(IntPtr instance, out InstanceData _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedGenTLAccess")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedGenTLAccess(IntPtr instance, out InstanceData _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedImagingDeviceAccess")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_OwnedImagingDeviceAccess(IntPtr instance, out InstanceData _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Label")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_Label(IntPtr instance, out IntPtr _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_DefaultLabel")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Get_DefaultLabel(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// Strings are sent as UTF-8 here. A managed string with characters that cannot be
            /// encoded is converted by the marshaller, not rejected.
            /// </summary>
            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Set_Label")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Set_Label(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String label);

            /// <summary>
            /// Boolean parameters use I1 because the default marshalling of bool is four bytes,
            /// which would not match a one-byte native bool.
            /// </summary>
            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_CreateAcqFifo_0_const_std_string_ref__1_int32_t_2_boolconst_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String videoFormat, Int32 cameraPort, [MarshalAs(UnmanagedType.I1)] Boolean autoPrepare, out InstanceData _OutResult_);

            /// <summary>
            /// The status enum is returned by value, so its underlying type must match the native
            /// enum's size.
            /// </summary>
            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetStatus_0_boolconst_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetStatus_0_boolconst_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] Boolean cached, out FrameGrabberStatusConstants _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_FinalConstruct_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_FinalConstruct_(IntPtr instance);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Disconnect_0_bool")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_Disconnect_0_bool(IntPtr instance, [MarshalAs(UnmanagedType.I1)] Boolean allowRecovery);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetAvailableVideoFormatOptions_0_MivaNix_Acquisition_AcqVideoFormatOptionConstants_1_const_std_string_ref__2_const_std_string_ref__3_const_std_string_ref__4_const_std_string_ref__5_const_std_string_ref_const_(IntPtr instance, AcqVideoFormatOptionConstants requestedOptions, [MarshalAs(UnmanagedType.LPUTF8Str)] String cameraManufacturer, [MarshalAs(UnmanagedType.LPUTF8Str)] String cameraModel, [MarshalAs(UnmanagedType.LPUTF8Str)] String cameraResolution, [MarshalAs(UnmanagedType.LPUTF8Str)] String cameraDriveType, [MarshalAs(UnmanagedType.LPUTF8Str)] String cameraOptions, out InstanceData _OutResult_);

            /// <summary>
            /// The out Boolean is also marshalled as one byte. Without I1 the marshaller would read
            /// four bytes for a one-byte native result.
            /// </summary>
            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_SameHardware_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_(IntPtr instance, IntPtr other, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_ResetLabel_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_ResetLabel_(IntPtr instance);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport(LibraryName, EntryPoint = "MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_ToString_")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_FrameGrabberGigE_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
    }
}
