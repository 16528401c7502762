/*
 * Wraps a native point-to-point distance tool in a managed class. The constructor asks the native
 * library to create an instance and keeps the returned handle. Every property, method and event
 * accessor then passes that handle to a matching exported function. Each native call returns a
 * status that is checked with ThrowIfError before any out value is converted or returned, so a
 * failed call surfaces as an exception rather than as a result. Events go through the shared
 * EventManager with a fixed numeric id per event, and the nested InteropSupport class holds the
 * imports, callback delegate types and per-event wrappers that forward native callbacks to managed
 * handlers. Equality and hashing compare the native address.
 */
using System;

namespace MivaNix.Geometry {
    /// <summary>Measures the distance between two points.</summary>
    public sealed class DistancePointPointTool : MivaNix.Geometry.Implementation.GeometryToolBase, Cognex.Rbbt.IObject {
        #region Instance Management - private
        /// <summary>
        /// The single link to the native instance. Only the two constructors assign it, and every
        /// member reads it through Handle. Each member throws ObjectDisposedException when it is
        /// null, so a null here makes the object unusable instead of sending a null pointer to
        /// native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>Gets a formal handle to the underlying instance.</summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

        /// <summary>Initializes a new instance of the DistancePointPointTool class.</summary>
        public DistancePointPointTool() {
            // Receives the native instance data only if construction succeeds; the status is
            // returned separately as the call's return value.
            Cognex.Rbbt.Interop.InstanceData result;
            // The construct entry point takes no instance argument, because no native object
            // exists yet; its return value is the status and its out parameter is the new
            // instance.
            Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Construct_(out result);
            // Checked before the handle is wrapped. If the native side reports an error, the
            // exception leaves the constructor, so the caller never receives a wrapper around an
            // unchecked result.
            resultStatus.ThrowIfError();
            // From here on the wrapper owns this handle, and every later call converts the wrapper
            // back to it with Conversion.ToHandle(this).
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(result);
        }

        /// <summary>Used by internal code to create C# object from unnamed handle.</summary>
        internal DistancePointPointTool(Cognex.Rbbt.Interop.InteropHandle handle) { _interopHandle = handle; }
        #endregion Instance Management - private

        #region Constants
        /// <summary>
        /// Each Sf constant is a distinct single bit, from 256 (bit 8) up to 65536 (bit 16), so
        /// they can be combined with bitwise OR and tested with AND. For example SfStartX | SfEndX
        /// is 2048 + 8192 = 10240, and 10240 &amp; SfStartY is 0 because bit 12 is not set.
        /// </summary>
        public const long SfLastRunRecordEnable = 256L;
        /// <summary>
        /// Bit 9; the three record-related flags occupy bits 8, 9 and 10 in the order
        /// LastRunRecordEnable, LastRunRecordDiagEnable, CurrentRecordEnable.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 512L;
        public const long SfCurrentRecordEnable = 1024L;
        /// <summary>
        /// The four coordinate flags sit on consecutive bits 11 to 14 in the order StartX, StartY,
        /// EndX, EndY, so all four together are 2048 + 4096 + 8192 + 16384 = 30720.
        /// </summary>
        public const long SfStartX = 2048L;
        public const long SfStartY = 4096L;
        public const long SfEndX = 8192L;
        public const long SfEndY = 16384L;
        /// <summary>
        /// Bit 15 and, next, bit 16 follow the coordinate bits and share their names with the two
        /// read-only results Distance and Angle. All nine flags ORed together give 130816, which is
        /// 65536 * 2 - 256.
        /// </summary>
        public const long SfDistance = 32768L;
        public const long SfAngle = 65536L;
        #endregion Constants

        #region Events


        /// <summary>Raised when the state of a tool is changed.</summary>
        public override event System.EventHandler<ChangedEventArgs> Changed {
            // The null guard runs before subscribing, so a null handle raises
            // ObjectDisposedException and registers nothing. Id 0 together with the ChangedEvent
            // wrapper type selects which native event the handler is attached to. The remove
            // accessor passes the same id, and the two must stay matched if ids are ever
            // renumbered.
            add { if (Handle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value); }
            // Unsubscribe takes no wrapper type, only the handle, the id and the handler, so those
            // three identify the subscription being removed.
            remove { if (Handle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value); }
        }


        /// <summary>Raised immediately after every run of execution.</summary>
        public override event System.EventHandler<System.EventArgs> Ran {
            // Id 1 binds the Ran event through the RanEvent wrapper. Handlers receive
            // System.EventArgs because the native callback carries no argument object.
            add { if (Handle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value); }
            // Must use id 1, the same as the add accessor, for the handler to be matched.
            remove { if (Handle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value); }
        }


        /// <summary>Raised when tool execution has begun.</summary>
        public override event System.EventHandler<System.EventArgs> Running {
            // Id 2 binds the Running event through the RunningEvent wrapper. Like Ran, the native
            // callback provides only a sender.
            add { if (Handle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value); }
            // Uses id 2, matching the add accessor.
            remove { if (Handle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value); }
        }


        /// <summary>Raised when name is changing.</summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging {
            // Id 3 binds NameChanging through the NameChangingEvent wrapper. Handlers receive a
            // CancelChangingStringEventArgs built from the native argument data on each callback.
            add { if (Handle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value); }
            // Uses id 3, matching the add accessor; the four event ids 0 to 3 are distinct on this
            // handle.
            remove { if (Handle == null) { throw new System.ObjectDisposedException("Handle"); } Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value); }
        }
        #endregion Events

        #region Properties

        /// <summary>
        /// Gets the angle between the two points in input image coordinates
        /// (positive angle counter clock-wise from positive X axis).
        /// </summary>
        public double Angle {
            get {
                // Every getter in this class follows the same order: guard the handle, call the
                // native getter with the instance pointer and an out slot, throw on a failed
                // status, then return or convert the out value. The out value is only used after
                // the status has been checked.
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                double result;
                // Angle has no setter. The value is produced on the native side and read through
                // this out double.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_Angle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // A failed status throws here, so the default-initialized result is never returned
                // on error.
                resultStatus.ThrowIfError();
                return result;
            }
        }


        /// <summary>
        /// Gets or sets the level of runtime data to be processed.
        /// </summary>
        public DistancePointPointCurrentRecordConstants CurrentRecordEnable {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                DistancePointPointCurrentRecordConstants result;
                // The enum comes back directly through the out parameter, marshalled as its
                // underlying integer value.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // Setters have no out value. The status returned by the native setter is checked
                // in the same expression, so a value the native side rejects surfaces as an
                // exception at the assignment. The wrapper does no range or enum checking of its
                // own.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>Gets the distance between the two points in input image coordinates.</summary>
        public double Distance {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                double result;
                // Like Angle, Distance is read-only here and its value comes entirely from the
                // native side.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_Distance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                return result;
            }
        }


        /// <summary>Gets or sets the X-coordinate of the second point</summary>
        public double EndX {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                double result;
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_EndX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // The endpoint coordinates are plain doubles read straight from the native
                // instance, with no conversion.
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The double is passed by value, and no managed check is made on it. Any limit on
                // the coordinate is enforced, if at all, by the native side through the returned
                // status.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_EndX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>Gets or sets the Y-coordinate of the second point</summary>
        public double EndY {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                double result;
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_EndY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // Same getter sequence as EndX; only the entry point differs.
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // Same setter sequence as EndX; errors surface through ThrowIfError.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_EndY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>
        /// Gets or sets the diagnostic level of data recorded to the tool's last-run-record.
        /// </summary>
        public DistancePointPointLastRunRecordDiagConstants LastRunRecordDiagEnable {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                DistancePointPointLastRunRecordDiagConstants result;
                // Reads the diagnostic record level as its own enum type, separate from the enum
                // used by LastRunRecordEnable.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // Passes the enum value by value to native code, and the status is checked inline.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>
        /// Gets or sets the level of runtime data recorded to the tool's last-run-record.
        /// </summary>
        public DistancePointPointLastRunRecordConstants LastRunRecordEnable {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                DistancePointPointLastRunRecordConstants result;
                // Reads the last-run record level as an enum, marshalled by value.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The status is checked immediately, so an unaccepted level throws at assignment.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>Gets or sets the X-coordinate of the first point</summary>
        public double StartX {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                double result;
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_StartX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // The start coordinates mirror the end coordinates with identical getter and
                // setter sequences.
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // No managed validation; native errors come back as exceptions.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_StartX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>Gets or sets the Y-coordinate of the first point</summary>
        public double StartY {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                double result;
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_StartY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                // Same getter sequence as StartX.
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // Same setter sequence as StartX.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_StartY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>
        /// Gets or sets the image to be referenced by all input transform points.
        /// Cannot be changed while <see cref="DistancePointPointTool.Enabled" /> is <see langword="true" />.
        /// </summary>
        public override IImage InputImage {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData result;
                // The image comes back as instance data, not as a managed object, and still needs
                // conversion after the status check.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                // Conversion.GetObject turns the returned instance data into an object typed as
                // IImage.
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(result);
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The image is converted to its native pointer with ToHandle(value). The wrapper
                // does not test Enabled itself, so the rule in the summary can only be enforced by
                // the native call, whose status is checked here.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }


        /// <summary>
        /// Acts as a global setting to control whether or not the elements of <see cref="DistancePointPointTool.Inputs" /> generate a
        /// run-time exception if a binding is not provided.
        /// Cannot be changed while the tool is enabled.
        /// </summary>
        public override bool FailOnInvalidDataBinding {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                bool result;
                // The bool is read as a single byte, as declared by the I1 marshalling on the
                // import.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // As with InputImage, the enabled-state rule from the summary is not checked here,
                // so any refusal arrives as a failed status and an exception.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>Gets a collection of input pins.</summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData result;
                // The pin collection is fetched from native code on each access, then checked and
                // converted.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                // GetObject converts the instance data into the managed ToolPinTrackingCollection
                // type.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(result);
            }
        }


        /// <summary>
        /// Gets or sets the name of the <see cref="DistancePointPointTool" />. The name can be changed immediately prior to its execution.
        /// </summary>
        public override string Name {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                System.IntPtr result;
                // The name arrives as a raw pointer to native string data, not as a managed
                // string.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                // Conversion.GetString produces the managed string from the pointer only after the
                // status has been checked.
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The string is marshalled to native code as UTF-8, per the LPUTF8Str attribute on
                // the import.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>Gets the collection of output pin tracking objects.</summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData result;
                // Output pins use the same fetch, check and convert sequence as Inputs.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                // Converted with the same collection type as Inputs.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(result);
            }
        }


        /// <summary>
        /// Gets the status of the last execution of this tool. If the tool is disabled this property
        /// returns a special RunStatus member named <see cref="RunStatus.NotRun" />.
        /// </summary>
        public override IRunStatus RunStatus {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData result;
                // The run status is returned as instance data and converted to the IRunStatus
                // interface below.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                // The caller receives whatever object GetObject produces, typed only as
                // IRunStatus.
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(result);
            }
        }


        /// <summary>
        /// Gets or sets a value indicating that the tool is enabled and executes during a parent ToolBlock's run.
        /// </summary>
        public override bool Enabled {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                bool result;
                // The bool is read as a single byte, matching the I1 marshalling on the import.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                return result;
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // A one-byte bool is sent. Several other setters are documented as blocked while
                // this is true, so callers change those before enabling the tool.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>Gets a value that uniquely identifies this tool.</summary>
        public override string ID {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                System.IntPtr result;
                // The identifier arrives as a native string pointer, converted after the status
                // check.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                // Converted with GetString, the same as Name.
                return Cognex.Rbbt.Interop.Conversion.GetString(result);
            }
        }


        /// <summary>Gets or sets the container to which this object belongs.</summary>
        public override Cognex.Rbbt.IObject Parent {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                Cognex.Rbbt.Interop.InstanceData result;
                // The parent comes back as instance data and is exposed only through the IObject
                // interface.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                // GetObject decides the concrete managed type; callers should not assume a
                // particular container class.
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(result);
            }
            set {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                // The new parent is passed as its native pointer via ToHandle(value), so the
                // container relationship is recorded on the native side.
                InteropSupport.MivaNix_Geometry_DistancePointPointTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }


        /// <summary>Gets the number of nesting layers of suspensions.</summary>
        public override int ChangedEventSuspended {
            get {
                if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
                int result;
                // The nesting count is read as a plain int from native code; it pairs with
                // SuspendChangedEvent and ResumeAndRaiseChangedEvent below.
                Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
                resultStatus.ThrowIfError();
                return result;
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>Creates a new current record of this Tool.</summary>
        public override Record CreateCurrentRecord() {
            // The guard comes first, so no native call is made when the handle is null.
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData result;
            // The native function builds the record and returns it as instance data in the out
            // parameter.
            Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
            resultStatus.ThrowIfError();
            // Converted to the managed Record type only after the status check succeeds.
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(result);
        }

        /// <summary>
        /// Creates a new record of this Tool's execution and its result. This call will only
        /// return a valid Record if this tool has valid results.
        /// </summary>
        public override Record CreateLastRunRecord() {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData result;
            // Per the summary, a valid record comes only when the tool has valid results. Any
            // failure reported by native code is turned into an exception by the next line.
            Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
            resultStatus.ThrowIfError();
            // Conversion follows the same path as CreateCurrentRecord.
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(result);
        }

        /// <summary>Runs the tool.</summary>
        public override void Run() {
            // Run is the central call of the tool; the guard prevents a native call with a null
            // handle.
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Run returns only a status. Any error from execution is raised here as an exception
            // instead of being returned as a value.
            InteropSupport.MivaNix_Geometry_DistancePointPointTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>Copies only <see cref="ToolPinTrackingCollection.Bindable" /> pins (properties)</summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode) {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData result;
            // The copy mode enum is passed by value, and the native side creates the copy and
            // returns it as instance data.
            Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out result);
            resultStatus.ThrowIfError();
            // The copy is typed as ITool, so callers receive it through the interface, not as this
            // concrete class.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(result);
        }

        /// <summary>
        /// Returns the live <see cref="ILinkManager" /> of nearest <see cref="IRunControlManager" />.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData result;
            // The container's link manager is returned as instance data, converted after the
            // status check.
            Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
            resultStatus.ThrowIfError();
            // Exposed as the ILinkManager interface produced by GetObject.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(result);
        }

        /// <summary>Checks the run conditions belonging to <see cref="Tool" />.</summary>
        public override void CheckRunConditionsSelf() {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Returns nothing. A failed run condition can only be observed as the exception thrown
            // by ThrowIfError.
            InteropSupport.MivaNix_Geometry_DistancePointPointTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Determine whether <see cref="Tool" /> should delegate check run conditions to the parent';
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner() {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            bool result;
            // The bool answer is read as one byte, matching the I1 marshalling on the import.
            Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
            resultStatus.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Resumes changed event for this instance and if call count is zero, immediately raises
        /// the <see cref="Tool.Changed" /> event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Pairs with SuspendChangedEvent. Each suspend call should be matched by one resume so
            // that ChangedEventSuspended returns to zero, as described in the summary.
            InteropSupport.MivaNix_Geometry_DistancePointPointTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Suspends the raising of the Changed event for this instance. Call this method before making
        /// many changes, and then restore the event by calling <see cref="Tool.ResumeAndRaiseChangedEvent" />
        /// , which will post a single Changed event.
        /// </summary>
        public override void SuspendChangedEvent() {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Increases the suspension nesting read by ChangedEventSuspended. Changes made
            // afterwards are meant to be reported by the single event posted on resume.
            InteropSupport.MivaNix_Geometry_DistancePointPointTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>Gets an object to interface with type metadata.</summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            Cognex.Rbbt.Interop.InstanceData result;
            // The type metadata object is returned as instance data, then checked and converted.
            Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
            resultStatus.ThrowIfError();
            // Converted to the managed TypeMeta type.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(result);
        }

        /// <summary>Converts this object to a human-readable string.</summary>
        public override string ToString() {
            // Unlike the default object.ToString, this throws ObjectDisposedException when the
            // handle is null.
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            System.IntPtr result;
            // The text is produced by native code and returned as a string pointer.
            Cognex.Rbbt.Interop.InstanceData resultStatus = InteropSupport.MivaNix_Geometry_DistancePointPointTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out result);
            resultStatus.ThrowIfError();
            // Converted with GetString after the status check, the same as Name and ID.
            return Cognex.Rbbt.Interop.Conversion.GetString(result);
        }

        /// <summary>
        /// Gets a hash code integer to represent this object. If <see cref="System.Object.Equals" />
        /// (object) returns true for two instances of this type, both instances must have the same hash code.
        /// </summary>
        public override int GetHashCode() {
            // The guard keeps hashing consistent with Equals, which also throws when a handle is
            // null.
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Hashes the native address, so two wrappers around the same native instance get the
            // same hash code, as Equals requires.
            return Handle.Address.GetHashCode();
        }

        /// <summary>Determines whether two object handles are equal.</summary>
        public override bool Equals(object obj) {
            // Two wrappers are equal when their handles hold the same native address. Two managed
            // objects around the same native instance therefore compare equal, while an object
            // of another type is never equal.
            if (obj == null) { return false; }
            // The as cast yields null for objects of any other type, which the next line turns
            // into false.
            DistancePointPointTool other = obj as DistancePointPointTool;
            // Casting to object compares by reference and bypasses the overloaded == below, which
            // itself calls Equals.
            if ((object)other == null) { return false; }
            // Either tool throws ObjectDisposedException if its handle is null.
            if (other.Handle == null || Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            // Compares native addresses, not wrapper references; two distinct wrapper objects
            // around one native instance return true.
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary>Determines if two object handles are equal.</summary>
        public static bool operator ==(DistancePointPointTool a, DistancePointPointTool b) {
            // Handles a null left side without calling Equals. Both null gives true, and a null
            // left with a non-null right gives false. A non-null left goes to Equals, which
            // returns false for a null right.
            if ((object)a == null) { return (object)b == null; }
            // This may throw ObjectDisposedException, because Equals throws when either non-null
            // operand has a null handle.
            return a.Equals(b);
        }

        /// <summary>Determines if two object handles are not equal.</summary>
        public static bool operator !=(DistancePointPointTool a, DistancePointPointTool b) { return !(a == b); }
        #endregion Methods

        // Interop Support
        private class InteropSupport {
            #region Constructor
            /// <summary>
            /// Every import names its exported symbol through EntryPoint, so the C# method can be
            /// renamed only if EntryPoint keeps the exact native name. Each import returns a status
            /// value that callers pass to ThrowIfError.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            #endregion Constructor

            #region Properties

            /// <summary>
            /// Getter imports take the instance pointer produced by Conversion.ToHandle and write
            /// the value into an out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_Angle")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_Angle(System.IntPtr instance, out double _OutResult_);

            /// <summary>
            /// The enum is written directly through the out parameter, so its size must match what
            /// the native side writes.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_CurrentRecordEnable(System.IntPtr instance, out MivaNix.Geometry.DistancePointPointCurrentRecordConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_Distance")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_Distance(System.IntPtr instance, out double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_EndX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_EndX(System.IntPtr instance, out double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_EndY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_EndY(System.IntPtr instance, out double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out MivaNix.Geometry.DistancePointPointLastRunRecordDiagConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_LastRunRecordEnable(System.IntPtr instance, out MivaNix.Geometry.DistancePointPointLastRunRecordConstants _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_StartX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_StartX(System.IntPtr instance, out double _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_StartY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_StartY(System.IntPtr instance, out double _OutResult_);

            /// <summary>
            /// Object-valued getters return InstanceData, not a pointer, so the caller must convert
            /// it with GetObject.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_InputImage(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// I1 marshals the bool as a single byte, instead of the default four-byte Win32 BOOL
            /// used for bool in platform invoke.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_Inputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Strings come back as a raw IntPtr, and the caller converts them with
            /// Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_Outputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_RunStatus(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The bool is marshalled as a single byte, as for FailOnInvalidDataBinding.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_ID(System.IntPtr instance, out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_Parent(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The suspension count is marshalled as a 32-bit int.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);


            /// <summary>
            /// Setter imports take the new value by value after the instance pointer and return
            /// only a status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.Geometry.DistancePointPointCurrentRecordConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_EndX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_EndX(System.IntPtr instance, double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_EndY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_EndY(System.IntPtr instance, double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.Geometry.DistancePointPointLastRunRecordDiagConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.Geometry.DistancePointPointLastRunRecordConstants newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_StartX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_StartX(System.IntPtr instance, double newVal);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_StartY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_StartY(System.IntPtr instance, double newVal);

            /// <summary>
            /// The image crosses the boundary as a plain IntPtr produced by ToHandle in the
            /// property setter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal);

            /// <summary>
            /// One-byte bool marshalling, matching the getter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            /// <summary>
            /// The parent, like the image, crosses the boundary as a native pointer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Set_Parent(System.IntPtr instance, System.IntPtr value);
            #endregion Properties

            #region Methods

            /// <summary>
            /// Method imports follow the same convention: the instance pointer first, an optional
            /// out result last, and a status as the return value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_CreateCurrentRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_CreateLastRunRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Takes only the instance pointer, because Run produces no out value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Run_(System.IntPtr instance);

            /// <summary>
            /// The exported name includes the parameter type and a const suffix, so it must be
            /// copied exactly; the copy mode enum is passed by value.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Returns only a status, so run-condition failures are reported through it.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_CheckRunConditionsSelf_const_(System.IntPtr instance);

            /// <summary>
            /// Its out bool is marshalled as one byte.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_SuspendChangedEvent_(System.IntPtr instance);

            /// <summary>
            /// The metadata is written as InstanceData for GetObject conversion.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The string is returned as a pointer, as with Get_Name and Get_ID.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
            #endregion Methods

            #region Constants

            /// <summary>
            /// Constant getters take no instance pointer, so the value they report belongs to the
            /// type, not to an object. Each writes a long into its out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfStartX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfStartX(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfStartY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfStartY(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfEndX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfEndX(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfEndY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfEndY(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfDistance")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfDistance(out long _OutResult_);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_Member_Get_SfAngle")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_Member_Get_SfAngle(out long _OutResult_);
            #endregion Constants

            #region Events

            /// <summary>
            /// Subscribe imports receive the event source, a 64-bit subscriber id, the managed
            /// callback delegate marshalled as a function pointer, and a pointer passed through
            /// from the event handler base as releaseGCHandle.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, DistancePointPointToolChangedEventCallback callback, System.IntPtr releaseGCHandle);

            /// <summary>
            /// Unsubscribe needs only the source and the subscriber id, so the id alone identifies
            /// which callback to detach.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            /// <summary>
            /// Same shape as the Changed import, with the Ran callback type.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_RanEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, DistancePointPointToolRanEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_RanEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_RunningEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, DistancePointPointToolRunningEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_RunningEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            /// <summary>
            /// Same shape, with the NameChanging callback type, which carries an argument object.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_NameChangingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, DistancePointPointToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistancePointPointTool_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistancePointPointTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

            // Entry Point callback methods
            public delegate void DistancePointPointToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// The Ran callback carries only the sender, which is why RanEvent raises with
            /// EventArgs.Empty.
            /// </summary>
            public delegate void DistancePointPointToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// The Running callback also carries only the sender.
            /// </summary>
            public delegate void DistancePointPointToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Like the Changed callback, this carries the sender and an argument marked Out,
            /// converted into the managed event args on each call.
            /// </summary>
            public delegate void DistancePointPointToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            // Wrapper class for Changed event
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
                /// <summary>
                /// Holding the delegate in a field keeps it referenced while this wrapper is
                /// referenced. A delegate handed to native code and then collected would leave the
                /// native side calling a dangling function pointer.
                /// </summary>
                private DistancePointPointToolChangedEventCallback callback;
                /// <summary>
                /// The callback is created once per wrapper, so every Subscribe call on this
                /// wrapper passes the same delegate.
                /// </summary>
                public ChangedEvent() {
                    // Converts both native values to managed objects before raising, so handlers
                    // see a sender object and a ChangedEventArgs, not raw instance data.
                    this.callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) {
                        // Raise belongs to the InteropEventHandler base and delivers the converted
                        // values to the subscribed handlers.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Called through the base class with the source pointer, subscriber id and release
                /// pointer; only the stored callback is added here.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
                    // A failed native subscription throws, so the event add accessor fails instead
                    // of silently dropping the handler.
                    MivaNix_Geometry_DistancePointPointTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Detaches by subscriber id only, matching the native unsubscribe signature.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
                    // A failed status throws here as well.
                    MivaNix_Geometry_DistancePointPointTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            // Wrapper class for Ran event
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
                /// <summary>
                /// Kept as a field for the same reason as in ChangedEvent: the native side holds a
                /// pointer to this delegate.
                /// </summary>
                private DistancePointPointToolRanEventCallback callback;
                public RanEvent() {
                    // The native Ran callback has no argument data, so only the sender is
                    // converted.
                    this.callback = delegate (Cognex.Rbbt.Interop.InstanceData sender) {
                        // EventArgs.Empty is a shared instance, so no argument object is allocated
                        // per run.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
                    // Passes the stored Ran callback and the release pointer through to native
                    // code, then checks the status.
                    MivaNix_Geometry_DistancePointPointTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
                    // Detaches by id; a failure throws.
                    MivaNix_Geometry_DistancePointPointTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            // Wrapper class for Running event
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
                /// <summary>
                /// The field keeps the Running delegate referenced while the wrapper lives.
                /// </summary>
                private DistancePointPointToolRunningEventCallback callback;
                public RunningEvent() {
                    this.callback = delegate (Cognex.Rbbt.Interop.InstanceData sender) {
                        // Like Ran, this converts only the sender and raises with EventArgs.Empty.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
                    // Subscribes the stored Running callback, with the status checked immediately.
                    MivaNix_Geometry_DistancePointPointTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
                    // Detaches by id, with the status checked.
                    MivaNix_Geometry_DistancePointPointTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            // Wrapper class for NameChanging event
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs> {
                /// <summary>
                /// The field keeps the NameChanging delegate referenced for as long as the wrapper
                /// is.
                /// </summary>
                private DistancePointPointToolNameChangingEventCallback callback;
                public NameChangingEvent() {
                    this.callback = delegate (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) {
                        // The argument data is converted to CancelChangingStringEventArgs on every
                        // callback, so handlers get the managed args type named by the event.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP) {
                    // Subscribes the stored callback; a native failure throws.
                    MivaNix_Geometry_DistancePointPointTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId) {
                    // Detaches by id; a native failure throws.
                    MivaNix_Geometry_DistancePointPointTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            #endregion Events

        }
    }
}
