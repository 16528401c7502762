/*
 * Wraps a native acquisition FIFO object in a managed class so callers can configure it, run
 * acquisitions and receive its events through the base-class API. The only managed state is one
 * interop handle. Each member checks that handle for null, turns this into a native pointer with
 * Conversion.ToHandle, and calls a matching extern in the nested InteropSupport class. It applies
 * ThrowIfError to the returned status, then reads any out values. Native objects that come back
 * are mapped with Conversion.GetObject and strings with Conversion.GetString, and events go
 * through EventManager using bridge classes from InteropSupport.
 */
namespace MivaNix.Acquisition.ImagingDevice.Implementation.Internal
{
    using Cognex.Rbbt.Interop;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// A sealed wrapper whose identity is its native address: Equals, == and GetHashCode all
    /// compare Handle.Address, so two separate wrapper instances around one native object compare
    /// equal. No property value is cached here, so each read is a fresh native call, and two reads
    /// in a row can differ if the native side changed in between.
    /// </summary>
    public sealed class AcqFifoImagingDevice
        : MivaNix.Acquisition.Implementation.Internal.AcqFifoBase
        , Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The single link to the native object. Both public constructors assign it only after the
        /// native construction call has been checked. The internal constructor stores whatever it
        /// is given. So a null here can only come from that internal path, and then every checked
        /// member throws ObjectDisposedException instead of reaching native code.
        /// </summary>
        Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Overrides the base-class property with the stored handle typed as the interface. Unlike
        /// the other members, it does no null check and simply returns null when the field is null.
        /// GetHashCode and the event accessors read the handle through this property rather than
        /// through the field.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>
        /// Creates a fresh native object with default settings. The native call fills _ptrData
        /// through its out parameter and returns a status.
        /// </summary>
        public AcqFifoImagingDevice() { Cognex.Rbbt.Interop.InstanceData _ptrData; 
            // ThrowIfError is applied before the field is set, so if it throws, the constructor
            // ends with _interopHandle never assigned and no wrapper instance reaches the caller.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Construct_(out _ptrData); paramAsyncExceptionResult.ThrowIfError();
            // The InstanceData written by the native call becomes the handle that every later
            // member passes back through Conversion.ToHandle.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_ptrData);
        }
        /// <summary>
        /// Creates the native object already bound to a frame grabber, a video format and an
        /// auto-prepare flag. The frame grabber is cast to IObject before Conversion.ToHandle turns
        /// it into the native pointer the extern expects.
        /// </summary>
        public AcqFifoImagingDevice(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.FrameGrabberImagingDevice frameGrabber, string videoFormat, bool autoPrepare) { Cognex.Rbbt.Interop.InstanceData _ptrData; 
            // Marshalling follows the extern declaration: videoFormat goes as a UTF-8 string, and
            // autoPrepare goes as a single byte. As in the default constructor, the status is
            // checked before the handle is stored.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice__1_const_std_string_ref__2_bool((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)frameGrabber)), videoFormat, autoPrepare, out _ptrData); paramAsyncExceptionResult.ThrowIfError();
            // Assigned last, so a failed native construction leaves no wrapper around an invalid
            // handle.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_ptrData);
        }
        /// <summary>
        /// Wraps a native object that already exists, without calling native code, for use inside
        /// this assembly. The argument is not checked. If null is passed, the wrapper is built, but
        /// every member that checks the handle throws ObjectDisposedException.
        /// </summary>
        internal AcqFifoImagingDevice(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }

        //classProperty Changed.
        /// <inheritdoc />
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
            // Generated code
            add 
            {
                // This guard opens every accessor and method below. A null handle is reported as
                // ObjectDisposedException named "Handle", before any subscription or native call
                // is attempted.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Adds value under slot 0 of this object's handle, with ChangedEvent as the bridge
                // type for the native callback. Each event in this class has its own slot: 0
                // Changed, 1 MovePart, 2 Complete, 3 Overrun, 4 Flushed. The add and remove
                // accessors of one event must stay on the same number.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice.InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Unsubscribe is given only the event-args type, not the bridge type, together
                // with the handle, slot 0 and the delegate that is being removed.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0, value); 
            }
        }
        //classProperty MovePart.
        /// <inheritdoc />
        public override event System.EventHandler<MivaNix.Acquisition.MovePartEventArgs> MovePart
        {
            // Generated code
            add 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 1, bridged by MovePartEvent, which turns the native argument into
                // MovePartEventArgs before raising.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Acquisition.MovePartEventArgs, MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice.InteropSupport.MovePartEvent>(Handle, 1, value);
            }
            remove 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Must match the slot used in the add accessor above.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Acquisition.MovePartEventArgs>(Handle, 1, value); 
            }
        }
        //classProperty Complete.
        /// <inheritdoc />
        public override event System.EventHandler<MivaNix.Acquisition.CompleteEventArgs> Complete
        {
            // Generated code
            add 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 2, bridged by CompleteEvent into CompleteEventArgs.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Acquisition.CompleteEventArgs, MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice.InteropSupport.CompleteEvent>(Handle, 2, value);
            }
            remove 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Removes from slot 2, matching the add accessor.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Acquisition.CompleteEventArgs>(Handle, 2, value); 
            }
        }
        //classProperty Overrun.
        /// <inheritdoc />
        public override event System.EventHandler<MivaNix.Acquisition.OverrunEventArgs> Overrun
        {
            // Generated code
            add 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 3, bridged by OverrunEvent into OverrunEventArgs.
                Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.Acquisition.OverrunEventArgs, MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice.InteropSupport.OverrunEvent>(Handle, 3, value);
            }
            remove 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Removes from slot 3, matching the add accessor.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.Acquisition.OverrunEventArgs>(Handle, 3, value); 
            }
        }
        //classProperty Flushed.
        /// <inheritdoc />
        public override event System.EventHandler<System.EventArgs> Flushed
        {
            // Generated code
            add 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Slot 4. Unlike the other four events, Flushed carries no native payload:
                // FlushedEvent raises it with EventArgs.Empty, so handlers learn only the sender.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice.InteropSupport.FlushedEvent>(Handle, 4, value);
            }
            remove 
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Removes from slot 4, matching the add accessor.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 4, value); 
            }
        }
        /// <inheritdoc />
        public override int CameraPort
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _OutResult;
                // The native call writes the port number into _OutResult. ThrowIfError is applied
                // to the returned status before the value is handed back.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_CameraPort((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return _OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The value goes to native code as a plain int. No range check against
                // NumCameraPorts is made in this wrapper, so whether a port such as -1 or one past
                // the last port is accepted is decided on the native side.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_CameraPort((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), value); paramAsyncExceptionResult.ThrowIfError();
            }
        }
        /// <inheritdoc />
        public override int NumCameraPorts
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _OutResult;
                // Read-only: only a Get entry point exists for the port count, so the value cannot
                // be changed through this wrapper.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_NumCameraPorts((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return _OutResult;
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IAcqBrightness OwnedBrightnessParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Two InstanceData locals are used: the native call fills _ptrData, which is then
                // copied into _OutResult for conversion. The same shape repeats in every getter
                // here that returns a native object.
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedBrightnessParams((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                // Conversion.GetObject maps the native instance to a managed IAcqBrightness. The
                // cast just restates the generic type argument.
                return ((MivaNix.Acquisition.IAcqBrightness)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqBrightness>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IAcqContrast OwnedContrastParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Same pattern as the brightness getter, producing an IAcqContrast from the native
                // instance.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedContrastParams((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.Acquisition.IAcqContrast)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqContrast>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IAcqCustomProperties OwnedCustomPropertiesParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Same pattern, yielding IAcqCustomProperties. Because nothing is cached, every
                // read goes through a native call and a GetObject conversion.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedCustomPropertiesParams((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.Acquisition.IAcqCustomProperties)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqCustomProperties>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IAcqExposure OwnedExposureParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Same pattern, yielding IAcqExposure from a fresh native call on each read.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedExposureParams((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.Acquisition.IAcqExposure)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqExposure>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IAcqROI OwnedROIParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Same pattern, yielding IAcqROI.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedROIParams((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.Acquisition.IAcqROI)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqROI>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IAcqTrigger OwnedTriggerParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Same pattern, yielding IAcqTrigger.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedTriggerParams((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.Acquisition.IAcqTrigger)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqTrigger>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override bool ReducedLatencyModeEnabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _OutResult;
                // The matching extern marshals the bool out value as one byte (UnmanagedType.I1).
                // The native side therefore writes a single byte rather than the four-byte default
                // used for bool in platform invoke.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_ReducedLatencyModeEnabled((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return _OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Written as a single byte, mirroring the getter's marshalling.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_ReducedLatencyModeEnabled((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), value); paramAsyncExceptionResult.ThrowIfError();
            }
        }
        /// <inheritdoc />
        public override bool AutoPrepareEnabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _OutResult;
                // Read through the same one-byte bool marshalling as the other flags.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_AutoPrepareEnabled((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return _OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Changes the flag on the native object after construction. The second constructor
                // passes an autoPrepare argument at creation time through its own entry point.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_AutoPrepareEnabled((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), value); paramAsyncExceptionResult.ThrowIfError();
            }
        }
        /// <inheritdoc />
        public override MivaNix.CoordinateSpaceTree CoordinateSpaceTree
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Unlike the Owned parameter getters, this one maps the native instance to the
                // concrete CoordinateSpaceTree class rather than to an interface.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_CoordinateSpaceTree((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.CoordinateSpaceTree)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CoordinateSpaceTree>(_OutResult));
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Both this and the incoming tree are converted with Conversion.ToHandle after a
                // cast to IObject, so the native setter receives two raw pointers.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_CoordinateSpaceTree((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), (Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)value))); paramAsyncExceptionResult.ThrowIfError();
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IFrameGrabber FrameGrabber
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Getter only. The members here that hand a frame grabber to native code are the
                // second constructor, which takes a FrameGrabberImagingDevice, and Connect, which
                // takes an IFrameGrabber.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_FrameGrabber((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.Acquisition.IFrameGrabber)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IFrameGrabber>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override string VideoFormat
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.IntPtr _OutResult;
                // The native side returns the text as a raw pointer, and Conversion.GetString
                // turns it into a managed string.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_VideoFormat((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                // There is no setter. The second constructor's videoFormat argument is the only
                // place this wrapper sends a video format to native code.
                return (string)Cognex.Rbbt.Interop.Conversion.GetString(_OutResult);
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.ImagePixelFormatConstants OutputPixelFormat
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                MivaNix.Acquisition.ImagePixelFormatConstants _OutResult;
                // Read as the enum type directly. The extern declares the out parameter with that
                // enum, so it travels as the enum's underlying integer.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OutputPixelFormat((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return _OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The value is passed as-is. The extern has no marshalling attribute on this
                // parameter, so any integer value cast to the enum reaches native code unchecked
                // by the wrapper.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_OutputPixelFormat((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), value); paramAsyncExceptionResult.ThrowIfError();
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IAcqGenTLBuffers OwnedGenTLBuffersParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Same object-getter pattern, yielding IAcqGenTLBuffers.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedGenTLBuffersParams((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.Acquisition.IAcqGenTLBuffers)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqGenTLBuffers>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.IAcqGigEVisionTransport OwnedGigEVisionTransportParams
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult;
                // Same object-getter pattern, yielding IAcqGigEVisionTransport.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedGigEVisionTransportParams((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
                _OutResult= _ptrData;
                return ((MivaNix.Acquisition.IAcqGigEVisionTransport)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.IAcqGigEVisionTransport>(_OutResult));
            }
        }
        /// <inheritdoc />
        public override string SelectedSpaceName
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.IntPtr _OutResult;
                // Read back as a pointer and converted by GetString, the same way as VideoFormat
                // and Label.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_SelectedSpaceName((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return (string)Cognex.Rbbt.Interop.Conversion.GetString(_OutResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Sent as a UTF-8 string per the extern declaration, so a name set here is read
                // back through the pointer-and-GetString path in the getter.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_SelectedSpaceName((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), value); paramAsyncExceptionResult.ThrowIfError();
            }
        }
        /// <inheritdoc />
        public override double Timeout
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                double _OutResult;
                // Returned as a double exactly as the native side reports it. The wrapper applies
                // no unit conversion.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_Timeout((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return _OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // No check for negative, zero or NaN values is made here, so any double reaches
                // the native setter.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_Timeout((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), value); paramAsyncExceptionResult.ThrowIfError();
            }
        }
        /// <inheritdoc />
        public override bool TimeoutEnabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                bool _OutResult;
                // Kept as a separate flag from Timeout. Nothing in this wrapper links the two, so
                // setting Timeout leaves TimeoutEnabled unchanged, and the reverse holds too.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_TimeoutEnabled((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return _OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Written as a single byte, like the other bool setters.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_TimeoutEnabled((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), value); paramAsyncExceptionResult.ThrowIfError();
            }
        }
        /// <inheritdoc />
        public override string Label
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                System.IntPtr _OutResult;
                // Read-only text, fetched as a pointer and converted by GetString on every read.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_Label((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return (string)Cognex.Rbbt.Interop.Conversion.GetString(_OutResult);
            }
        }
        /// <inheritdoc />
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                int _OutResult;
                // Reported as an int, not a bool. The wrapper keeps no count of its own and reads
                // the native value each time, alongside SuspendChangedEvent and
                // ResumeAndRaiseChangedEvent below.
                var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_ChangedEventSuspended((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
                return _OutResult;
            }
        }
        /// <inheritdoc />
        public override void Connect(MivaNix.Acquisition.IFrameGrabber framegrabber) 
        { 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The interface-typed argument is cast to IObject before conversion. A non-null
            // framegrabber whose class does not implement IObject makes that cast throw
            // InvalidCastException before native code is called.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), (Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)framegrabber))); paramAsyncExceptionResult.ThrowIfError();
        }
        /// <inheritdoc />
        public void FinalConstruct() { 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Public and not an override. No constructor here calls it, so it runs only when a
            // caller invokes it explicitly on an already constructed wrapper.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FinalConstruct_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this))); paramAsyncExceptionResult.ThrowIfError();
        }
        /// <inheritdoc />
        public override MivaNix.Acquisition.ImagePixelFormatConstants AcquiredPixelFormat() { MivaNix.Acquisition.ImagePixelFormatConstants _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // A method, separate from the OutputPixelFormat property, with its own native entry
            // point. Both report values of the same enum type.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_AcquiredPixelFormat_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return _OutResult;
        }
        /// <inheritdoc />
        public override MivaNix.IImage Acquire(out int triggerNumber) { Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // triggerNumber is written by the native call through its out parameter, and the image
            // instance comes back through _ptrData. Both are set in one call, so the trigger
            // number and image returned together belong to the same native invocation.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Acquire_0_int32_t_ref_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out triggerNumber, out _ptrData); paramAsyncExceptionResult.ThrowIfError();
            _OutResult= _ptrData;
            // The native image instance is mapped to a managed IImage through GetObject.
            return ((MivaNix.IImage)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult));
        }
        /// <inheritdoc />
        public override int StartAcquire() { int _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Returns the int the native call reports. The wrapper keeps no record of it, so a
            // caller that needs it later, for example to pass into CompleteAcquire as
            // requestedTicket, must hold it.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_StartAcquire_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return _OutResult;
        }
        /// <inheritdoc />
        public override MivaNix.IImage CompleteAcquire(int requestedTicket, out int ticket, out int triggerNumber) { Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // requestedTicket goes in by value. ticket, triggerNumber and the image instance are
            // all written by this single native call, so the three results returned together come
            // from one invocation.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), requestedTicket, out ticket, out triggerNumber, out _ptrData); paramAsyncExceptionResult.ThrowIfError();
            _OutResult= _ptrData;
            return ((MivaNix.IImage)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult));
        }
        /// <inheritdoc />
        public override void Flush() { 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Returns nothing. Only the status is checked, so success is signalled solely by
            // ThrowIfError not throwing.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Flush_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this))); paramAsyncExceptionResult.ThrowIfError();
        }
        /// <inheritdoc />
        public override void Abort() { 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Like Flush, a void native call whose only visible outcome here is the checked
            // status.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Abort_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this))); paramAsyncExceptionResult.ThrowIfError();
        }
        /// <inheritdoc />
        public override void GetFifoState(out int numPending, out int numReady, out bool busy) { 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // numPending, numReady and busy are written by one native call rather than three
            // separate property reads, so they describe the same moment as seen by that call. busy
            // is marshalled as a single byte.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out numPending, out numReady, out busy); paramAsyncExceptionResult.ThrowIfError();
        }
        /// <inheritdoc />
        public override bool Prepare() { bool _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The bool result is marshalled as one byte and returned after the status check.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Prepare_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return _OutResult;
        }
        /// <inheritdoc />
        public override bool CanStart() { bool _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Same single-byte bool marshalling as Prepare, through a separate entry point.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CanStart_const_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return _OutResult;
        }
        /// <inheritdoc />
        public override double DefaultValue(MivaNix.Acquisition.ScalarPropertyConstants id) { double _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The id is passed as the enum's underlying integer with no marshalling attribute. The
            // wrapper does not validate it, so an id that is not defined in the enum reaches
            // native code unchanged.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), id, out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return _OutResult;
        }
        /// <inheritdoc />
        public override double MinValue(MivaNix.Acquisition.ScalarPropertyConstants id) { double _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // A separate native call from MaxValue. A caller that reads both to form a range gets
            // two independent reads, with nothing in the wrapper holding them together.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), id, out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return _OutResult;
        }
        /// <inheritdoc />
        public override double MaxValue(MivaNix.Acquisition.ScalarPropertyConstants id) { double _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Same shape as MinValue; the bound comes straight from the native call as a double.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), id, out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return _OutResult;
        }
        /// <inheritdoc />
        public override bool IsPresent(MivaNix.Acquisition.ScalarPropertyConstants id) { bool _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Returns a one-byte-marshalled bool for the given id.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), id, out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return _OutResult;
        }
        /// <inheritdoc />
        public override void ResumeAndRaiseChangedEvent() { 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Void native call. The wrapper does not change or read ChangedEventSuspended around
            // it; any change to that value happens on the native side.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ResumeAndRaiseChangedEvent_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this))); paramAsyncExceptionResult.ThrowIfError();
        }
        /// <inheritdoc />
        public override void SuspendChangedEvent() { 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Void native call, the counterpart of ResumeAndRaiseChangedEvent. The wrapper itself
            // keeps no suspend count.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_SuspendChangedEvent_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this))); paramAsyncExceptionResult.ThrowIfError();
        }
        /// <inheritdoc />
        public override MivaNix.Meta.TypeMeta GetTypeMeta() { Cognex.Rbbt.Interop.InstanceData _ptrData; Cognex.Rbbt.Interop.InstanceData _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Returns type metadata mapped through GetObject to the concrete TypeMeta class.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_GetTypeMeta_const_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _ptrData); paramAsyncExceptionResult.ThrowIfError();
            _OutResult= _ptrData;
            return ((MivaNix.Meta.TypeMeta)Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult));
        }
        /// <inheritdoc />
        public override string ToString() { System.IntPtr _OutResult; 
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The text comes from native code. Because of the handle guard, ToString throws
            // ObjectDisposedException on a wrapper with a null handle, which also affects string
            // formatting and any display that calls ToString.
            var paramAsyncExceptionResult = InteropSupport.MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ToString_((Cognex.Rbbt.Interop.Conversion.ToHandle((Cognex.Rbbt.IObject)this)), out _OutResult); paramAsyncExceptionResult.ThrowIfError();
            return (string)Cognex.Rbbt.Interop.Conversion.GetString(_OutResult);
        }
        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Reads the Handle property, not the field, and throws on null. This makes GetHashCode
            // throw for a wrapper built with a null handle.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash is that of the native address. Two wrappers around one native object
            // therefore always hash alike, which keeps them consistent with Equals.
            return Handle.Address.GetHashCode();
        }
        /// <inheritdoc />
        public override bool Equals(Object obj)
        {
            // The pattern test also rejects null and any other type, so Equals(null) returns false
            // without reading either handle.
            if (!(obj is AcqFifoImagingDevice other))
            {
                return false;
            }
            // Two objects are treated as equal when both are wrappers of this type at the same
            // native address.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }
        /// <inheritdoc />
        public static bool operator ==(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice a, MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice b)
        {
            // Handles null on the left without calling Equals. If both are null the result is
            // true; if a is null and b is not, it is false.
            if (a is null)
            {
                return b is null;
            }
            else
            {
                // The cast to object calls the Equals override above without going through this
                // operator. If a is non-null and b is null, the type test there makes the result
                // false. Two wrappers around the same native address give true.
                return ((object)a).Equals(b);
            }
        }
        /// <inheritdoc />
        public static bool operator !=(MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice a, MivaNix.Acquisition.ImagingDevice.Implementation.Internal.AcqFifoImagingDevice b) { return !(a == b); }

        /// <summary>
        /// Private holder for every extern declaration and the five event bridge classes. Each
        /// extern returns an InstanceData that callers treat as a status for ThrowIfError, and
        /// delivers its actual results through out parameters.
        /// </summary>
        private class InteropSupport
        {
            #region AcqFifoImagingDevice

            /// <summary>
            /// Takes no input. The new native instance comes back through the out parameter, and
            /// the return value is the status.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Construct_([Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The frame grabber arrives as a raw pointer already produced by Conversion.ToHandle.
            /// The string is marshalled as UTF-8 and the bool as one byte.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice__1_const_std_string_ref__2_bool")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Construct_0_std_shared_ptr_MivaNix_Acquisition_ImagingDevice_Implementation_Internal_FrameGrabberImagingDevice__1_const_std_string_ref__2_bool([In] System.IntPtr frameGrabber, [MarshalAs(UnmanagedType.LPUTF8Str)][In] string videoFormat, [MarshalAs(UnmanagedType.I1)][In] bool autoPrepare, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Getters share one convention: the instance pointer goes in and the value comes out
            /// through _OutResult_, with the return value reserved for status.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_CameraPort")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_CameraPort([In] System.IntPtr instance, [Out]out int _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_NumCameraPorts")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_NumCameraPorts([In] System.IntPtr instance, [Out]out int _OutResult_);
            /// <summary>
            /// Object-returning getters write an InstanceData rather than a pointer, which callers
            /// pass to Conversion.GetObject.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedBrightnessParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedBrightnessParams([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedContrastParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedContrastParams([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedCustomPropertiesParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedCustomPropertiesParams([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedExposureParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedExposureParams([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedROIParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedROIParams([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedTriggerParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedTriggerParams([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_ReducedLatencyModeEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_ReducedLatencyModeEnabled([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out]out bool _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_AutoPrepareEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_AutoPrepareEnabled([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out]out bool _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_CoordinateSpaceTree")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_CoordinateSpaceTree([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_FrameGrabber")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_FrameGrabber([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// String getters return a raw pointer, which callers convert with
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_VideoFormat")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_VideoFormat([In] System.IntPtr instance, [Out]out System.IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OutputPixelFormat")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OutputPixelFormat([In] System.IntPtr instance, [Out]out MivaNix.Acquisition.ImagePixelFormatConstants _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedGenTLBuffersParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedGenTLBuffersParams([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedGigEVisionTransportParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_OwnedGigEVisionTransportParams([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_SelectedSpaceName")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_SelectedSpaceName([In] System.IntPtr instance, [Out]out System.IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_Timeout")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_Timeout([In] System.IntPtr instance, [Out]out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_TimeoutEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_TimeoutEnabled([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out]out bool _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_Label")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_Label([In] System.IntPtr instance, [Out]out System.IntPtr _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Get_ChangedEventSuspended([In] System.IntPtr instance, [Out]out int _OutResult_);
            /// <summary>
            /// Setters take the instance pointer plus the new value and return only a status.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_CameraPort")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_CameraPort([In] System.IntPtr instance, [In]int newVal);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_ReducedLatencyModeEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_ReducedLatencyModeEnabled([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)][In] bool value);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_AutoPrepareEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_AutoPrepareEnabled([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)][In] bool newVal);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_CoordinateSpaceTree")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_CoordinateSpaceTree([In] System.IntPtr instance, [In] System.IntPtr newVal);
            /// <summary>
            /// The parameter carries no direction or marshalling attribute and is passed as the
            /// enum's underlying integer.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_OutputPixelFormat")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_OutputPixelFormat([In] System.IntPtr instance, MivaNix.Acquisition.ImagePixelFormatConstants UNKNOWN);
            /// <summary>
            /// The new name is marshalled as a UTF-8 string, matching the second constructor's
            /// videoFormat.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_SelectedSpaceName")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_SelectedSpaceName([In] System.IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)][In] string newVal);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_Timeout")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_Timeout([In] System.IntPtr instance, [In]double newVal);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_TimeoutEnabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Set_TimeoutEnabled([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)][In] bool newVal);

            /// <summary>
            /// Both the FIFO instance and the frame grabber cross as raw pointers produced by
            /// Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Connect_0_std_shared_ptr_MivaNix_Acquisition_IFrameGrabber_([In] System.IntPtr instance, [In] System.IntPtr framegrabber);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FinalConstruct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FinalConstruct_([In] System.IntPtr instance);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_AcquiredPixelFormat_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_AcquiredPixelFormat_([In] System.IntPtr instance, [Out]out MivaNix.Acquisition.ImagePixelFormatConstants _OutResult_);
            /// <summary>
            /// triggerNumber and the image instance are both out parameters of one native call.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Acquire_0_int32_t_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Acquire_0_int32_t_ref_([In] System.IntPtr instance, [Out]out int triggerNumber, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_StartAcquire_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_StartAcquire_([In] System.IntPtr instance, [Out]out int _OutResult_);
            /// <summary>
            /// One int goes in by value, and two ints plus the image instance come out.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteAcquire_0_int32_t_1_int32_t_ref__2_int32_t_ref_([In] System.IntPtr instance, [In]int requestedTicket, [Out]out int ticket, [Out]out int triggerNumber, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Flush_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Flush_([In] System.IntPtr instance);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Abort_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Abort_([In] System.IntPtr instance);
            /// <summary>
            /// Three out parameters filled together, with the bool marshalled as one byte.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_GetFifoState_0_int32_t_ref__1_int32_t_ref__2_bool_ref_const_([In] System.IntPtr instance, [Out]out int numPending, [Out]out int numReady, [MarshalAs(UnmanagedType.I1)][Out]out bool busy);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Prepare_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_Prepare_([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out]out bool _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CanStart_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CanStart_const_([In] System.IntPtr instance, [MarshalAs(UnmanagedType.I1)][Out]out bool _OutResult_);
            /// <summary>
            /// The scalar queries share this shape: an enum id passed as its underlying integer and
            /// a double or one-byte bool out.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_DefaultValue_0_MivaNix_Acquisition_ScalarPropertyConstants([In] System.IntPtr instance, MivaNix.Acquisition.ScalarPropertyConstants id, [Out]out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MinValue_0_MivaNix_Acquisition_ScalarPropertyConstants([In] System.IntPtr instance, MivaNix.Acquisition.ScalarPropertyConstants id, [Out]out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MaxValue_0_MivaNix_Acquisition_ScalarPropertyConstants([In] System.IntPtr instance, MivaNix.Acquisition.ScalarPropertyConstants id, [Out]out double _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_IsPresent_0_MivaNix_Acquisition_ScalarPropertyConstants([In] System.IntPtr instance, MivaNix.Acquisition.ScalarPropertyConstants id, [MarshalAs(UnmanagedType.I1)][Out]out bool _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ResumeAndRaiseChangedEvent_([In] System.IntPtr instance);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_SuspendChangedEvent_([In] System.IntPtr instance);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_GetTypeMeta_const_([In] System.IntPtr instance, [Out]out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ToString_([In] System.IntPtr instance, [Out]out System.IntPtr _OutResult_);

            /// <summary>
            /// Registers a native subscription. The callback is marshalled as a function pointer,
            /// and releaseGCHandle is passed through untouched as a raw pointer along with the
            /// subscriber id.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ChangedEvent_Subscribe([In] System.IntPtr instance, [In]long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] AcqFifoImagingDeviceChangedEventCallback callback, [In] System.IntPtr releaseGCHandle);
            /// <summary>
            /// Removes a subscription by subscriber id alone; no callback is passed.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ChangedEvent_Unsubscribe([In] System.IntPtr instance, [In]long subscriberId);
            /// <summary>
            /// Native code calls back with two InstanceData values, the sender and the event
            /// argument.
            /// </summary>
            public delegate void AcqFifoImagingDeviceChangedEventCallback([In]Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Bridges the native Changed callback into InteropEventHandler.Raise with
            /// ChangedEventArgs.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object is. A delegate marshalled as a function pointer is not kept alive by the
                /// native side, so a collected delegate would leave native code calling into freed
                /// memory.
                /// </summary>
                AcqFifoImagingDeviceChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Built once in the constructor, so every Subscribe call on this handler
                    // passes the same delegate instance to native code.
                    callback = (sender, arg0) =>
                    {
                        // The sender is mapped with GetObject<object>, so handlers receive it
                        // typed as object. The argument is mapped to ChangedEventArgs before Raise
                        // is called.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                    };
                }
                /// <summary>
                /// Forwards the event source, the subscriber id, the stored callback and the
                /// release pointer to the native subscribe entry, then checks the status.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP); paramAsyncExceptionResult.ThrowIfError();
                }
                /// <summary>
                /// Forwards only the owner pointer and subscriber id; the callback field stays set
                /// for later subscriptions.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_ChangedEvent_Unsubscribe(eventOwner, subscriberId); paramAsyncExceptionResult.ThrowIfError();
                }
            }
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MovePartEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MovePartEvent_Subscribe([In] System.IntPtr instance, [In]long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] AcqFifoImagingDeviceMovePartEventCallback callback, [In] System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MovePartEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MovePartEvent_Unsubscribe([In] System.IntPtr instance, [In]long subscriberId);
            /// <summary>
            /// Same two-argument callback shape as Changed.
            /// </summary>
            public delegate void AcqFifoImagingDeviceMovePartEventCallback([In]Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Bridges MovePart callbacks to MovePartEventArgs, in the same way as ChangedEvent.
            /// </summary>
            public class MovePartEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Acquisition.MovePartEventArgs>
            {
                /// <summary>
                /// Kept in a field for the same reachability reason as in ChangedEvent.
                /// </summary>
                AcqFifoImagingDeviceMovePartEventCallback callback;
                public MovePartEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // Maps the sender to object and the argument to MovePartEventArgs before
                        // raising.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.MovePartEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // Passes the stored callback so the native side holds the same delegate for
                    // the life of the subscription.
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MovePartEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP); paramAsyncExceptionResult.ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_MovePartEvent_Unsubscribe(eventOwner, subscriberId); paramAsyncExceptionResult.ThrowIfError();
                }
            }
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteEvent_Subscribe([In] System.IntPtr instance, [In]long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] AcqFifoImagingDeviceCompleteEventCallback callback, [In] System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteEvent_Unsubscribe([In] System.IntPtr instance, [In]long subscriberId);
            /// <summary>
            /// Same two-argument callback shape as Changed.
            /// </summary>
            public delegate void AcqFifoImagingDeviceCompleteEventCallback([In]Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Bridges Complete callbacks to CompleteEventArgs.
            /// </summary>
            public class CompleteEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Acquisition.CompleteEventArgs>
            {
                /// <summary>
                /// Kept in a field for the same reachability reason as in ChangedEvent.
                /// </summary>
                AcqFifoImagingDeviceCompleteEventCallback callback;
                public CompleteEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // Maps the sender to object and the argument to CompleteEventArgs before
                        // raising.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.CompleteEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP); paramAsyncExceptionResult.ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_CompleteEvent_Unsubscribe(eventOwner, subscriberId); paramAsyncExceptionResult.ThrowIfError();
                }
            }
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_OverrunEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_OverrunEvent_Subscribe([In] System.IntPtr instance, [In]long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] AcqFifoImagingDeviceOverrunEventCallback callback, [In] System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_OverrunEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_OverrunEvent_Unsubscribe([In] System.IntPtr instance, [In]long subscriberId);
            /// <summary>
            /// Same two-argument callback shape as Changed.
            /// </summary>
            public delegate void AcqFifoImagingDeviceOverrunEventCallback([In]Cognex.Rbbt.Interop.InstanceData sender, [Out]Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Bridges Overrun callbacks to OverrunEventArgs.
            /// </summary>
            public class OverrunEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.Acquisition.OverrunEventArgs>
            {
                /// <summary>
                /// Kept in a field for the same reachability reason as in ChangedEvent.
                /// </summary>
                AcqFifoImagingDeviceOverrunEventCallback callback;
                public OverrunEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // Maps the sender to object and the argument to OverrunEventArgs before
                        // raising.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Acquisition.OverrunEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_OverrunEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP); paramAsyncExceptionResult.ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_OverrunEvent_Unsubscribe(eventOwner, subscriberId); paramAsyncExceptionResult.ThrowIfError();
                }
            }
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FlushedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FlushedEvent_Subscribe([In] System.IntPtr instance, [In]long subscriberId, [MarshalAs(UnmanagedType.FunctionPtr)] AcqFifoImagingDeviceFlushedEventCallback callback, [In] System.IntPtr releaseGCHandle);
            [DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FlushedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FlushedEvent_Unsubscribe([In] System.IntPtr instance, [In]long subscriberId);
            /// <summary>
            /// The only callback that has a sender and no argument, which is why Flushed uses plain
            /// EventArgs.
            /// </summary>
            public delegate void AcqFifoImagingDeviceFlushedEventCallback([In]Cognex.Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// Bridges Flushed callbacks. The handler type is EventArgs because there is no native
            /// payload to map.
            /// </summary>
            public class FlushedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// Kept in a field for the same reachability reason as in ChangedEvent.
                /// </summary>
                AcqFifoImagingDeviceFlushedEventCallback callback;
                public FlushedEvent()
                {
                    callback = (sender) =>
                    {
                        // EventArgs.Empty stands in for the missing argument, so every handler
                        // receives the same shared empty instance.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    // Same forwarding as the other bridges, passing the single-argument callback.
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FlushedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP); paramAsyncExceptionResult.ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    var paramAsyncExceptionResult = MivaNix_Acquisition_ImagingDevice_Implementation_Internal_AcqFifoImagingDevice_FlushedEvent_Unsubscribe(eventOwner, subscriberId); paramAsyncExceptionResult.ThrowIfError();
                }
            }
            #endregion AcqFifoImagingDevice
        }//End InteropSupport
    }//End class
}
