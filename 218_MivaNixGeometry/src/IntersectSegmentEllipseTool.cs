using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix;
using MivaNix.Geometry.Implementation;

namespace MivaNix.Geometry {
    using EventArgs = System.EventArgs;
  /// <summary>
  ///
  ///   The Intersect Segment Ellipse Tool providess the intersections of a
  ///   segment of a line (a line that is not infinitely long) and an
  ///   ellipse. This is an accurate calculation and does not consider pixel
  ///   locations.
  ///
  /// </summary>
  ///
  /// <remarks>
  ///
  ///<para>
  ///  <h3>Other Sample Uses of the Intersect Segment Ellipse Tool.</h3>
  ///
  ///  <p>
  ///    If you wanted to intersect a line of the maximum length
  ///    of an image, you would use a Segment Tool to create
  ///    a segment extended from the top of an image to the bottom.
  ///  </p>
  ///
  ///  <p>
  ///    If you wanted to intersect an ellipse representing
  ///    the outside diameter of a flexible oval belt roller
  ///    with the inside diameter of the belt, which roller
  ///    is currently not round since the belt is pulling the
  ///    side of the oval down, then you could use one Fit
  ///    Ellipse Tool to find the first ellipse,
  ///    one Intersect Line Ellipse Tool
  ///    to identify the X,Y locations of intersection with
  ///    the roller,
  ///    followed by a Fit Segment Tool to identify the new
  ///    segment, followed by another Fit Ellipse Tool to
  ///    find the correct new diameter for the roller with its
  ///    compressed shape.
  ///  </p>
  ///
  ///  <p>
  ///    If you wanted to know if a test tube is correctly filled
  ///    to a certain level, you could use an Intersect
  ///    Segment Ellipse Tool for the top lip of the test
  ///    tube and a Segment Tool for the top level of the
  ///    contained fluid.
  ///  </p>
  ///
  ///  <p>
  ///    If you wanted to narrow down the
  ///    search area for a vernier scale by intersecting the
  ///    properties of the device with the input
  ///    image, then you could use an Intersect
  ///    Segment Ellipse Tool from the main baseline of
  ///    the scale to the marks for the values on a device.
  ///  </p>
  ///
  ///  <p>
  ///    If you wanted to know if a robot arm successfully completed
  ///    a circular motion, then you could use an Intersect
  ///    Segment Ellipse Tool on the motions of the arm for the
  ///    circular motion programmed. If the arm successfully completed
  ///    the motion, then the intersected segment can fit the
  ///    ellipse within some limited distance.
  ///  </p>
  ///</para>
  /// </remarks>

  public sealed class IntersectSegmentEllipseTool : GeometryToolBase, Cognex.Rbbt.IObject {

    /// <summary>
    /// This is the only state kept on the managed side. Every property and method reads and writes
    /// through the native instance it refers to.
    /// </summary>
    private InteropHandle _interopHandle;
    /// <summary>
    ///
    /// The Id of the Last Run Record Enable property that has changed.
    ///
    /// </summary>
    public const long SfLastRunRecordEnable = 256L;

    /// <summary>
    ///
    /// The Id of the Last Run Record Diag Enable property that has changed.
    ///
    /// </summary>
    public const long SfLastRunRecordDiagEnable = 512L;

    /// <summary>
    ///
    /// The Id of the Current Record Enable property that has changed.
    ///
    /// </summary>
    public const long SfCurrentRecordEnable = 1024L;

    /// <summary>
    ///
    /// The Id of the Segment property that has changed.
    ///
    /// </summary>
    public const long SfSegment = 2048L;

    /// <summary>
    ///
    /// The Id of the Ellipse property that has changed.
    ///
    /// </summary>
    public const long SfEllipse = 4096L;

    /// <summary>
    ///
    /// The Id of the Num Points property that has changed.
    ///
    /// </summary>
    public const long SfNumPoints = 8192L;

    /// <summary>
    ///
    /// The Id of the X 0 property that has changed.
    ///
    /// </summary>
    public const long SfX0 = 16384L;

    /// <summary>
    ///
    /// The Id of the Y 0 property that has changed.
    ///
    /// </summary>
    public const long SfY0 = 32768L;

    /// <summary>
    ///
    /// The Id of the X 1 property that has changed.
    ///
    /// </summary>
    public const long SfX1 = 65536L;

    /// <summary>
    ///
    /// The Id of the Y 1 property that has changed.
    ///
    /// </summary>
    public const long SfY1 = 131072L;

    /// <summary>
    ///
    /// The Id of the Intersects property that has changed.
    ///
    /// </summary>
    public const long SfIntersects = 262144L;

    /// <summary>
    ///
    /// Constructor
    ///
    /// </summary>
    public IntersectSegmentEllipseTool() {
      // The native constructor reports failure through the returned status. The handle is wrapped
      // only after ThrowIfError passes, so a failed construction leaves no wrapper holding an
      // invalid instance.
      InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Construct_(out InstanceData _OutResult);
      _Result.ThrowIfError();
      // From here on every member depends on this field being non-null. It is assigned only here
      // and in the internal constructor.
      _interopHandle = new InteropHandle(_OutResult);
    }

    /// <summary>
    ///
    /// Underlying Instance pointer.
    ///
    /// </summary>
    public override IInteropHandle Handle {
      get {
        // This returns the same object as _interopHandle. Event subscription and GetHashCode reach
        // the native instance through it.
        return _interopHandle;
      }
    }

    /// <summary>
    ///
    /// Event raised whenever the Changed property changes.
    ///
    /// </summary>
    public override event System.EventHandler<ChangedEventArgs> Changed {
      add {
        // Every member checks the handle first, so no native call is ever made with a null
        // instance. The exception names Handle rather than the member that was called.
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The number passed here is this event's slot on the handle: 0 is Changed, 1 is Ran, 2 is
        // Running and 3 is NameChanging. The matching remove accessor must pass the same number,
        // or unsubscribing targets a different event.
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>
            (Handle, 0, value);
      }
      remove {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The slot number 0 must match the one used in add.
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
      }
    }

    /// <summary>
    ///
    /// Event raised whenever the Ran event changes.
    ///
    /// </summary>
    public override event System.EventHandler<System.EventArgs> Ran {
      add {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // Slot 1 is shared with the remove accessor below. The second type argument selects the
        // RanEvent bridge that turns native callbacks into this event.
        EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>
            (Handle, 1, value);
      }
      remove {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The slot number 1 must match the one used in add.
        EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
      }
    }

    /// <summary>
    ///
    /// Event raised when the Running event changes.
    ///
    /// </summary>
    public override event System.EventHandler<System.EventArgs> Running {
      add {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // Slot 2 is shared with the remove accessor below, and the second type argument selects
        // the RunningEvent bridge.
        EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>
            (Handle, 2, value);
      }
      remove {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The slot number 2 must match the one used in add.
        EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
      }
    }

    /// <summary>
    ///
    /// Event raised when the Name event is changing.
    ///
    /// </summary>
    public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging {
      add {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // Slot 3 is shared with the remove accessor below, and the second type argument selects
        // the NameChangingEvent bridge.
        EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>
            (Handle, 3, value);
      }
      remove {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The slot number 3 must match the one used in add.
        EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
      }
    }

    /// <summary>
    ///
    /// Which record will be logged in the record database to contain the Current
    /// state when this tool is run.  (Current means this tool's output record
    /// for the current run, and this tool's input record for the current run.)
    ///
    /// </summary>
    public IntersectSegmentEllipseCurrentRecordConstants CurrentRecordEnable {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The out value is read only after ThrowIfError, because on a failed call the status
        // carries the error and the out value has no defined content.
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out IntersectSegmentEllipseCurrentRecordConstants _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The enum value crosses the boundary as its underlying integer, so the native side must
        // use the same numbering.
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// The user created segment as a LineSegment.
    ///
    /// </summary>
    public LineSegment Segment {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Segment(Conversion.ToHandle(this), out InstanceData _OutResult);
        _Result.ThrowIfError();
        // The native result is turned into a managed LineSegment by Conversion.GetObject. What
        // this property returns is whatever the native tool currently holds.
        return Conversion.GetObject<LineSegment>(_OutResult);
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // Only the native pointer of value is passed, through Conversion.ToHandle. The tool
        // receives the segment object itself, not its fields.
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Segment(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// The user created ellipse that is the other half of the intersection.
    /// This property is a Ellipse.
    ///
    /// </summary>
    public Ellipse Ellipse {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Ellipse(Conversion.ToHandle(this), out InstanceData _OutResult);
        _Result.ThrowIfError();
        return Conversion.GetObject<Ellipse>(_OutResult);
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // As with Segment, only the ellipse's native pointer is passed through
        // Conversion.ToHandle.
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Ellipse(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// Set to true when the intersect line ellipse tool runs if the segment
    /// actually intersects the ellipse otherwise it is false.
    ///
    /// </summary>
    public bool Intersects {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // This is read-only and reflects the most recent Run.
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Intersects(Conversion.ToHandle(this), out bool _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
    }

    /// <summary>
    ///
    /// Whether to write information within the Diagnostic fields of the
    /// output record, or not, when this tool is run.
    ///
    /// </summary>
    public IntersectSegmentEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out IntersectSegmentEllipseLastRunRecordDiagConstants _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// Which record will be logged in the record database to contain the output
    /// state when this tool is run.
    ///
    /// </summary>
    public IntersectSegmentEllipseLastRunRecordConstants LastRunRecordEnable {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out IntersectSegmentEllipseLastRunRecordConstants _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// If the segments lies on the ellipse, this is how many points can
    /// intersect. I.E.  1 for seg end on the edge, 2 for seg through the
    /// middle of the ellipse, possibly 3 or more, or zero.
    ///
    /// </summary>
    public int NumPoints {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // This is the count of valid intersection points. For example, if NumPoints is 1, X0 and
        // Y0 hold the point, and X1 and Y1 are beyond it.
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_NumPoints(Conversion.ToHandle(this), out int _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
    }

    /// <summary>
    ///
    /// X value of 1st (of possibly 2) point of Intersection. Check the
    /// NumPoints before getting these values. Out of bounds access throws an
    /// exception error.
    ///
    /// </summary>
    public double X0 {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // By the documented contract, asking for a point beyond NumPoints makes the native call
        // report an error, which ThrowIfError raises here.
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_X0(Conversion.ToHandle(this), out double _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
    }

    /// <summary>
    ///
    /// X value of 2nd (of possibly 2) point of Intersection. Check the
    /// NumPoints before getting these values. Out of bounds access throws an
    /// exception error.
    ///
    /// </summary>
    public double X1 {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // This is valid only when NumPoints is at least 2, otherwise the status check throws.
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_X1(Conversion.ToHandle(this), out double _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
    }

    /// <summary>
    ///
    /// Y value of 1st (of possibly 2) point of Intersection. Check the
    /// NumPoints before getting these values. Out of bounds access throws an
    /// exception error.
    ///
    /// </summary>
    public double Y0 {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // This pairs with X0 and has the same condition on NumPoints.
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Y0(Conversion.ToHandle(this), out double _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
    }

    /// <summary>
    ///
    /// Y value of 2nd (of possibly 2) point of Intersection. Check the
    /// NumPoints before getting these values. Out of bounds access throws an
    /// exception error.
    ///
    /// </summary>
    public double Y1 {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // This pairs with X1 and needs NumPoints of at least 2.
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Y1(Conversion.ToHandle(this), out double _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
    }

    /// <summary>
    ///
    /// The input image for this image tool. Also see the tool's Links
    /// Collection property, which is the collection of inputs for those
    /// properties.
    ///
    /// </summary>

    public override IImage InputImage {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_InputImage(Conversion.ToHandle(this), out InstanceData _OutResult);
        _Result.ThrowIfError();
        return Conversion.GetObject<IImage>(_OutResult);
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The image is passed by its native pointer through Conversion.ToHandle, the same as the
        // other object inputs.
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// Decides whether or not the tool checks for data-binding when it is run.
    /// Writing into this property is allowed but has no specific effect when
    /// the application is built using the Core framework layer only, on top of
    /// which the MivaNix Library is built. Use the App framework for that
    /// purpose.
    ///
    /// </summary>

    public override bool FailOnInvalidDataBinding {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out bool _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// Enumerate the input properties with links on this tool.
    ///
    /// </summary>

    public override MivaNix.Implementation.ToolPinTrackingCollection Inputs {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Inputs(Conversion.ToHandle(this), out InstanceData _OutResult);
        _Result.ThrowIfError();
        return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult);
      }
    }

    /// <summary>
    ///
    /// This tool's user assigned name. Not required to be unique and used by the
    /// UI for clarity. (Not to be confused with the tool's Id, which is
    /// auto-assigned and unique.)
    ///
    /// </summary>

    public override string Name {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Name(Conversion.ToHandle(this), out IntPtr _OutResult);
        _Result.ThrowIfError();
        // Conversion.GetString reads the pointer returned above.
        return Conversion.GetString(_OutResult);
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The name is sent as UTF-8, as declared at Set_Name. Subscribers to NameChanging receive
        // the proposed name before it takes effect.
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// Enumerate the output properties with links on this tool.
    ///
    /// </summary>

    public override MivaNix.Implementation.ToolPinTrackingCollection Outputs {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Outputs(Conversion.ToHandle(this), out InstanceData _OutResult);
        _Result.ThrowIfError();
        return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult);
      }
    }

    /// <summary>
    ///
    /// For results from the latest run.
    ///
    /// </summary>

    public override IRunStatus RunStatus {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_RunStatus(Conversion.ToHandle(this), out InstanceData _OutResult);
        _Result.ThrowIfError();
        return Conversion.GetObject<IRunStatus>(_OutResult);
      }
    }

    /// <summary>
    ///
    /// If this tool is to be run or skipped.
    ///
    /// </summary>

    public override bool Enabled {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Enabled(Conversion.ToHandle(this), out bool _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
      }
    }

    /// <summary>
    ///
    /// Identifier guaranteed unique to this tool and can be used to retrieve
    /// this tool by searching each of this tool's parent collections from the
    /// application level down to this tool's parent.
    ///
    /// </summary>

    public override string ID {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_ID(Conversion.ToHandle(this), out IntPtr _OutResult);
        _Result.ThrowIfError();
        return Conversion.GetString(_OutResult);
      }
    }

    /// <summary>
    ///
    /// The application or job object containing this tool.
    ///
    /// </summary>

    public override Cognex.Rbbt.IObject Parent {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Parent(Conversion.ToHandle(this), out InstanceData _OutResult);
        _Result.ThrowIfError();
        return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult);
      }
      set {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // The parent is passed by its native pointer, the same as the other object-valued setters.
        InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
      }
    }


    /// <summary>
    ///
    /// The changed event suspend (or resume) nesting state for this tool's
    /// Changed event. Any code that directly changes a tool's properties must
    /// suspend the tool's Changed event before doing so and the resume
    /// the Changed event after the changes are complete.
    ///
    /// </summary>

    public override int ChangedEventSuspended {
      get {
        if (ReferenceEquals(_interopHandle, null)) {
          throw new System.ObjectDisposedException("Handle");
        }
        // This is the nesting depth of suspension. For example, two SuspendChangedEvent calls give
        // 2, and Changed is raised again only once each suspension has been resumed.
        InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _OutResult);
        _Result.ThrowIfError();
        return _OutResult;
      }
    }


    /// <summary>
    ///
    /// Create a new current record containing the inputs of this tool.
    ///
    /// </summary>

    public override Record CreateCurrentRecord() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_CreateCurrentRecord_(Conversion.ToHandle(this), out InstanceData _OutResult);
      _Result.ThrowIfError();
      return Conversion.GetObject<Record>(_OutResult);
    }

    /// <summary>
    ///
    /// Create a new last run record containing the last run Inputs and Results
    /// of this tool.
    ///
    /// </summary>

    public override Record CreateLastRunRecord() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_CreateLastRunRecord_(Conversion.ToHandle(this), out InstanceData _OutResult);
      _Result.ThrowIfError();
      return Conversion.GetObject<Record>(_OutResult);
    }

    /// <summary>
    ///
    /// Runs the object with the given inputs.
    ///
    /// </summary>

    public override void Run() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      // Run returns nothing but the status. Results are read afterwards through Intersects,
      // NumPoints, the coordinates and RunStatus.
      InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    ///
    /// Internal use. Creates a copy of the user-settable properties and links of
    /// this tool. Returns Nothing for the expander VisionTools. Use the version
    /// with the copymode if their are links to inside the application that
    /// should be copied also.
    ///
    /// </summary>

    public override ITool CopyBase(ToolCopyModeConstants copyMode) {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      // The copy mode is passed as the enum's integer value. The copy comes back as an ITool, so
      // callers cast it to this type if they need to.
      InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out InstanceData _OutResult);
      _Result.ThrowIfError();
      return Conversion.GetObject<ITool>(_OutResult);
    }

    /// <summary>
    ///
    /// Returns the containing toolblock as a ILinkManager Interface, needed to resolve
    /// tool inputs of type ToolParameterLinks.
    ///
    /// </summary>

    public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out InstanceData _OutResult);
      _Result.ThrowIfError();
      return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult);
    }

    /// <summary>
    ///
    /// With an override tool's implementation of this method, a tool gets a
    /// TopLevelBlock. It checks that all needed inputs to run are present and
    /// valid.  With defined implementations of this method for simple tool types,
    /// UI can give graphical indicators on which tool to edit next. The
    /// application will check framework inputs, so the override can assume these
    /// are valid. Overrides may add errors if the framework inputs are used. The
    /// call can ask for a single tool check instead of all the toolblock tree.
    ///
    /// </summary>

    public override void CheckRunConditionsSelf() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      // Invalid run conditions are reported only as an exception from ThrowIfError; there is no
      // return value.
      InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    ///
    /// Result of split of CheckRunconditions in VisionTool.
    ///
    /// </summary>

    public override bool IsCheckRunConditionsDelegateToOwner() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out bool _OutResult);
      _Result.ThrowIfError();
      return _OutResult;
    }

    /// <summary>
    ///
    /// The only way to resume the changed event. The throws ignore parameter is
    /// obsolete and ignored.  Hides a result of change flag not needed in .NET.
    ///
    /// </summary>

    public override void ResumeAndRaiseChangedEvent() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      // This must be paired with an earlier SuspendChangedEvent, one call per suspension, so that
      // the nesting count returns to its starting level.
      InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    ///
    /// Nestable call to supress the changed event during a set of changes to
    /// properties of this tool. You must call the resume after suspending.
    ///
    /// </summary>

    public override void SuspendChangedEvent() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      // Each call increases the nesting count that ChangedEventSuspended reports, and needs one
      // matching ResumeAndRaiseChangedEvent.
      InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
    }

    /// <summary>
    ///
    /// Gets the metadata for this instance's type.
    ///
    /// </summary>

    public override MivaNix.Meta.TypeMeta GetTypeMeta() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult);
      _Result.ThrowIfError();
      return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult);
    }

    /// <summary>
    ///
    /// Overridden method of .NET Object class: Return the name of the object.
    ///
    /// </summary>

    public override string ToString() {
      if (ReferenceEquals(_interopHandle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      InstanceData _Result = InteropSupport.MivaNix_Geometry_IntersectSegmentEllipseTool_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult);
      _Result.ThrowIfError();
      // The string comes back from the native side, so it reflects native state rather than the
      // managed type name.
      return Conversion.GetString(_OutResult);
    }

    /// <summary>
    ///
    /// Overridden method of .NET Object class: Return a unique hashcode.
    ///
    /// </summary>

    public override int GetHashCode() {
      // This check reads the Handle property, which returns _interopHandle, so it is the same test
      // as in the other members.
      if (ReferenceEquals(Handle, null)) {
        throw new System.ObjectDisposedException("Handle");
      }
      // The hash comes from the native address, not from the managed object. It stays the same for
      // as long as the wrapper points at the same native instance.
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    ///
    /// Overridden method of .NET Object class: Determines equality.
    ///
    /// </summary>

    public override bool Equals(object obj) {
      // A null argument returns false before anything is called on it, so Equals(null) never
      // throws, even for a wrapper whose handle is null.
      if (obj==null) {
        return false;
      }
      // Equality rests on the native handle address. Two separate wrappers built around the same
      // native object therefore compare equal. Only another tool of this type can be equal.
      IntersectSegmentEllipseTool other = obj as IntersectSegmentEllipseTool;
      if (ReferenceEquals(other, null)) {
        return false;
      }
      return other.GetHashCode() == GetHashCode() && object.Equals(other.Handle.Address, Handle.Address);
    }

    /// <summary>
    ///
    /// Comparison operator - compares the underlying object pointer.
    ///
    /// </summary>

    public static bool operator == (IntersectSegmentEllipseTool a, IntersectSegmentEllipseTool b) {
      // Casting to object makes this a reference check, so it does not call this operator again
      // and recurse. Two nulls are equal, and null is never equal to a live tool.
      if (((object)a)==null) {
        return ((object)b)==null;
      }
      // This is reached only when a is not null. b may still be null, which Equals answers with
      // false.
      return a.Equals(b);
    }

    /// <summary>
    ///
    /// Comparison operator - compares the underlying object pointer.
    ///
    /// </summary>

    public static bool operator != (IntersectSegmentEllipseTool a, IntersectSegmentEllipseTool b) {
      // The negation is defined through ==, so the null handling and the address comparison exist
      // in one place only.
      return !(a==b);
    }

    /// <summary>
    ///
    /// For internal use only.
    /// Construct an instance of the IntersectSegmentEllipseTool class around a
    /// handle instance.
    ///
    /// </summary>
    internal IntersectSegmentEllipseTool (InteropHandle handle)
    {
      // This wraps an instance that already exists natively and does not call Construct. The given
      // handle is stored as is, and a null handle makes every member throw
      // ObjectDisposedException.
      _interopHandle = handle;
    }

    /// <summary>
    /// These are the raw native entry points and event bridges. Each one returns an InstanceData
    /// status that callers must check with ThrowIfError before trusting any out value.
    /// </summary>
    private class InteropSupport
    {
      #region Interop member declarations

      /// <summary>
      /// Every entry point in this class binds to the same native library. With P/Invoke the
      /// library is loaded on the first call, so a missing library surfaces as an exception from
      /// the first member used, not at load time of this class.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Construct_(out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_CurrentRecordEnable(IntPtr instance, out IntersectSegmentEllipseCurrentRecordConstants _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Segment(IntPtr instance, out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Ellipse(IntPtr instance, out InstanceData _OutResult_);

      /// <summary>
      /// The native bool is one byte, and MarshalAs I1 matches that size. The default bool
      /// marshalling is the four-byte Win32 BOOL, which would read the wrong width.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Intersects(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_LastRunRecordDiagEnable(IntPtr instance, out IntersectSegmentEllipseLastRunRecordDiagConstants _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_LastRunRecordEnable(IntPtr instance, out IntersectSegmentEllipseLastRunRecordConstants _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_NumPoints(IntPtr instance, out int _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_X0(IntPtr instance, out double _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_X1(IntPtr instance, out double _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Y0(IntPtr instance, out double _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Y1(IntPtr instance, out double _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);

      /// <summary>
      /// This is a one-byte bool, the same as Get_Intersects.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);

      /// <summary>
      /// The name comes back as a raw pointer, not a marshalled string. Conversion.GetString turns
      /// it into a managed string in the getter.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      /// <summary>
      /// The ID is returned as a raw pointer and converted by Conversion.GetString, the same as
      /// Name.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_CurrentRecordEnable(IntPtr instance, IntersectSegmentEllipseCurrentRecordConstants newVal);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Segment(IntPtr instance, IntPtr newVal);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Ellipse(IntPtr instance, IntPtr newVal);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_LastRunRecordDiagEnable(IntPtr instance, IntersectSegmentEllipseLastRunRecordDiagConstants newVal);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_LastRunRecordEnable(IntPtr instance, IntersectSegmentEllipseLastRunRecordConstants newVal);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_InputImage(IntPtr instance, IntPtr newVal);

      /// <summary>
      /// A one-byte bool is sent here, matching the getter's I1 marshalling.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

      /// <summary>
      /// The name is sent as a UTF-8 string pointer, so characters outside ASCII reach the native
      /// side as multibyte sequences. A null string is sent as a null pointer.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

      /// <summary>
      /// A one-byte bool is sent here, matching the Get_Enabled marshalling.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Set_Parent(IntPtr instance, IntPtr value);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Run_(IntPtr instance);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_CheckRunConditionsSelf_const_(IntPtr instance);

      /// <summary>
      /// This is a one-byte bool out-parameter, the same as the other bool getters.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_SuspendChangedEvent_(IntPtr instance);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

      /// <summary>
      /// The text is returned as a raw pointer and converted by Conversion.GetString, the same as
      /// Name.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfSegment(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfEllipse(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfNumPoints(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfX0(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfY0(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfX1(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfY1(out long _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_Member_Get_SfIntersects(out long _OutResult_);

      /// <summary>
      /// The callback delegate is marshalled to a function pointer that the native side calls. The
      /// last argument is the release pointer forwarded by the bridge.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentEllipseToolChangedEventCallback callback, IntPtr releaseGCHandle);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentEllipseToolRanEventCallback callback, IntPtr releaseGCHandle);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentEllipseToolRunningEventCallback callback, IntPtr releaseGCHandle);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentEllipseToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public static extern InstanceData MivaNix_Geometry_IntersectSegmentEllipseTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

      #endregion

      /// <summary>
      /// This bridges one native Changed source to the managed event. It is created through the
      /// EventManager type argument in the Changed accessor.
      /// </summary>
      public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
      {
        private IntersectSegmentEllipseToolChangedEventCallback callback;

        public ChangedEvent()
        {
          // The delegate is kept in a field of this handler because the native side keeps only a
          // raw function pointer to it. The runtime does not keep a marshalled delegate reachable
          // on behalf of native code, so without this field the delegate could be collected while
          // the native library still calls it. The handler object must therefore live at least as
          // long as the native subscription does.
          this.callback = new IntersectSegmentEllipseToolChangedEventCallback((InstanceData sender, InstanceData arg0) => Raise(
            Conversion.GetObject<object>(sender), 
            Conversion.GetObject<ChangedEventArgs>(arg0)));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          // The stored callback field is passed, not a new delegate, so the pointer held natively
          // stays tied to this handler's lifetime. releaseGCHandleFP is passed through unchanged
          // from the base handler.
          MivaNix_Geometry_IntersectSegmentEllipseTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          // Removal is keyed by subscriberId alone. It must match the id used when subscribing, or
          // the native subscription stays in place.
          MivaNix_Geometry_IntersectSegmentEllipseTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// This bridges the native Ran source, which sends no arguments, to the managed event.
      /// </summary>
      public class RanEvent : InteropEventHandler<EventArgs>
      {
        private IntersectSegmentEllipseToolRanEventCallback callback;

        public RanEvent()
        {
          // Ran carries no payload from the native side, so the callback has only a sender and the
          // managed event always receives EventArgs.Empty.
          this.callback = new IntersectSegmentEllipseToolRanEventCallback((InstanceData sender) => Raise(
            Conversion.GetObject<object>(sender), 
            System.EventArgs.Empty));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          // The stored callback field is passed here for the same lifetime reason as the Changed
          // subscription, and the release pointer is forwarded unchanged.
          MivaNix_Geometry_IntersectSegmentEllipseTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Geometry_IntersectSegmentEllipseTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// This bridges the native Running source, which sends no arguments, to the managed event.
      /// </summary>
      public class RunningEvent : InteropEventHandler<EventArgs>
      {
        private IntersectSegmentEllipseToolRunningEventCallback callback;

        public RunningEvent()
        {
          // Running has the same shape as Ran: a sender only, always raised with EventArgs.Empty.
          this.callback = new IntersectSegmentEllipseToolRunningEventCallback((InstanceData sender) => Raise(
            Conversion.GetObject<object>(sender), 
            System.EventArgs.Empty));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          // The stored callback field is passed here for the same lifetime reason as the Changed
          // subscription, and the release pointer is forwarded unchanged.
          MivaNix_Geometry_IntersectSegmentEllipseTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Geometry_IntersectSegmentEllipseTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// This bridges the native NameChanging source, whose argument becomes a
      /// CancelChangingStringEventArgs.
      /// </summary>
      public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
      {
        private IntersectSegmentEllipseToolNameChangingEventCallback callback;

        public NameChangingEvent()
        {
          // The second argument is turned into a CancelChangingStringEventArgs, which carries the
          // proposed name to subscribers of NameChanging.
          this.callback = new IntersectSegmentEllipseToolNameChangingEventCallback((InstanceData sender, InstanceData arg0) => Raise(
            Conversion.GetObject<object>(sender), 
            Conversion.GetObject<CancelChangingStringEventArgs>(arg0)));
        }

        protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
        {
          // The stored callback field is passed here for the same lifetime reason as the Changed
          // subscription, and the release pointer is forwarded unchanged.
          MivaNix_Geometry_IntersectSegmentEllipseTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }

        protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
        {
          MivaNix_Geometry_IntersectSegmentEllipseTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

      /// <summary>
      /// The second argument is marked Out so marshalling copies the value back from the callee. It
      /// is shaped like the NameChanging callback.
      /// </summary>
      public delegate void IntersectSegmentEllipseToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

      public delegate void IntersectSegmentEllipseToolRanEventCallback(InstanceData sender);

      public delegate void IntersectSegmentEllipseToolRunningEventCallback(InstanceData sender);

      /// <summary>
      /// This matches the Changed callback: a sender plus one Out argument that is converted into
      /// event args.
      /// </summary>
      public delegate void IntersectSegmentEllipseToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
    }
  }
}
