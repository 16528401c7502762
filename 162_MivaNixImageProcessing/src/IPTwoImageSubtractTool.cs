/*
 * Wraps a natively implemented two-image subtraction tool so that .NET code can configure it, run
 * it and observe it. Every member forwards to an entry point in MivaNix.ImageProcessing.ffi.dll
 * through the private InteropSupport class, passing the native address taken from this object's
 * handle. Each entry point returns an InstanceData result code, which ThrowIfError turns into an
 * exception, and hands back any value through an out parameter that is then converted to a managed
 * object, enum, bool or string. The wrapper holds no tool state apart from the handle field, so
 * every property read asks native code again. Events are bridged by registering a per-event
 * callback class with EventManager, each under a fixed numeric id.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
namespace MivaNix.ImageProcessing
{
    /// <summary>
    /// Sealed, so no subclass can override these forwarding members. Each base-class override below
    /// has the same shape: a null-handle guard, one native call, ThrowIfError, and for getters a
    /// conversion of the out value.
    /// </summary>
    public sealed class IPTwoImageSubtractTool : MivaNix.ImageProcessing.Implementation.IPTwoImageToolBase, IObject
    {
        /// <summary>
        /// The only link to the native instance. Either constructor sets it, and every member tests
        /// it for null first, throwing ObjectDisposedException rather than passing a missing
        /// address to native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Each of the three constants is a different power of two (2^14, 2^15, 2^16), so they sit
        /// on separate bits and can be combined with bitwise OR without overlap, for example 16384
        /// | 65536 = 81920. As C# const fields, their values are copied into calling code at build
        /// time.
        /// </summary>
        public const long SfLastRunRecordEnable = 16384L;
        /// <summary>
        /// 32768 is 16384 doubled, the bit directly above SfLastRunRecordEnable.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 32768L;
        /// <summary>
        /// 65536 is the next bit up, so all three constants ORed together give 16384 + 32768 +
        /// 65536 = 114688.
        /// </summary>
        public const long SfCurrentRecordEnable = 65536L;
        
        /// <summary>
        /// Returns the field unchanged, so it is null exactly when _interopHandle is null.
        /// GetHashCode and Equals read Address through this property rather than through the field.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        
        /// <summary>
        /// Creates a brand-new native tool instance, as opposed to the internal constructor, which
        /// adopts an existing one.
        /// </summary>
        public IPTwoImageSubtractTool()
        {
            Cognex.Rbbt.Interop.InstanceData resultCode;
            Cognex.Rbbt.Interop.InstanceData _outResult;
            // The native constructor takes no instance argument because no native object exists
            // yet. The new instance comes back in _outResult, and the return value carries only
            // success or failure.
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Construct_(out _outResult);
            // Runs before the handle is built, so a failed native construction throws out of this
            // constructor and no wrapper is ever made around an unusable out value.
            resultCode.ThrowIfError();
            // From here on, every member reaches the native object through this handle.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_outResult);
        }
        
        /// <summary>
        /// Adopts an instance handle.
        /// </summary>
        internal IPTwoImageSubtractTool(InteropHandle handle)
        {
            // No native call is made and the argument is not checked. If the adopted handle is
            // null, every member below throws ObjectDisposedException, and so does Equals when
            // this object is compared.
            _interopHandle = handle;
        }
        
        /// <summary>
        /// Raised when one ore more parameters have been changed.
        /// FRC parameters cannot be modified directly; instead, Changed events are raised.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            // Subscribing and unsubscribing both use event id 0, which ties this accessor pair to
            // the Changed event. The other events use ids 1, 2 and 3.
            add
            {
                // Checked before EventManager is touched, so attaching a handler to a handle-less
                // instance fails with ObjectDisposedException instead of passing a null event
                // source.
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The second type argument is the bridge class EventManager uses to receive this
                // event from native code. ChangedEvent turns each native callback into a managed
                // ChangedEventArgs raise.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
            }
            remove
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Unlike Subscribe, Unsubscribe takes no bridge type; the handle, id 0 and the
                // delegate are what identify the registration to remove.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
            }
        }
        
        /// <summary>
        /// Raised when a FRC has completed running.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran
        {
            // Uses event id 1. The bridge class RanEvent always raises with EventArgs.Empty,
            // because the native callback supplies only a sender.
            add
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The id 1L here must stay equal to the one in the remove accessor, or add and
                // remove would address different events.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(this.Handle, 1L, value);
            }
            remove
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1L, value);
            }
        }
        
        /// <summary>
        /// Raised before a FRC begins running.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running
        {
            add
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Uses event id 2 with the RunningEvent bridge, which, like RanEvent, receives
                // only a sender and raises with EventArgs.Empty.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(this.Handle, 2L, value);
            }
            remove
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Same id 2 as in add, so the handler is removed from the Running registration.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2L, value);
            }
        }
        
        /// <summary>
        /// Raised when the name of a FRC is changing. The Name property of an FRC is changed if and only if the event handlers
        /// subscribed to NameChanging event don't intercept the event processing by setting the Cancel property of
        /// the event arguments object to true.
        /// </summary>
        public override event System.EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Uses event id 3. The NameChangingEvent bridge converts the native argument into
                // a CancelChangingStringEventArgs before the handlers see it.
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3L, value);
            }
            remove
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Same id 3 as in add.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3L, value);
            }
        }
        
        /// <summary>
        /// Run time parameters.
        /// </summary>
        public IPTwoImageSubtract RunParams
        {
            // Nothing is cached here; every read asks native code for the current run-parameter
            // object and converts the returned InstanceData with Conversion.GetObject.
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IPTwoImageSubtract>(_outResult);
            }
            // Sends the native address of value, obtained through Conversion.ToHandle. How a null
            // value is handled is left to ToHandle and the native setter, and any failure they
            // report surfaces as an exception from ThrowIfError.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Enables the creation of a current record.
        /// </summary>
        public IPTwoImageSubtractCurrentRecordConstants CurrentRecordEnable
        {
            // The enum comes back directly through the out parameter because an enum marshals as
            // its underlying integer. No conversion step follows ThrowIfError, unlike the
            // object-valued properties.
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                IPTwoImageSubtractCurrentRecordConstants _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return _outResult;
            }
            // The value is sent unchanged, and the wrapper does not check it against the enum's
            // defined members, so any range checking happens on the native side.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Enables the creation of a diagnostics record for a running of the FRC.
        /// </summary>
        public IPTwoImageSubtractLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            // Same pattern as CurrentRecordEnable: the enum is read straight from the out
            // parameter, with no managed conversion.
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                IPTwoImageSubtractLastRunRecordDiagConstants _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return _outResult;
            }
            // Forwards the enum value unchecked; a rejected value comes back as a failing result
            // code and is thrown by ThrowIfError.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Enables the creation of a last run record.
        /// </summary>
        public IPTwoImageSubtractLastRunRecordConstants LastRunRecordEnable
        {
            // Read directly as an enum out value, like the other two record-enable properties.
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                IPTwoImageSubtractLastRunRecordConstants _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return _outResult;
            }
            // Forwards the value unchecked to the native setter.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// The first of the two input images. The getter converts the returned InstanceData to an
        /// IImage, and the setter sends the image's native address.
        /// </summary>
        public override IImage InputImageA
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_InputImageA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_outResult);
            }
            // Only the native address of value crosses the boundary; the native tool then refers
            // to that image.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_InputImageA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// The second input image, handled exactly like InputImageA but through its own native
        /// getter and setter.
        /// </summary>
        public override IImage InputImageB
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_InputImageB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_outResult);
            }
            // Sends the native address of value through Conversion.ToHandle, as the InputImageA
            // setter does.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_InputImageB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Has no setter because only a native getter is declared, so the result image can be read
        /// but not assigned through this wrapper.
        /// </summary>
        public override IImage OutputImage
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_OutputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_outResult);
            }
        }
        
        /// <summary>
        /// Region paired with input A, read and written through native getters and setters like the
        /// images and converted to IRegion on read.
        /// </summary>
        public override IRegion RegionA
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RegionA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRegion>(_outResult);
            }
            // Sends the region's native address; null handling belongs to Conversion.ToHandle and
            // the native setter.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RegionA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Region paired with input B, with the same shape as RegionA.
        /// </summary>
        public override IRegion RegionB
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RegionB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRegion>(_outResult);
            }
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RegionB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                resultCode.ThrowIfError();
            }
        }
        
        /// <include file='FailOnInvalidDataBinding.xml' path='Spec/Property/RefValue' />
        public override bool FailOnInvalidDataBinding
        {
            // The bool crosses the boundary as one byte (UnmanagedType.I1) in both directions,
            // matching the MarshalAs attributes on the two entry points.
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                bool _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return _outResult;
            }
            // The value is marshalled as a single byte, so true and false map to nonzero and zero
            // on the native side.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                resultCode.ThrowIfError();
            }
        }
        
        /// <include file='Inputs.xml' path='Spec/Property/RefValue' />
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            // Read-only. The native getter returns the collection as InstanceData, which is
            // converted to ToolPinTrackingCollection.
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_outResult);
            }
        }
        
        /// <summary>
        /// The native getter returns the name as a raw pointer, which Conversion.GetString turns
        /// into a managed string.
        /// </summary>
        public override string Name
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                System.IntPtr _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
            }
            // The string is passed straight to the native setter, which receives it as
            // null-terminated UTF-8 because of the LPUTF8Str attribute on the entry point.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                resultCode.ThrowIfError();
            }
        }
        
        /// <include file='Outputs.xml' path='Spec/Property/RefValue' />
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            // Read-only, with the same conversion as Inputs.
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_outResult);
            }
        }
        
        /// <summary>
        /// Read-only. Each read fetches the status object from native code again and converts it to
        /// IRunStatus.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(_outResult);
            }
        }
        
        /// <summary>
        /// A bool marshalled as one byte, like FailOnInvalidDataBinding.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                bool _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return _outResult;
            }
            // Forwards the flag to the native setter as a single byte.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Read-only string. It arrives as a pointer and is converted by Conversion.GetString, the
        /// same way as Name.
        /// </summary>
        public override string ID
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                System.IntPtr _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
            }
        }
        
        /// <summary>
        /// Parent crosses the boundary as an object handle in both directions and is converted to
        /// IObject on read.
        /// </summary>
        public override IObject Parent
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                Cognex.Rbbt.Interop.InstanceData _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IObject>(_outResult);
            }
            // Sends the new parent's native address; the native side records the relationship.
            set
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                resultCode.ThrowIfError();
            }
        }
        
        /// <summary>
        /// Read-only int taken directly from the out parameter. The native side maintains it;
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent are the other native calls tied to
        /// Changed suspension.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if ((this._interopHandle == null))
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData resultCode;
                int _outResult;
                resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                resultCode.ThrowIfError();
                return _outResult;
            }
        }
        
        /// <summary>
        /// Asks native code to build a new current Record and converts the returned InstanceData
        /// into Record.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            Cognex.Rbbt.Interop.InstanceData _outResult;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            resultCode.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_outResult);
        }
        
        /// <summary>
        /// Same as CreateCurrentRecord but through the last-run entry point.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            Cognex.Rbbt.Interop.InstanceData _outResult;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            resultCode.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_outResult);
        }
        
        /// <summary>
        /// The native call returns only a result code, so a failed run reaches the caller solely as
        /// an exception from ThrowIfError; results are read afterwards through OutputImage and
        /// RunStatus.
        /// </summary>
        public override void Run()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            resultCode.ThrowIfError();
        }
        
        /// <summary>
        /// The copyMode enum is passed by value to native code, and the copy comes back as
        /// InstanceData converted to ITool.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            Cognex.Rbbt.Interop.InstanceData _outResult;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _outResult);
            resultCode.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_outResult);
        }
        
        /// <summary>
        /// The trailing const in the entry point name marks the native method as a read-only query;
        /// its result is converted to ILinkManager.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            Cognex.Rbbt.Interop.InstanceData _outResult;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            resultCode.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_outResult);
        }
        
        /// <summary>
        /// Has no out value, so its only outcome is whether ThrowIfError throws; returning normally
        /// means the native check reported no error.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            resultCode.ThrowIfError();
        }
        
        /// <summary>
        /// The answer arrives as a one-byte bool and is returned as is.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            bool _outResult;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            resultCode.ThrowIfError();
            return _outResult;
        }
        
        /// <summary>
        /// Forwards directly to native code, and a failing result code is thrown.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            resultCode.ThrowIfError();
        }
        
        /// <summary>
        /// Forwards directly to native code, like its counterpart ResumeAndRaiseChangedEvent.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            resultCode.ThrowIfError();
        }
        
        /// <summary>
        /// Returns the TypeMeta object that describes the Objects type.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            // The type description comes from native code and is converted to TypeMeta.
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            Cognex.Rbbt.Interop.InstanceData _outResult;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            resultCode.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_outResult);
        }
        
        /// <summary>
        /// Returns the Name of the Tool.
        /// </summary>
        public override string ToString()
        {
            // Unlike object.ToString, this throws ObjectDisposedException when the handle is null,
            // which also affects string interpolation and logging code that call ToString
            // implicitly.
            if ((this._interopHandle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData resultCode;
            System.IntPtr _outResult;
            resultCode = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtractTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            resultCode.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
        }
        
        /// <summary>
        /// Returns the hash code for this object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the native address, not the managed reference, so two wrapper objects over
            // the same native instance produce the same hash code.
            if ((this.Handle == null))
            {
                throw new System.ObjectDisposedException("Handle");
            }
            return this.Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Returns a value that indicates whether this object is sufficiently similar to another object that the two can be used interchangeably.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type pattern returns false for null and for any object that is not an
            // IPTwoImageSubtractTool, even one whose handle holds the same address.
            if (!(obj is IPTwoImageSubtractTool other))
            {
                return false;
            }
            // The hash comparison is a quick reject, and the Address comparison decides. Because
            // GetHashCode throws on a null handle, a handle-less wrapper on either side makes this
            // throw ObjectDisposedException rather than return false.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }
        
        /// <summary>
        /// Returns a value that indicates whether two values of this type are the same.
        /// </summary>
        public static bool operator ==(IPTwoImageSubtractTool a, IPTwoImageSubtractTool b)
        {
            // Reference checks deal with null before Equals is reached: null == null is true and
            // null == tool is false. Otherwise a.Equals(b) applies, which gives tool == null as
            // false through the type pattern.
            if (object.ReferenceEquals(a, null))
            {
                return object.ReferenceEquals(b, null);
            }
            return a.Equals(b);
        }
        
        /// <summary>
        /// Returns a value that indicates whether two values of this type are the different.
        /// </summary>
        public static bool operator !=(IPTwoImageSubtractTool a, IPTwoImageSubtractTool b)
        {
            // Defined as the negation of ==, so the two operators always agree, including when
            // either operand is null.
            return (!(a == b));
        }
        
        /// <summary>
        /// Private holder for the P/Invoke declarations and one bridge class per event. Every entry
        /// point returns InstanceData used as a result code, and values come back through out
        /// parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The bridge EventManager uses for Changed: it turns native callbacks carrying a
            /// sender and an argument into managed Raise calls with ChangedEventArgs.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                
                /// <summary>
                /// Kept in a field so that the delegate handed to native code stays reachable as
                /// long as this bridge object lives. A delegate held only in a local could be
                /// garbage-collected while native code still holds its function pointer.
                /// </summary>
                private IPTwoImageSubtractToolChangedEventCallback callback;
                
                /// <summary>
                /// Builds the callback once per bridge instance. It captures this, so Raise reaches
                /// this bridge's own handler list.
                /// </summary>
                public ChangedEvent()
                {
                    callback = delegate(Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
                    {
                        // Converts both native values to managed objects before raising, so
                        // handlers see the sender as object and the argument as ChangedEventArgs.
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                
                /// <summary>
                /// Overrides the InteropEventHandler hook. It forwards the source address,
                /// subscriber id and releaseGCHandleFP pointer unchanged, together with this
                /// bridge's stored callback.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData resultCode;
                    resultCode = MivaNix_ImageProcessing_IPTwoImageSubtractTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    resultCode.ThrowIfError();
                }
                
                /// <summary>
                /// Removal needs only the owner address and subscriber id; the callback is not
                /// passed again.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData resultCode;
                    resultCode = MivaNix_ImageProcessing_IPTwoImageSubtractTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    resultCode.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Bridge for Ran. The native callback carries only a sender, so the raise uses
            /// EventArgs.Empty.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                
                /// <summary>
                /// Held in a field for the same reason as in ChangedEvent: it keeps the delegate
                /// reachable while native code may call it.
                /// </summary>
                private IPTwoImageSubtractToolRanEventCallback callback;
                
                public RanEvent()
                {
                    // This one-parameter delegate matches IPTwoImageSubtractToolRanEventCallback,
                    // which has no argument slot.
                    callback = delegate(Cognex.Rbbt.Interop.InstanceData sender)
                    {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }
                
                /// <summary>
                /// Passes the stored callback and the caller's ids straight through to the native
                /// subscribe entry point.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData resultCode;
                    resultCode = MivaNix_ImageProcessing_IPTwoImageSubtractTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    resultCode.ThrowIfError();
                }
                
                /// <summary>
                /// Mirrors Subscribe, using the same subscriber id to identify the registration.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData resultCode;
                    resultCode = MivaNix_ImageProcessing_IPTwoImageSubtractTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
                    resultCode.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Bridge for Running, identical in shape to RanEvent but bound to the Running entry
            /// points.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                
                /// <summary>
                /// Field-held so the delegate outlives any single call into native code.
                /// </summary>
                private IPTwoImageSubtractToolRunningEventCallback callback;
                
                public RunningEvent()
                {
                    // The sender is converted with Conversion.GetObject, and no argument object is
                    // built.
                    callback = delegate(Cognex.Rbbt.Interop.InstanceData sender)
                    {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }
                
                /// <summary>
                /// Forwards to the Running subscribe entry point with this bridge's callback.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData resultCode;
                    resultCode = MivaNix_ImageProcessing_IPTwoImageSubtractTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    resultCode.ThrowIfError();
                }
                
                /// <summary>
                /// Forwards to the Running unsubscribe entry point.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData resultCode;
                    resultCode = MivaNix_ImageProcessing_IPTwoImageSubtractTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
                    resultCode.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Bridge for NameChanging. Handlers receive a CancelChangingStringEventArgs built from
            /// the native argument.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
            {
                
                /// <summary>
                /// Kept in a field so native code never calls a collected delegate.
                /// </summary>
                private IPTwoImageSubtractToolNameChangingEventCallback callback;
                
                public NameChangingEvent()
                {
                    // Both the sender and arg0 are converted before Raise, so each handler works
                    // with managed objects only.
                    callback = delegate(Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0)
                    {
                        this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }
                
                /// <summary>
                /// Forwards to the NameChanging subscribe entry point.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    Cognex.Rbbt.Interop.InstanceData resultCode;
                    resultCode = MivaNix_ImageProcessing_IPTwoImageSubtractTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    resultCode.ThrowIfError();
                }
                
                /// <summary>
                /// Forwards to the NameChanging unsubscribe entry point.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    Cognex.Rbbt.Interop.InstanceData resultCode;
                    resultCode = MivaNix_ImageProcessing_IPTwoImageSubtractTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
                    resultCode.ThrowIfError();
                }
            }
            
            /// <summary>
            /// Takes no instance argument; the created instance arrives through _outResult.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Construct_([System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// The instance argument is the raw address produced by Conversion.ToHandle in the
            /// RunParams getter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RunParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RunParams(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// The enum out parameter is filled directly by native code, with no handle conversion.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_CurrentRecordEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.ImageProcessing.IPTwoImageSubtractCurrentRecordConstants _outResult);
            
            /// <summary>
            /// Fills the diagnostics record enum directly through the out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.ImageProcessing.IPTwoImageSubtractLastRunRecordDiagConstants _outResult);
            
            /// <summary>
            /// Fills the last-run record enum directly through the out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_LastRunRecordEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.ImageProcessing.IPTwoImageSubtractLastRunRecordConstants _outResult);
            
            /// <summary>
            /// Returns image A as InstanceData, which the caller converts with
            /// Conversion.GetObject.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_InputImageA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_InputImageA(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Returns image B as InstanceData for conversion in the InputImageB getter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_InputImageB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_InputImageB(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Only a getter is declared for the output image, which is why OutputImage has no
            /// setter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_OutputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_OutputImage(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Returns region A as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RegionA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RegionA(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Returns region B as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RegionB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RegionB(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Out bool marshalled as one byte, matching the I1 used by the corresponding setter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _outResult);
            
            /// <summary>
            /// Returns the inputs collection as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Inputs(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// The name comes back as a raw pointer; Conversion.GetString turns it into a managed
            /// string.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Name(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _outResult);
            
            /// <summary>
            /// Returns the outputs collection as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Outputs(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Returns the run status object as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_RunStatus(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Out bool marshalled as one byte.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _outResult);
            
            /// <summary>
            /// The ID comes back as a pointer, and only this getter exists, so ID is read-only.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_ID(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _outResult);
            
            /// <summary>
            /// Returns the parent object as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_Parent(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// The int out value is returned to callers unchanged.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Get_ChangedEventSuspended(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out int _outResult);
            
            /// <summary>
            /// newVal is the native address of the run parameters, obtained through
            /// Conversion.ToHandle.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RunParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RunParams(System.IntPtr instance, System.IntPtr newVal);
            
            /// <summary>
            /// The enum is passed by value as its underlying integer.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.ImageProcessing.IPTwoImageSubtractCurrentRecordConstants newVal);
            
            /// <summary>
            /// The enum is passed by value.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.ImageProcessing.IPTwoImageSubtractLastRunRecordDiagConstants newVal);
            
            /// <summary>
            /// The enum is passed by value.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.ImageProcessing.IPTwoImageSubtractLastRunRecordConstants newVal);
            
            /// <summary>
            /// newVal is the native address of the image being assigned as input A.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_InputImageA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_InputImageA(System.IntPtr instance, System.IntPtr newVal);
            
            /// <summary>
            /// newVal is the native address of the image being assigned as input B.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_InputImageB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_InputImageB(System.IntPtr instance, System.IntPtr newVal);
            
            /// <summary>
            /// newVal is the native address of the region being assigned as region A.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RegionA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RegionA(System.IntPtr instance, System.IntPtr newVal);
            
            /// <summary>
            /// newVal is the native address of the region being assigned as region B.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RegionB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_RegionB(System.IntPtr instance, System.IntPtr newVal);
            
            /// <summary>
            /// The bool is sent as one byte, matching the I1 getter.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
            
            /// <summary>
            /// Marshalled as a null-terminated UTF-8 string. The runtime creates the temporary
            /// native buffer for the call and releases it afterwards.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);
            
            /// <summary>
            /// The bool is sent as one byte.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
            
            /// <summary>
            /// value is the native address of the new parent.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Set_Parent(System.IntPtr instance, System.IntPtr value);
            
            /// <summary>
            /// Returns a new current record as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_CreateCurrentRecord_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Returns a new last-run record as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_CreateLastRunRecord_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Returns only a result code, with no out value.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Run_(System.IntPtr instance);
            
            /// <summary>
            /// C# joins the two literals into one constant, so the export looked up is the full
            /// unbroken name; keep both halves intact when editing.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_CopyBase_0_MivaNix_ToolCopyModeCo" +
                "nstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Returns the container as InstanceData for conversion to ILinkManager.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_GetContainerAsILinkManager_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Has no out value; the result code alone reports the check's outcome.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_CheckRunConditionsSelf_const_(System.IntPtr instance);
            
            /// <summary>
            /// Also split over two literals that form one name. The answer comes back as a one-byte
            /// bool.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_IsCheckRunConditionsDelegateToOwner_c" +
                "onst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _outResult);
            
            /// <summary>
            /// Takes only the instance and returns a result code.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            
            /// <summary>
            /// Takes only the instance and returns a result code.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_SuspendChangedEvent_(System.IntPtr instance);
            
            /// <summary>
            /// Returns the type description as InstanceData.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_GetTypeMeta_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _outResult);
            
            /// <summary>
            /// Returns the text as a raw pointer, converted by Conversion.GetString in ToString.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_ToString_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _outResult);
            
            /// <summary>
            /// Takes no instance argument, so the value it reports belongs to the type rather than
            /// to any one tool.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Member_Get_SfLastRunRecordEnable([System.Runtime.InteropServices.Out()] out long _outResult);
            
            /// <summary>
            /// Static query with no instance argument, like the other Member_Get entry points.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Member_Get_SfLastRunRecordDiagEnable([System.Runtime.InteropServices.Out()] out long _outResult);
            
            /// <summary>
            /// Static query with no instance argument.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_Member_Get_SfCurrentRecordEnable([System.Runtime.InteropServices.Out()] out long _outResult);
            
            /// <summary>
            /// The callback parameter has the managed delegate type declared below, and the
            /// marshaller hands native code a function pointer for it.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, IPTwoImageSubtractToolChangedEventCallback callback, System.IntPtr releaseGCHandle);
            
            /// <summary>
            /// The shape native code calls back with: a sender and an argument, both as
            /// InstanceData, which ChangedEvent converts before raising.
            /// </summary>
            public delegate void IPTwoImageSubtractToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
            
            /// <summary>
            /// Identifies the registration by instance address and subscriber id.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Registers a callback that takes only a sender.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_RanEvent_Subscribe(System.IntPtr instance, long subscriberId, IPTwoImageSubtractToolRanEventCallback callback, System.IntPtr releaseGCHandle);
            
            /// <summary>
            /// Has a single parameter because Ran carries no event data; RanEvent supplies
            /// EventArgs.Empty.
            /// </summary>
            public delegate void IPTwoImageSubtractToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            
            /// <summary>
            /// Removes a Ran registration by instance and subscriber id.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_RanEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Registers the Running callback, which takes only a sender.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_RunningEvent_Subscribe(System.IntPtr instance, long subscriberId, IPTwoImageSubtractToolRunningEventCallback callback, System.IntPtr releaseGCHandle);
            
            /// <summary>
            /// A single-parameter callback, with the same shape as the Ran callback.
            /// </summary>
            public delegate void IPTwoImageSubtractToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            
            /// <summary>
            /// Removes a Running registration by instance and subscriber id.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_RunningEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Registers the NameChanging callback, which takes a sender and an argument.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_NameChangingEvent_Subscribe(System.IntPtr instance, long subscriberId, IPTwoImageSubtractToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);
            
            /// <summary>
            /// arg0 carries the name-change data that NameChangingEvent converts into
            /// CancelChangingStringEventArgs.
            /// </summary>
            public delegate void IPTwoImageSubtractToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
            
            /// <summary>
            /// Removes a NameChanging registration by instance and subscriber id.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_IPTwoImageSubtractTool_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_IPTwoImageSubtractTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
        }
    }
}
