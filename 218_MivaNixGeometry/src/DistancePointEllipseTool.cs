/*
 * Gives .NET code access to a native tool that measures the distance between a point and an
 * ellipse, by forwarding each member to a P/Invoke export in MivaNix.Geometry.ffi.dll. A wrapper
 * holds one interop handle, created by the public constructor or adopted by the internal one.
 * Almost every property, event accessor and method tests that handle, passes its address to the
 * matching export in the nested InteropSupport class, and calls ThrowIfError on the returned
 * status before using any out value. Objects and strings coming back are converted with
 * Conversion. Event subscriptions go through EventManager to small bridge classes that turn native
 * callbacks into .NET events. Equality and hashing follow the native address, so two wrappers
 * around one native tool compare equal.
 */
namespace MivaNix.Geometry {
    using EventArgs = System.EventArgs;
    using System;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix;
    using MivaNix.Meta;
    using MivaNix.Geometry.Implementation;
    using MivaNix.Implementation;
    
    // <summary>
    // Measures the distance between a user-defined point and an ellipse.
    // </summary>
    public sealed class DistancePointEllipseTool : MivaNix.Geometry.Implementation.GeometryToolBase, IObject {
        /// <summary>
        /// The only link from this wrapper to its native tool. Both constructors assign it and
        /// nothing in this class clears it. Every member still tests it for null and throws
        /// ObjectDisposedException, so a wrapper built by the internal constructor with a null
        /// handle fails on its first use instead of sending a null address to native code.
        /// </summary>
        private InteropHandle _interopHandle;
        
        // <summary>
        // Value 256 for <see cref="CurrentRecordEnable"/> which returns the last
        // run record, which includes the results and the fault state.
        // </summary>
        public const long SfLastRunRecordEnable = 256L;
        
        // <summary>
        // Value 512 for <see cref="CurrentRecordEnable"/> which returns the
        // last run diagnostics record, which includes sub-records for troubleshooting.
        // </summary>
        public const long SfLastRunRecordDiagEnable = 512L;
        
        // <summary>
        // Value 1024 for <see cref="CurrentRecordEnable"/> which returns the
        // current state of the tool.
        // </summary>
        public const long SfCurrentRecordEnable = 1024L;
        
        // <summary>
        // Returns X
        // </summary>
        public const long SfX = 2048L;
        
        // <summary>
        // Returns Y
        // </summary>
        public const long SfY = 4096L;
        
        // <summary>
        // Returns the Ellipse object.
        // </summary>
        public const long SfEllipse = 8192L;
        
        // <summary>
        // Returns the distance measure.
        // </summary>
        public const long SfDistance = 16384L;
        
        // <summary>
        // Returns the ellipse's X value.
        // </summary>
        public const long SfEllipseX = 32768L;
        
        // <summary>
        // Returns the ellipse's Y value.
        // </summary>
        public const long SfEllipseY = 65536L;
        
        // <summary>
        // An object that provides access to MivaNix objects.
        // </summary>
        public override IInteropHandle Handle {
            // Returns the field directly, without the null guard used by the other members, so
            // code such as GetHashCode that reads Handle does its own null test.
            get {
                return this._interopHandle;
            }
        }
        
        /// <summary>
        /// The native export writes the new instance into the out variable and returns a separate
        /// status. That status goes to ThrowIfError before the InteropHandle is built, so an
        /// exception raised there leaves the constructor early and no half-built wrapper reaches
        /// the caller.
        /// </summary>
        public DistancePointEllipseTool() {
            InstanceData __threadsafe_instance;
            InstanceData ___Result___;
            
            ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Construct_(out __threadsafe_instance);
            ___Result___.ThrowIfError();
            // The wrapped instance becomes the handle that Handle exposes and whose Address
            // GetHashCode and Equals compare, so identity for this object is settled at this
            // point.
            this._interopHandle = new InteropHandle(__threadsafe_instance);
        }

        /// <summary>
        /// Adopts a native tool that already exists instead of constructing one. Being internal,
        /// only this assembly can call it. The handle is stored without a check, so a null here
        /// only surfaces later as ObjectDisposedException from the first member that is used.
        /// </summary>
        internal DistancePointEllipseTool(InteropHandle handle) {
            _interopHandle = handle;
        }
        
        // <summary>
        // Raised after a tool or a tool block has been changed.
        // </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed {
            // Changed uses event number 0 on this handle. The second type argument to Subscribe
            // selects InteropSupport.ChangedEvent as the bridge that registers the native
            // callback. Remove must pass the same number 0 so that EventManager finds the same
            // subscription.
            add {
                // The guard runs before EventManager is reached, so adding a handler to a wrapper
                // without a handle throws ObjectDisposedException rather than giving EventManager
                // a null Handle.
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<ChangedEventArgs, DistancePointEllipseTool.InteropSupport.ChangedEvent>(this.Handle, ((long)(0)), value);
            }
            remove {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                // Unsubscribe takes only the event-args type and the event number, not the bridge
                // class, so this number must match the one used in add exactly.
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, ((long)(0)), value);
            }
        }
        
        // <summary>
        // Raised when a tool completes running successfully.
        // </summary>
        public override event System.EventHandler<System.EventArgs> Ran {
            // Ran uses event number 1. Its bridge, RanEvent, receives only a sender from native
            // code and raises the event with EventArgs.Empty.
            add {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, DistancePointEllipseTool.InteropSupport.RanEvent>(this.Handle, ((long)(1)), value);
            }
            remove {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                // Number 1 again, paired with the add accessor above. Each of the four events on
                // this handle uses its own number, 0 to 3.
                EventManager.Unsubscribe<EventArgs>(this.Handle, ((long)(1)), value);
            }
        }
        
        // <summary>
        // Raised when the tool is running.
        // </summary>
        public override event System.EventHandler<System.EventArgs> Running {
            // Running uses event number 2 and is bridged by RunningEvent, which, like RanEvent,
            // gets no payload beyond the sender.
            add {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, DistancePointEllipseTool.InteropSupport.RunningEvent>(this.Handle, ((long)(2)), value);
            }
            remove {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(this.Handle, ((long)(2)), value);
            }
        }
        
        // <summary>
        // Raised when a tool's name is changing.
        // </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging {
            // NameChanging uses event number 3. Its bridge, NameChangingEvent, builds a
            // CancelChangingStringEventArgs from the second native callback argument before
            // raising.
            add {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CancelChangingStringEventArgs, DistancePointEllipseTool.InteropSupport.NameChangingEvent>(this.Handle, ((long)(3)), value);
            }
            remove {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, ((long)(3)), value);
            }
        }
        
        // <summary>
        // Accesses the current record of the tool, which forces the tool to run.
        // </summary>
        public DistancePointEllipseCurrentRecordConstants CurrentRecordEnable {
            // The value is read from the native tool on every access. Nothing is cached in the
            // wrapper, so a value set through another wrapper on the same native address is
            // visible here.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                DistancePointEllipseCurrentRecordConstants value;
                
                // The status arrives as the return value and the flag set arrives through the out
                // parameter. ThrowIfError runs before the return, so if it raises, the caller
                // never sees the uninitialised out value.
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_CurrentRecordEnable(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
            // The setter has no out value, so the status of the native call is checked inline, and
            // a value the native side rejects comes back as whatever ThrowIfError raises.
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_CurrentRecordEnable(((IObject)(this)).ToHandle(), value).ThrowIfError();
            }
        }
        
        // <summary>
        // Distance measure.  It is defined as the distance between the given
        // point and the ellipse if the point is outside or on the ellipse.
        // It is zero if the point is inside the ellipse.  Distance is measured
        // in pixels.
        // </summary>
        public double Distance {
            // Read-only. The number is supplied by the native tool, and this wrapper has no way to
            // set it; it is read through the same status-then-value pattern as the other getters.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                double value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_Distance(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
        }
        
        // <summary>
        // Accesses the last run diagnostics record of the tool for
        // debugging purposes.
        // </summary>
        public DistancePointEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable {
            // This property follows the same read and write pattern as CurrentRecordEnable but
            // uses its own enum type. Because of that, the three record-enable properties cannot
            // be assigned to one another without a cast.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                DistancePointEllipseLastRunRecordDiagConstants value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_LastRunRecordDiagEnable(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_LastRunRecordDiagEnable(((IObject)(this)).ToHandle(), value).ThrowIfError();
            }
        }
        
        // <summary>
        // Accesses the last run record of the tool.
        // </summary>
        public DistancePointEllipseLastRunRecordConstants LastRunRecordEnable {
            // Typed DistancePointEllipseLastRunRecordConstants, while the Sf constants above are
            // long. Assigning one of them, for example SfLastRunRecordEnable (256), therefore
            // needs an explicit cast to this enum type.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                DistancePointEllipseLastRunRecordConstants value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_LastRunRecordEnable(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_LastRunRecordEnable(((IObject)(this)).ToHandle(), value).ThrowIfError();
            }
        }
        
        // <summary>
        // The Ellipse used for this tool
        // </summary>
        // <remarks>
        // The default ValueType is an 'Inspection' and
        // the minimum required ValueType is 'Location'.
        // </remarks>
        public Ellipse Ellipse {
            // The native side returns an InstanceData descriptor, not a managed object, and
            // Conversion.GetObject<Ellipse> turns it into the Ellipse that is returned.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                InstanceData value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_Ellipse(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return Conversion.GetObject<Ellipse>(value);
            }
            // Only the ellipse's native address, obtained through IObject.ToHandle, crosses the
            // boundary; the managed Ellipse object itself is not passed.
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_Ellipse(((IObject)(this)).ToHandle(), ((IObject)(value)).ToHandle()).ThrowIfError();
            }
        }
        
        // <summary>
        // Ellipse's X value.
        // </summary>
        public double EllipseX {
            // Read-only, like Distance. It has no setter here, so its value can only come from the
            // native tool.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                double value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_EllipseX(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
        }
        
        // <summary>
        // Ellipse's Y value.
        // </summary>
        public double EllipseY {
            // EllipseY is the read-only partner of EllipseX and is fetched in its own native call,
            // so reading both coordinates takes two separate round trips.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                double value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_EllipseY(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
        }
        
        // <summary>
        // X value.
        // </summary>
        // <remarks>
        // The default is an 'Inspection' and
        // the minimum required ValueType is 'None'.
        // </remarks>
        public double X {
            // X and Y travel through separate native calls. Reading the point therefore takes two
            // calls, and setting it updates one coordinate at a time.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                double value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_X(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
            // The double is passed by value with no conversion. For example, setting X to 12.5
            // sends 12.5 to the native setter, and any check on its range happens only on the
            // native side through the returned status.
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_X(((IObject)(this)).ToHandle(), value).ThrowIfError();
            }
        }
        
        // <summary>
        // Y value.
        // </summary>
        // <remarks>
        // The default is an 'Inspection' and
        // the minimum required ValueType is 'None'.
        // </remarks>
        public double Y {
            // Second coordinate of the point. It is read independently of X, with its own status
            // check.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                double value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_Y(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
            // Updating Y alone leaves X as it was on the native tool. To move the point from (1,
            // 2) to (3, 4), set both X and Y.
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_Y(((IObject)(this)).ToHandle(), value).ThrowIfError();
            }
        }
        
        // <summary>
        // Image to acquire the data from.
        // </summary>
        // <remarks>
        // The default ValueType is an 'Inspection' and
        // the minimum required ValueType is 'Inspection'.
        // </remarks>
        public override IImage InputImage {
            // The getter asks Conversion for an IImage, so the concrete class of the returned
            // image is chosen by Conversion, not by this property.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                InstanceData value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_InputImage(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return Conversion.GetObject<IImage>(value);
            }
            // The explicit cast to IObject reaches ToHandle. A non-null image that implements
            // IImage but not IObject makes this cast throw InvalidCastException before any native
            // call is made.
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_InputImage(((IObject)(this)).ToHandle(), ((IObject)(value)).ToHandle()).ThrowIfError();
            }
        }
        
        // <summary>
        // If true, this tool will not run if a linked input pin does not exist.
        // </summary>
        public override bool FailOnInvalidDataBinding {
            // The flag crosses the boundary as a single byte because the extern marks it
            // UnmanagedType.I1, so native 0 reads as false and 1 reads as true.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                bool value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_FailOnInvalidDataBinding(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_FailOnInvalidDataBinding(((IObject)(this)).ToHandle(), value).ThrowIfError();
            }
        }
        
        // <summary>
        // The collection of Inputs for this tool.
        // </summary>
        public override ToolPinTrackingCollection Inputs {
            // Get-only. The collection object is handed out, and pins are changed through it
            // rather than by replacing the collection.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                InstanceData value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_Inputs(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(value);
            }
        }
        
        // <summary>
        // Is the unique name of a Geometry tool whose value is used
        // during the input collection.
        // </summary>
        public override string Name {
            // The native getter yields a pointer, and Conversion.GetString builds the managed
            // string from it after the status has been checked.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                System.IntPtr value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_Name(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return Conversion.GetString(value);
            }
            // The string is marshalled as UTF-8 because of LPUTF8Str on the extern. A name such as
            // "é" is therefore sent as two bytes. A handler on NameChanging is raised from the
            // native side during this call's processing.
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_Name(((IObject)(this)).ToHandle(), value).ThrowIfError();
            }
        }
        
        // <summary>
        // The collection of Outputs for this tool.
        // </summary>
        public override ToolPinTrackingCollection Outputs {
            // Returns the output pins through the same Conversion step as Inputs, using a separate
            // native export.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                InstanceData value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_Outputs(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(value);
            }
        }
        
        // <summary>
        // RunStatus object contains the result of the last run of this tool.
        // </summary>
        public override IRunStatus RunStatus {
            // Fetched again on every access, so a call made after Run reflects that run rather
            // than a value held in the wrapper.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                InstanceData value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_RunStatus(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(value);
            }
        }
        
        // <summary>
        // True if the tool will participate in a run.
        // </summary>
        // <seealso cref="Run()"/>
        public override bool Enabled {
            // Read from and written to the native tool directly. The flag is marshalled as a
            // single byte in both directions.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                bool value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_Enabled(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_Enabled(((IObject)(this)).ToHandle(), value).ThrowIfError();
            }
        }
        
        // <summary>
        // Returns the unique identifier for this tool.
        // </summary>
        // <remarks>
        // This identifier will not change during the lifetime of the tool.
        // </remarks>
        public override string ID {
            // Get-only. The pointer from native code is turned into a managed string, so each call
            // returns a newly built string that equals the previous one for the same tool.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                System.IntPtr value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_ID(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return Conversion.GetString(value);
            }
        }
        
        // <summary>
        // Returns the parent of this tool.  If the parent was set, then it is
        // the tool block the tool is currently in.
        // </summary>
        public override Cognex.Rbbt.IObject Parent {
            // The result is converted to the library IObject type, so callers cast it to a
            // concrete tool block type when they need one.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                InstanceData value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_Parent(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return Conversion.GetObject<Cognex.Rbbt.IObject>(value);
            }
            // Calls value.ToHandle() directly, without the IObject cast that Ellipse and
            // InputImage use, because value is already typed as that interface.
            set {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Set_Parent(((IObject)(this)).ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }
        
        // <summary>
        // Gets the number of suspensions of the Changed event.
        // </summary>
        // <remarks>
        // Return value 0 means that Changed event is not suspended.
        // </remarks>
        public override int ChangedEventSuspended {
            // The count lives in the native tool and is read on every access. It shows the effect
            // of SuspendChangedEvent and ResumeAndRaiseChangedEvent calls made through any wrapper
            // of the same tool.
            get {
                if ((this._interopHandle == null)) {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData ___Result___;
                int value;
                
                ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Get_ChangedEventSuspended(((IObject)(this)).ToHandle(), out value);
                ___Result___.ThrowIfError();
                return value;
            }
        }
        
        // <summary>
        // Creates a record that carries the curent state of the tool.
        // </summary>
        // <returns>
        // The method returns the curent state of the tool without running it.
        // </returns>
        // <remarks>
        // The default attribute values are available.
        // If an owner tool is present, its attribute values are also available.
        // </remarks>
        public override Record CreateCurrentRecord() {
            // The native method fills a record descriptor, which is converted to a Record only
            // after ThrowIfError has passed.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ___Result___;
            InstanceData __targetOutput__;
            
            ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_CreateCurrentRecord_(((IObject)(this)).ToHandle(), out __targetOutput__);
            ___Result___.ThrowIfError();
            return Conversion.GetObject<Record>(__targetOutput__);
        }
        
        // <summary>
        // Creates a run record that carries the last state of the tool.
        // </summary>
        // <returns>
        // The method returns the last state of the tool, including the last
        // run status and last run results.
        // </returns>
        // <remarks>
        // Last run results are available only after a successfull run.
        // Therefore, this method should be called only after the last run succeeded.
        // </remarks>
        public override Record CreateLastRunRecord() {
            // If the native side reports an error status, ThrowIfError raises it here and no
            // Record is built. Callers who want results therefore check RunStatus before calling
            // this method.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ___Result___;
            InstanceData __targetOutput__;
            
            ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_CreateLastRunRecord_(((IObject)(this)).ToHandle(), out __targetOutput__);
            ___Result___.ThrowIfError();
            return Conversion.GetObject<Record>(__targetOutput__);
        }
        
        // <summary>
        // Runs the tool.
        // </summary>
        public override void Run() {
            // Returns nothing. Results are read afterwards through Distance, EllipseX, EllipseY,
            // RunStatus or CreateLastRunRecord. The Running and Ran events, if subscribed, arrive
            // through the native callbacks registered by their bridges.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_Run_(((IObject)(this)).ToHandle()).ThrowIfError();
        }
        
        // <summary>
        // Creates a copy of a tool.
        // </summary>
        // <returns>
        // Copy of a tool.
        // </returns>
        public override ITool CopyBase(ToolCopyModeConstants copyMode) {
            // The copyMode value is forwarded unchanged. The copy comes back typed as ITool, so a
            // caller who needs DistancePointEllipseTool members must cast the result.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ___Result___;
            InstanceData ___targetOutput___;
            
            ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(((IObject)(this)).ToHandle(), copyMode, out ___targetOutput___);
            ___Result___.ThrowIfError();
            return Conversion.GetObject<ITool>(___targetOutput___);
        }

        /// <summary>
        /// The native const method returns the container of this tool, converted to the
        /// ILinkManager interface through Conversion.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ___Result___;
            InstanceData __targetOutput__;
            
            ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_GetContainerAsILinkManager_const_(((IObject)(this)).ToHandle(), out __targetOutput__);
            ___Result___.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(__targetOutput__);
        }
        
        // <summary>
        // Used by the framework to determine if an upstream tool needs to run before this tool.
        // </summary>
        // <remarks>
        // All upstream tools must have their RunStatus set to true for this method to execute
        // without throwing an exception.
        // </remarks>
        public override void CheckRunConditionsSelf() {
            // There is no return value, so the only outcome visible to the caller is whether
            // ThrowIfError raises on the returned status.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_CheckRunConditionsSelf_const_(((IObject)(this)).ToHandle()).ThrowIfError();
        }
        
        // <summary>
        // Checks if this tool delegates CheckRunConditionsSelf to the owner tool or block.
        // </summary>
        // <returns>
        // True if CheckRunConditionsSelf is delegated to the owner. Otherwise, returns false.
        // </returns>
        public override bool IsCheckRunConditionsDelegateToOwner() {
            // The answer crosses the boundary as a single byte and is returned only after the
            // status check has passed.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ___Result___;
            bool __targetOutput__;
            
            ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(((IObject)(this)).ToHandle(), out __targetOutput__);
            ___Result___.ThrowIfError();
            return __targetOutput__;
        }
        
        // <summary>
        // Resumes the Chagned event publishing and raises the Changed event if it was
        // suspended at least one during the suspension.
        // </summary>
        public override void ResumeAndRaiseChangedEvent() {
            // Forwards the call to the native tool, where the suspension count reported by
            // ChangedEventSuspended is kept. This call pairs with SuspendChangedEvent.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_ResumeAndRaiseChangedEvent_(((IObject)(this)).ToHandle()).ThrowIfError();
        }
        
        // <summary>
        // Suspends the Changed event publishing.
        // </summary>
        public override void SuspendChangedEvent() {
            // Suspension is recorded in the native tool, not in this wrapper, so it applies to
            // every wrapper around the same native address.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_SuspendChangedEvent_(((IObject)(this)).ToHandle()).ThrowIfError();
        }
        
        // <summary>
        // Returns the type metadata for the running type of this tool.
        // </summary>
        public override TypeMeta GetTypeMeta() {
            // The metadata object is produced by the native side and converted with
            // Conversion.GetObject<TypeMeta>.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ___Result___;
            InstanceData __targetOutput__;
            
            ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_GetTypeMeta_const_(((IObject)(this)).ToHandle(), out __targetOutput__);
            ___Result___.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(__targetOutput__);
        }
        
        // <summary>
        // Converts a type to a string.
        // </summary>
        // <returns>
        // Name of a tool tied to Cognex family of objects.
        // </returns>
        public override string ToString() {
            // Unlike the default object.ToString, this throws ObjectDisposedException when the
            // handle is null. String interpolation or a debugger display of such a wrapper throws
            // as well.
            if ((this._interopHandle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData ___Result___;
            System.IntPtr __targetOutput__;
            
            ___Result___ = InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_ToString_(((IObject)(this)).ToHandle(), out __targetOutput__);
            ___Result___.ThrowIfError();
            return Conversion.GetString(__targetOutput__);
        }
        
        /// <summary>
        /// The null test uses Handle rather than _interopHandle, but both refer to the same field.
        /// </summary>
        public override int GetHashCode() {
            if ((this.Handle == null)) {
                throw new ObjectDisposedException("Handle");
            }
            // The hash comes from the native address, not from the wrapper reference. This keeps
            // it consistent with Equals, so two wrappers over one native tool fall into the same
            // hash bucket.
            return this.Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// The pattern match fails for null and for any other type, so both of those cases return
        /// false before any handle is touched.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is DistancePointEllipseTool other)) {
                return false;
            }
            // Comparing hash codes first is a quick reject. The Address comparison decides the
            // result, because different addresses may share a hash. Both sides call GetHashCode,
            // which throws ObjectDisposedException if either handle is null.
            return (other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address));
        }
        
        // <summary>
        // Equality operator that uses Equals comparison logic.
        // </summary>
        public static bool operator == (DistancePointEllipseTool a, DistancePointEllipseTool b) {
            // The casts to object make these reference tests. Writing a == null would call this
            // operator again and recurse. Traces: a null and b null gives true; a null and b a
            // tool gives false; a a tool and b null goes to Equals, which returns false.
            if (((object)(a) == null)) {
                return ((object)(b) == null);
            }
            return a.Equals(b);
        }
        
        public static bool operator != (DistancePointEllipseTool a, DistancePointEllipseTool b) {
            // Defined as the negation of ==, so both operators always agree, null cases included.
            return !(a == b);
        }
    
    /// <summary>
    /// Holds the P/Invoke declarations, the native callback delegate types and the four event
    /// bridges. Every export returns an InstanceData status that the calling code passes to
    /// ThrowIfError, and results come back through out parameters.
    /// </summary>
    private class InteropSupport {
        
        /// <summary>
        /// This is the only export without an instance pointer that returns a new instance through
        /// its out parameter; its caller is the public constructor.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Construct_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Construct_(out InstanceData _OutResult_) ;
        
        /// <summary>
        /// Getter exports share one shape: the instance address goes in, and the status comes back
        /// as the return value with the value in the out parameter.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_CurrentRecordEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_CurrentRecordEnable(System.IntPtr instance, out DistancePointEllipseCurrentRecordConstants _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_Distance")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_Distance(System.IntPtr instance, out double _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_LastRunRecordDiagEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out DistancePointEllipseLastRunRecordDiagConstants _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_LastRunRecordEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_LastRunRecordEnable(System.IntPtr instance, out DistancePointEllipseLastRunRecordConstants _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_Ellipse")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_Ellipse(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_EllipseX")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_EllipseX(System.IntPtr instance, out double _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_EllipseY")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_EllipseY(System.IntPtr instance, out double _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_X")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_X(System.IntPtr instance, out double _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_Y")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_Y(System.IntPtr instance, out double _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_InputImage")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_InputImage(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        /// <summary>
        /// I1 marshals the bool as a single byte instead of the default four-byte Windows BOOL, so
        /// native code writing one byte fills the value completely.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_FailOnInvalidDataBinding")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_Inputs")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_Inputs(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        /// <summary>
        /// Strings come back as raw pointers, and conversion to managed strings is left to
        /// Conversion.GetString in the property.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_Name")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_Outputs")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_Outputs(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_RunStatus")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_RunStatus(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_Enabled")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_Enabled(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_ID")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_ID(System.IntPtr instance, out System.IntPtr _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_Parent")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_Parent(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Get_ChangedEventSuspended")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_) ;
        
        /// <summary>
        /// Setter exports take the new value by value and return only a status.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_CurrentRecordEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_CurrentRecordEnable(System.IntPtr instance, DistancePointEllipseCurrentRecordConstants newVal) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_LastRunRecordDiagEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, DistancePointEllipseLastRunRecordDiagConstants newVal) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_LastRunRecordEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_LastRunRecordEnable(System.IntPtr instance, DistancePointEllipseLastRunRecordConstants newVal) ;
        
        /// <summary>
        /// Object-valued setters receive a native address obtained from ToHandle, not a managed
        /// reference.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_Ellipse")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_Ellipse(System.IntPtr instance, System.IntPtr newVal) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_X")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_X(System.IntPtr instance, double newVal) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_Y")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_Y(System.IntPtr instance, double newVal) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_InputImage")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_FailOnInvalidDataBinding")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value) ;
        
        /// <summary>
        /// LPUTF8Str makes the marshaller pass a null-terminated UTF-8 copy of the managed string
        /// for the duration of the call.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_Name")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_Name(System.IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_Enabled")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_Enabled(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Set_Parent")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Set_Parent(System.IntPtr instance, System.IntPtr value) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_CreateCurrentRecord_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_CreateCurrentRecord_(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_CreateLastRunRecord_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_CreateLastRunRecord_(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Run_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Run_(System.IntPtr instance) ;
        
        /// <summary>
        /// The exported name spells out the parameter type and const-ness, so this declaration
        /// names that one overload exactly.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_GetContainerAsILinkManager_const_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_CheckRunConditionsSelf_const_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_CheckRunConditionsSelf_const_(System.IntPtr instance) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_IsCheckRunConditionsDelegateToOwner_const_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_ResumeAndRaiseChangedEvent_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_SuspendChangedEvent_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_SuspendChangedEvent_(System.IntPtr instance) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_GetTypeMeta_const_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_ToString_")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_) ;
        
        /// <summary>
        /// These exports take no instance pointer, so they return type-level values rather than the
        /// state of a particular tool.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfLastRunRecordEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfLastRunRecordDiagEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfCurrentRecordEnable")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfX")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfX(out long _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfY")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfY(out long _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfEllipse")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfEllipse(out long _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfDistance")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfDistance(out long _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfEllipseX")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfEllipseX(out long _OutResult_) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfEllipseY")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_Member_Get_SfEllipseY(out long _OutResult_) ;
        
        /// <summary>
        /// The callback delegate is marshalled as a function pointer that native code can call
        /// later. The releaseGCHandle pointer goes along with it, together with the subscriber id
        /// that Unsubscribe will later use.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_ChangedEvent_Subscribe")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, DistancePointEllipseTool.InteropSupport.DistancePointEllipseToolChangedEventCallback callback, System.IntPtr releaseGCHandle) ;
        
        /// <summary>
        /// Only the instance and the subscriber id are needed to remove a subscription; the
        /// callback is not passed again.
        /// </summary>
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_ChangedEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_RanEvent_Subscribe")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_RanEvent_Subscribe(System.IntPtr instance, long subscriberId, DistancePointEllipseTool.InteropSupport.DistancePointEllipseToolRanEventCallback callback, System.IntPtr releaseGCHandle) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_RanEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_RanEvent_Unsubscribe(System.IntPtr instance, long subscriberId) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_RunningEvent_Subscribe")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_RunningEvent_Subscribe(System.IntPtr instance, long subscriberId, DistancePointEllipseTool.InteropSupport.DistancePointEllipseToolRunningEventCallback callback, System.IntPtr releaseGCHandle) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_RunningEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_RunningEvent_Unsubscribe(System.IntPtr instance, long subscriberId) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_NameChangingEvent_Subscribe")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_NameChangingEvent_Subscribe(System.IntPtr instance, long subscriberId, DistancePointEllipseTool.InteropSupport.DistancePointEllipseToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle) ;
        
        [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_DistancePointEllipseTool_NameChangingEvent_Unsubscribe")]
        public static extern InstanceData MivaNix_Geometry_DistancePointEllipseTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, long subscriberId) ;

        /// <summary>
        /// Native signature for Changed: the sender plus one payload descriptor, which the bridge
        /// converts to ChangedEventArgs.
        /// </summary>
        public delegate void DistancePointEllipseToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);

        /// <summary>
        /// Same two-argument shape as the Changed callback, but here the payload is converted to
        /// CancelChangingStringEventArgs.
        /// </summary>
        public delegate void DistancePointEllipseToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);

        /// <summary>
        /// Ran callbacks carry only the sender, which is why RanEvent supplies EventArgs.Empty
        /// itself.
        /// </summary>
        public delegate void DistancePointEllipseToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

        /// <summary>
        /// Running has the same one-argument shape as Ran.
        /// </summary>
        public delegate void DistancePointEllipseToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

        /// <summary>
        /// Bridges the native Changed callback to the .NET event. The InteropEventHandler base
        /// calls Subscribe and Unsubscribe, and this class supplies the exports and converts the
        /// arguments.
        /// </summary>
        public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {

            /// <summary>
            /// Keeping the delegate in a field keeps it reachable as long as this handler object
            /// is. A delegate referenced only by a temporary could be collected while native code
            /// still holds its function pointer.
            /// </summary>
            private DistancePointEllipseTool.InteropSupport.DistancePointEllipseToolChangedEventCallback callback;

            public ChangedEvent() {
                // The lambda captures this, so each native call raises the event on this handler.
                // Both sender and payload are converted with Conversion before Raise.
                callback = ((Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => {
                    this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                });
            }

            // <summary>
            // Called by the base InteropEventHandler class after the subscriber has been
            // added.  The subscriber maintains a GCHandle which is passed to the callback
            // in its releaseGCHandleFP parameter so that the native object can properly
            // release references.
            // </summary>
            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                // Passes the stored field rather than a new lambda, so the pointer native code
                // keeps refers to the delegate that this object keeps alive.
                DistancePointEllipseTool.InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
            }

            // <summary>
            // Called by the base InteropEventHandler class after a subscriber has
            // been removed from the list.
            // </summary>
            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                // Removes the native registration for this subscriber id; any error status is
                // raised through ThrowIfError.
                DistancePointEllipseTool.InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        /// <summary>
        /// Bridge for Ran. It has the same structure as ChangedEvent, but the callback has no
        /// payload.
        /// </summary>
        public class RanEvent : InteropEventHandler<EventArgs> {

            /// <summary>
            /// Stored for the same reason as in ChangedEvent: the native side keeps a pointer to
            /// this delegate until the subscription is removed.
            /// </summary>
            private DistancePointEllipseTool.InteropSupport.DistancePointEllipseToolRanEventCallback callback;

            public RanEvent() {
                callback = ((Cognex.Rbbt.Interop.InstanceData sender) => {
                    // Native code sends no event data, so the shared EventArgs.Empty instance is
                    // passed instead of allocating a new EventArgs for each run.
                    this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                });
            }

            // <summary>
            // Called by the base InteropEventHandler class after the subscriber has been
            // added.  The subscriber maintains a GCHandle which is passed to the callback
            // in its releaseGCHandleFP parameter so that the native object can properly
            // release references.
            // </summary>
            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                // Registers the stored delegate under the given subscriber id, passing along the
                // release pointer supplied by the base class.
                DistancePointEllipseTool.InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
            }

            // <summary>
            // Called by the base InteropEventHandler class after a subscriber has
            // been removed from the list.
            // </summary>
            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                DistancePointEllipseTool.InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        /// <summary>
        /// Bridge for Running. Its structure matches RanEvent, apart from the export it calls.
        /// </summary>
        public class RunningEvent : InteropEventHandler<EventArgs> {

            /// <summary>
            /// The field keeps the delegate alive, so the function pointer held by native code
            /// stays valid.
            /// </summary>
            private DistancePointEllipseTool.InteropSupport.DistancePointEllipseToolRunningEventCallback callback;

            public RunningEvent() {
                // Only the sender is converted; the args are always EventArgs.Empty.
                callback = ((Cognex.Rbbt.Interop.InstanceData sender) => {
                    this.Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                });
            }

            // <summary>
            // Called by the base InteropEventHandler class after the subscriber has been
            // added.  The subscriber maintains a GCHandle which is passed to the callback
            // in its releaseGCHandleFP parameter so that the native object can properly
            // release references.
            // </summary>
            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                // Registers this bridge's delegate with the Running export for the given
                // subscriber id.
                DistancePointEllipseTool.InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
            }

            // <summary>
            // Called by the base InteropEventHandler class after a subscriber has
            // been removed from the list.
            // </summary>
            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                DistancePointEllipseTool.InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }

        /// <summary>
        /// Bridge for NameChanging. Its structure is the same as ChangedEvent's, but the payload
        /// becomes CancelChangingStringEventArgs.
        /// </summary>
        public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs> {

            /// <summary>
            /// Held in a field for the same lifetime reason as the other bridges.
            /// </summary>
            private DistancePointEllipseTool.InteropSupport.DistancePointEllipseToolNameChangingEventCallback callback;

            public NameChangingEvent() {
                // Both callback arguments are converted before Raise, so handlers receive managed
                // objects and never see raw InstanceData.
                callback = ((Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => {
                    this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                });
            }

            // <summary>
            // Called by the base InteropEventHandler class after the subscriber has been
            // added.  The subscriber maintains a GCHandle which is passed to the callback
            // in its releaseGCHandleFP parameter so that the native object can properly
            // release references.
            // </summary>
            protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
                // Registers this bridge's delegate with the NameChanging export under the given
                // subscriber id.
                DistancePointEllipseTool.InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
            }

            // <summary>
            // Called by the base InteropEventHandler class after a subscriber has
            // been removed from the list.
            // </summary>
            protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                // Removes the NameChanging registration for this subscriber id from the native
                // tool.
                DistancePointEllipseTool.InteropSupport.MivaNix_Geometry_DistancePointEllipseTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
    }

    }
}
