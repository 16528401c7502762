/*
 * Wraps a native line-segment iterator over a general contour and exposes its segment geometry,
 * pens, flags and navigation to managed code. Every member follows the same path: check that the
 * interop handle is present, pass the raw handle from Conversion.ToHandle to a P/Invoke entry
 * point in the nested InteropSupport class, call ThrowIfError on the returned InstanceData, and
 * only then turn any out value into a managed result or wrapper object. The only state this class
 * holds is _interopHandle, set once by one of the two constructors. No value is cached on the
 * managed side, so every getter asks the native object again, and a value read before MoveToNext,
 * MoveToPrevious or MoveToPosition is not refreshed afterwards. Equality and hashing compare
 * native addresses, not segment values.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using MivaNix;
using MivaNix.Meta;
using Cognex.Rbbt.Interop;

namespace MivaNix.Implementation.Internal 
{  /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/GeneralContourLineSegmentIterator/*'/>
  /// <summary>
  /// Sealed managed wrapper whose only field, _interopHandle, is the link to the native iterator
  /// and is also what the Handle override returns. A null value in that field is treated as
  /// disposed: every member that touches the native side first checks it and throws
  /// ObjectDisposedException instead of passing a null handle across the interop boundary.
  /// </summary>
  public sealed class GeneralContourLineSegmentIterator : ShareableBase, IObject 
  {    private InteropHandle _interopHandle;
    /// <include file='Doc/Shared/Core/Net/ShareableBaseHandle.xml' path='//Members/Handle/*'/>
    public override IInteropHandle Handle { get { return _interopHandle; } }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/Construct/*'/>
    public GeneralContourLineSegmentIterator() 
    {
      // The native call returns its status as one InstanceData and the new instance as another, so
      // the constructor keeps the two in separate variables.
      InstanceData __error__, _result_;
      // The native constructor gives its status as the return value and the created instance
      // through the out parameter.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Construct_(out _result_); 
      // Checking the status before wrapping means that if the native construction reports an
      // error, the constructor stops with an exception and no InteropHandle is ever built around
      // an unusable _result_.
      __error__.ThrowIfError();
      // Only after a successful call is the native instance data wrapped, and that wrapper becomes
      // the single handle every later member passes to native code.
      _interopHandle = new InteropHandle(_result_); 
    }
    /// <summary>For internal use.</summary>
    internal GeneralContourLineSegmentIterator(InteropHandle handle) 
    {
      // Adopts the given handle as it is, with no null check and no native call. If null is
      // passed, the instance acts as disposed from the start, and every member below except
      // Equals(null) throws ObjectDisposedException.
      _interopHandle = handle; 
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/Attributes/*'/>
    public GeneralContourSegmentIteratorAttributeConstants Attributes { get { 
      // This guard appears in every member. It turns a missing handle into ObjectDisposedException
      // before Conversion.ToHandle would be asked to convert a wrapper that has no native object.
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      GeneralContourSegmentIteratorAttributeConstants result;
      // The attribute enum is returned directly through the out parameter. No wrapper conversion
      // is needed, unlike the object-valued members that return InstanceData.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_Attributes(Conversion.ToHandle(this), out result); 
      // Must run before the result is returned. If the native call failed, the out value is not a
      // meaningful answer, and skipping this check would pass it on silently.
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/Container/*'/>
    public GeneralContour Container { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__, _result_; 
      // Unlike the value getters, the container comes back as InstanceData and not as a plain
      // value, so it needs the extra conversion below.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_Container(Conversion.ToHandle(this), out _result_); 
      __error__.ThrowIfError();
      // Conversion.GetObject builds the managed GeneralContour from the returned instance data.
      // The contour object is created on this managed side from what native code reports on each
      // read.
      return Conversion.GetObject<GeneralContour>(_result_); }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/CustomPen/*'/>
    public int CustomPen { 
    get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      int result;
      // Reads the pen number the native iterator currently holds for this segment. The int is
      // passed through with no range check in managed code.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_CustomPen(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    set { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      // The setter chains ThrowIfError directly onto the call because there is no out value to
      // keep. Any range or validity rule for the pen number is enforced only on the native side
      // and shows up here as an exception.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_CustomPen(Conversion.ToHandle(this), value).ThrowIfError();
    } }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/EndAdornmentCustomPen/*'/>
    public int EndAdornmentCustomPen { 
    get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      int result;
      // Mirrors CustomPen but for the end adornment. It reads one int through its own entry point
      // and does not share storage with the other pen properties.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndAdornmentCustomPen(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    set { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      // Writes the end adornment pen straight through to native code. A later read of
      // EndAdornmentCustomPen goes back to native code and does not come from this managed call.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_EndAdornmentCustomPen(Conversion.ToHandle(this), value).ThrowIfError();
    } }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/EndAngle/*'/>
    public double EndAngle { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      double result;
      // EndAngle has no Set entry point in InteropSupport, so it is read-only from managed code
      // and always reflects whatever the native object computes or stores.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndAngle(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/EndFlags/*'/>
    public GeneralContourVertexConstants EndFlags { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      GeneralContourVertexConstants result;
      // End vertex flags come back as a GeneralContourVertexConstants value. As with StartFlags,
      // there is no setter declared, so managed code can only observe them.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndFlags(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/EndX/*'/>
    public double EndX { 
    get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      double result;
      // Reads one coordinate per native call. Fetching both endpoints this way takes four calls,
      // while GetStartEnd returns all four in one call.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndX(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    set { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      // Changes only the end X coordinate through its own native call. To move both endpoints
      // together, SetStartEnd does it in one call, without intermediate states where only some
      // coordinates have changed.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_EndX(Conversion.ToHandle(this), value).ThrowIfError();
    } }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/EndY/*'/>
    public double EndY { 
    get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      double result;
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndY(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    set { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      // Same single-coordinate write as EndX. Length, EndAngle and other derived values are not
      // updated here on the managed side; reading them again asks native code.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_EndY(Conversion.ToHandle(this), value).ThrowIfError();
    } }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/IsEnd/*'/>
    public bool IsEnd { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      bool result;
      // The boolean crosses the boundary as a one-byte value because of the I1 marshalling on the
      // matching declaration. The native side reports the end state and the managed side adds no
      // logic of its own.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_IsEnd(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/IsFirst/*'/>
    public bool IsFirst { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      bool result;
      // IsFirst is read fresh from native code on each access, so its value after a MoveToPrevious
      // or MoveToPosition call comes from the native state and not from any managed position
      // tracking.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_IsFirst(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/IsInvalid/*'/>
    public bool IsInvalid { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      bool result;
      // IsInvalid is read from native code on each access. The managed guard only tells whether a
      // handle exists, so this property and the disposed check answer different questions.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_IsInvalid(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/Length/*'/>
    public double Length { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      double result;
      // Length is read-only and comes from native code. No managed arithmetic on StartX, StartY,
      // EndX or EndY is done here.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_Length(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/Position/*'/>
    public int Position { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      int result;
      // Position is the int index of the current segment as native code reports it. It is the same
      // kind of value MoveToPosition takes as its argument.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_Position(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/SegmentType/*'/>
    public GeneralContourSegmentTypeConstants SegmentType { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      GeneralContourSegmentTypeConstants result;
      // Reports the native segment type as a GeneralContourSegmentTypeConstants value. Nothing in
      // this wrapper checks it against the class's line-segment role.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_SegmentType(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/StartAdornmentCustomPen/*'/>
    public int StartAdornmentCustomPen { 
    get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      int result;
      // Start adornment pen, read through its own entry point. It is independent of CustomPen and
      // EndAdornmentCustomPen on the managed side.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartAdornmentCustomPen(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    set { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      // Writes through to native code with the same chained error check as the other pen setters.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_StartAdornmentCustomPen(Conversion.ToHandle(this), value).ThrowIfError();
    } }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/StartAngle/*'/>
    public double StartAngle { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      double result;
      // Like EndAngle, StartAngle has no native setter declared and is exposed only for reading.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartAngle(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/StartFlags/*'/>
    public GeneralContourVertexConstants StartFlags { get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      GeneralContourVertexConstants result;
      // Start vertex flags are read-only here, just as EndFlags are.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartFlags(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    }
    
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/StartX/*'/>
    public double StartX { 
    get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      double result;
      // The start coordinates pair with StartY. Each getter makes its own native call, so reading
      // StartX and StartY one after another is two separate reads.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartX(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    set { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      // Writes only StartX. If the start point must change as a whole, SetStartEnd, or at least
      // both start setters, are needed; otherwise the segment keeps its old StartY.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_StartX(Conversion.ToHandle(this), value).ThrowIfError();
    } }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/StartY/*'/>
    public double StartY { 
    get { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      InstanceData __error__; 
      double result;
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartY(Conversion.ToHandle(this), out result); 
      __error__.ThrowIfError();
      return result; }
    set { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); } 
      // Completes the set of four single-coordinate setters. Each one returns its own status, and
      // each is checked on its own.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_StartY(Conversion.ToHandle(this), value).ThrowIfError();
    } }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/Copy/Methods[@Parameters=";int indexOffset"]/*'/>
    public GeneralContourSegmentIterator Copy(int indexOffset) 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      InstanceData __error__, _result_;
      // indexOffset is passed to native code unchanged, with no managed range check. The result is
      // declared as the general GeneralContourSegmentIterator type, not this line-specific class.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Copy_0_int32_tconst_(Conversion.ToHandle(this), indexOffset, out _result_);
      __error__.ThrowIfError();
      // The copy is a separate managed wrapper built from new instance data. Its equality with
      // this iterator depends on the native addresses compared in Equals.
      return Conversion.GetObject<GeneralContourSegmentIterator>(_result_);
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/CreateLineSegment/Methods[@Parameters=";"]/*'/>
    public LineSegment CreateLineSegment() 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      InstanceData __error__, _result_;
      // Builds a LineSegment from the iterator's current segment. SetFromLineSegment works in the
      // opposite direction, writing a LineSegment's data into the iterator.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_CreateLineSegment_const_(Conversion.ToHandle(this), out _result_);
      __error__.ThrowIfError();
      return Conversion.GetObject<LineSegment>(_result_);
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/GetEllipticalArcSegmentIterator/Methods[@Parameters=";"]/*'/>
    public GeneralContourEllipticalArcSegmentIterator GetEllipticalArcSegmentIterator() 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      InstanceData __error__, _result_;
      // Asks native code for an elliptical-arc view of the iterator. Any failure, for example when
      // that view does not apply, can only come back through the returned error value checked
      // below.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_GetEllipticalArcSegmentIterator_(Conversion.ToHandle(this), out _result_);
      __error__.ThrowIfError();
      // The returned arc iterator is wrapped through Conversion.GetObject like the other object
      // results. It is its own managed object with its own handle.
      return Conversion.GetObject<GeneralContourEllipticalArcSegmentIterator>(_result_);
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/GetLineSegmentIterator/Methods[@Parameters=";"]/*'/>
    public GeneralContourLineSegmentIterator GetLineSegmentIterator() 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      InstanceData __error__, _result_;
      // Returns a line-segment iterator even though this class is already one. The result is a
      // wrapper from Conversion.GetObject, so whether it equals this instance is decided by native
      // address in Equals.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_GetLineSegmentIterator_(Conversion.ToHandle(this), out _result_);
      __error__.ThrowIfError();
      return Conversion.GetObject<GeneralContourLineSegmentIterator>(_result_);
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/GetStartEnd/Methods[@Parameters=";ref double startX;ref double startY;ref double endX;ref double endY"]/*'/>
    public void GetStartEnd(out double startX, out double startY, out double endX, out double endY) 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      // All four coordinates come back through out parameters in a single native call, so the four
      // values come from the same native state. The separate StartX, StartY, EndX and EndY getters
      // make four calls instead.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_GetStartEnd_0_double_ref__1_double_ref__2_double_ref__3_double_ref_const_(Conversion.ToHandle(this), out startX, out startY, out endX, out endY)
      .ThrowIfError();
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/MoveToNext/Methods[@Parameters=";"]/*'/>
    public void MoveToNext() 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      // Moves the native iterator forward. Because no managed state exists, every property read
      // after this call reflects the new position without further work.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_MoveToNext_(Conversion.ToHandle(this))
      .ThrowIfError();
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/MoveToPosition/Methods[@Parameters=";int position"]/*'/>
    public void MoveToPosition(int position) 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      // The position argument goes to native code unchecked. An out-of-range value is handled, or
      // rejected through ThrowIfError, entirely on the native side.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_MoveToPosition_0_int32_t(Conversion.ToHandle(this), position)
      .ThrowIfError();
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/MoveToPrevious/Methods[@Parameters=";"]/*'/>
    public void MoveToPrevious() 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      // Steps the native iterator back. As with MoveToNext, any end-of-range condition is reported
      // only as a native error or through IsFirst and IsEnd.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_MoveToPrevious_(Conversion.ToHandle(this))
      .ThrowIfError();
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/SetFromLineSegment/Methods[@Parameters=";LineSegment lineSegment"]/*'/>
    public void SetFromLineSegment(LineSegment lineSegment) 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      // Passes the line segment's own native handle, obtained through Conversion.ToHandle, so the
      // native side reads the segment object directly. The managed code passes on no coordinate
      // values itself.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_SetFromLineSegment_0_const_MivaNix_LineSegment_ref_(Conversion.ToHandle(this), Conversion.ToHandle(lineSegment))
      .ThrowIfError();
    }
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/SetStartEnd/Methods[@Parameters=";double startX;double startY;double endX;double endY"]/*'/>
    public void SetStartEnd(double startX, double startY, double endX, double endY) 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      // Sets both endpoints in one native call and checks a single status. This avoids the
      // intermediate states that four separate coordinate setters would pass through.
      InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_SetStartEnd_0_double_1_double_2_double_3_double(Conversion.ToHandle(this), startX, startY, endX, endY)
      .ThrowIfError();
    }
    #region TypeMeta
    /// <include file='Doc/Shared/Core/Net/GetTypeMeta.xml' path='//Members/GetTypeMeta/*'/>
    override public TypeMeta GetTypeMeta() 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      InstanceData __error__, _result_;
      // Type metadata comes from the native object, not from reflection on this managed class, and
      // is wrapped as TypeMeta through Conversion.GetObject.
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_GetTypeMeta_const_(Conversion.ToHandle(this), out _result_);
      __error__.ThrowIfError();
      return Conversion.GetObject<TypeMeta>(_result_);
    }
    #endregion TypeMeta
    #region ToString
    /// <include file='Doc/Core/Net/GeneralContourLineSegmentIterator.xml' path='//Members/ToString/*'/>
    override public String ToString() 
    { 
      if (_interopHandle == null) { throw new ObjectDisposedException("Handle"); }
      InstanceData __error__;
      // The native string comes back as a raw pointer-sized value and not as a marshalled string,
      // so it must pass through Conversion.GetString after the error check.
      nint _result_;
      __error__ = InteropSupport.MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_ToString_(Conversion.ToHandle(this), out _result_);
      __error__.ThrowIfError();
      // The conversion happens only after ThrowIfError, so a failed call never has its pointer
      // read as text.
      return Conversion.GetString(_result_);
    }
    #endregion ToString
    #region GetHashCode
    /// <include file='Doc/Shared/Core/Net/GetHashCode.xml' path='//Members/GetHashCode/*'/>
    public override int GetHashCode() {
      // Hashes the native address from Handle, matching Equals, which also compares addresses. Two
      // wrappers around the same native object therefore hash alike, and calling this after the
      // handle is gone throws.
      if (Handle == null) { throw new ObjectDisposedException("Handle"); }
      return Handle.Address.GetHashCode();
    }
    #endregion GetHashCode
    #region Equals
    /// <include file='Doc/Shared/Core/Net/Equals.xml' path='//Members/Equals/*'/>
    public override bool Equals(Object obj) {
      // A null argument returns false before the disposed check, so Equals(null) works even on a
      // wrapper whose handle is null.
      if (obj == null) { return false; }
      if (Handle == null) { throw new ObjectDisposedException("Handle"); }
      // The cast accepts any ShareableBase, not only this class, so equality is decided by native
      // address alone, whatever the managed type on the other side.
      ShareableBase other = obj as ShareableBase;
      // An argument of another type, or one with no handle, gives false here rather than an
      // exception. Only this instance's missing handle throws.
      if ((object) other == null || other.Handle == null) { return false; }
      // Two distinct managed wrappers that point to the same native object compare equal, while
      // two native objects with identical coordinates do not.
      return Handle.Address.Equals(other.Handle.Address);
    }
    #endregion Equals
    #region operator ==
    /// <include file='Doc/Shared/Core/Net/op_equals.xml' path='//Members/op_equals/*'/>
    public static bool operator ==(GeneralContourLineSegmentIterator a, GeneralContourLineSegmentIterator b) {
      // The casts to object stop this operator from calling itself. Two nulls are equal, a null
      // left side with a non-null right side is not, and a non-null left side hands off to Equals,
      // which throws if that side has no handle.
      if ((object) a == null) { return (object) b == null; }
      return a.Equals(b);
    }
    #endregion operator ==
    #region operator !=
    /// <include file='Doc/Shared/Core/Net/op_not_equals.xml' path='//Members/op_not_equals/*'/>
    public static bool operator !=(GeneralContourLineSegmentIterator a, GeneralContourLineSegmentIterator b) {
      // Defined as the exact negation of ==, so it has the same null rules and the same exception
      // when the left operand has no handle.
      return !(a == b);
    }
    #endregion operator !=
    
    #region P/Invoke
    /// <summary>
    /// Holds every native entry point this wrapper uses. Each one returns an InstanceData status as
    /// its return value, and any real result comes through an out parameter, which is why the
    /// callers above always check the status first.
    /// </summary>
    private static class InteropSupport 
    {
      /// <summary>
      /// Construct is the only entry point without an instance argument. Every other one takes the
      /// raw nint handle produced by Conversion.ToHandle.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Construct_(out InstanceData _OutResult_);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_Attributes(nint instance, out GeneralContourSegmentIteratorAttributeConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_Container(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_CustomPen(nint instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndAdornmentCustomPen(nint instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndAngle(nint instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndFlags(nint instance, out GeneralContourVertexConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndX(nint instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_EndY(nint instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_IsEnd(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_IsFirst(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_IsInvalid(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_Length(nint instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_Position(nint instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_SegmentType(nint instance, out GeneralContourSegmentTypeConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartAdornmentCustomPen(nint instance, out int _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartAngle(nint instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartFlags(nint instance, out GeneralContourVertexConstants _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartX(nint instance, out double _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Get_StartY(nint instance, out double _OutResult_);

      /// <summary>
      /// Setter entry points take the new value by value and return only a status, matching the
      /// chained ThrowIfError calls in the property setters.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_CustomPen(nint instance, int newVal);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_EndAdornmentCustomPen(nint instance, int newVal);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_EndX(nint instance, double newVal);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_EndY(nint instance, double newVal);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_StartAdornmentCustomPen(nint instance, int newVal);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_StartX(nint instance, double newVal);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Set_StartY(nint instance, double newVal);
      /// <summary>
      /// indexOffset crosses as a plain int. Any meaning or limit for the offset lies in the native
      /// code.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_Copy_0_int32_tconst_(nint instance, int indexOffset, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_CreateLineSegment_const_(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_GetEllipticalArcSegmentIterator_(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_GetLineSegmentIterator_(nint instance, out InstanceData _OutResult_);
      /// <summary>
      /// Four separate out doubles let the native side fill all coordinates in one call. Their
      /// order, start X, start Y, end X, end Y, must match the managed GetStartEnd arguments
      /// exactly.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_GetStartEnd_0_double_ref__1_double_ref__2_double_ref__3_double_ref_const_(nint instance, out double startX, out double startY, out double endX, out double endY);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_MoveToNext_(nint instance);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_MoveToPosition_0_int32_t(nint instance, int position);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_MoveToPrevious_(nint instance);
      /// <summary>
      /// The line segment argument crosses as a raw nint handle, not a marshalled structure. The
      /// managed LineSegment has to have a valid native object behind it for this call to mean
      /// anything.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_SetFromLineSegment_0_const_MivaNix_LineSegment_ref_(nint instance, nint lineSegment);
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_SetStartEnd_0_double_1_double_2_double_3_double(nint instance, double startX, double startY, double endX, double endY);

      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
      /// <summary>
      /// ToString's result is declared as nint, not string, so the marshaller does not turn it into
      /// a string automatically. Conversion.GetString in the managed ToString does that step.
      /// </summary>
      [DllImport("MivaNix.Core.ffi.dll")]
      public static extern InstanceData MivaNix_Implementation_Internal_GeneralContourLineSegmentIterator_ToString_(nint instance, out nint _OutResult_);
    } // InteropSupport
    #endregion P/Invoke
  } // GeneralContourLineSegmentIterator
} // MivaNix.Implementation.Internal
