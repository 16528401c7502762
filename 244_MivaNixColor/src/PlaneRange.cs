using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
namespace MivaNix.Color
{
/// <summary>
/// Managed wrapper over a native plane range. Every member except the internal constructor and the
/// operators first checks that the handle is present, so no native call is ever made with a null
/// handle.
/// </summary>
public sealed class PlaneRange : ChangedEventShareableBase, IObject
{
InteropHandle _interopHandle;
/// <summary>
/// The flags are distinct powers of two, so they can be combined bitwise. For example,
/// SfLowTolerance | SfNominal = 1 | 8 = 9, and all four together give 15.
/// </summary>
public const long SfLowTolerance = 1L;
public const long SfHighTolerance = 2L;
public const long SfSoftness = 4L;
public const long SfNominal = 8L;
public override IInteropHandle Handle
{
    get
    {
        return _interopHandle;
    }
}
/// <summary>
/// Builds a range for the given plane, leaving the nominal value and tolerances to native defaults.
/// </summary>
public PlaneRange( ImagePlaneConstants planeValue )
{
InstanceData _Result_, _OutResult_;
_Result_=InteropSupport.MivaNix_Color_PlaneRange_Construct_0_MivaNix_ImagePlaneConstants( planeValue, out _OutResult_ );
// The result is checked before any handle is wrapped, so a failed construction throws and never
// yields an object around an invalid handle.
_Result_.ThrowIfError();
_interopHandle=new InteropHandle(_OutResult_);
}
/// <summary>
/// Builds a range for the given plane centred on the given nominal value.
/// </summary>
public PlaneRange( double nominalValue, ImagePlaneConstants planeValue )
{
InstanceData _Result_, _OutResult_;
_Result_=InteropSupport.MivaNix_Color_PlaneRange_Construct_0_double_1_MivaNix_ImagePlaneConstants( nominalValue, planeValue, out _OutResult_ );
// Same order as the plane-only constructor: check the native result first, then wrap the output.
_Result_.ThrowIfError();
_interopHandle=new InteropHandle(_OutResult_);
}
/// <summary>
/// Wraps an existing native instance without constructing a new one. Callers must pass a handle
/// that is not null, or every member will report the object as disposed.
/// </summary>
internal PlaneRange(InteropHandle handle)
{
_interopHandle=handle;
}
/// <summary>
/// Raised when the plane range has been changed.
/// </summary>
public override event EventHandler<ChangedEventArgs> Changed
{
   add 
   {
      // A null handle is treated as disposed. Adding or removing handlers on such an object throws
      // instead of reaching the event manager.
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      // Slot 0 identifies the Changed event on this handle. Subscribe and Unsubscribe must use the
      // same slot and the same delegate, or the handler stays registered.
      EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
   }
   remove 
   {
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
   }
}
/// <summary>
/// Gets the plane's low tolerance value.
/// </summary>
/// <value>
/// The plane's low tolerance value.
/// </value>
public double LowTolerance
{
   get 
   {
      // All getters follow the same sequence: check for disposal, call the native getter, throw on
      // a native error, then return the out value.
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      double _OutResult_;
      _Result_=InteropSupport.MivaNix_Color_PlaneRange_Get_LowTolerance( Conversion.ToHandle((IObject) this), out _OutResult_ );
      _Result_.ThrowIfError();
      return _OutResult_;
   }
}
/// <summary>
/// Gets the plane's high tolerance value.
/// </summary>
/// <value>
/// The plane's high tolerance value.
/// </value>
public double HighTolerance
{
   get 
   {
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      double _OutResult_;
      _Result_=InteropSupport.MivaNix_Color_PlaneRange_Get_HighTolerance( Conversion.ToHandle((IObject) this), out _OutResult_ );
      _Result_.ThrowIfError();
      return _OutResult_;
   }
}
/// <summary>
/// Gets the plane's softness value.
/// </summary>
/// <value>
/// The plane's softness value.
/// </value>
public double Softness
{
   get 
   {
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      double _OutResult_;
      _Result_=InteropSupport.MivaNix_Color_PlaneRange_Get_Softness( Conversion.ToHandle((IObject) this), out _OutResult_ );
      _Result_.ThrowIfError();
      return _OutResult_;
   }
}
/// <summary>
/// Gets the plane's nominal value.
/// </summary>
/// <value>
/// The plane's nominal value.
/// </value>
public double Nominal
{
   get 
   {
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      double _OutResult_;
      _Result_=InteropSupport.MivaNix_Color_PlaneRange_Get_Nominal( Conversion.ToHandle((IObject) this), out _OutResult_ );
      _Result_.ThrowIfError();
      return _OutResult_;
   }
}
/// <summary>
/// Indicates whether the range can wrap around.
/// </summary>
/// <value>
/// <b>true</b> if the range can wrap around, <b>false</b> if it cannot.
/// </value>
public bool CanWrap
{
   get 
   {
      // The wrap capability is read from native code on each access and is never cached here.
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      bool _OutResult_;
      _Result_=InteropSupport.MivaNix_Color_PlaneRange_Get_CanWrap( Conversion.ToHandle((IObject) this), out _OutResult_ );
      _Result_.ThrowIfError();
      return _OutResult_;
   }
}
/// <summary>
/// Gets the color plane.
/// </summary>
/// <value>
/// The color plane.
/// </value>
public ImagePlaneConstants Plane
{
   get 
   {
      // The plane is set at construction. This getter only reads it back.
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      ImagePlaneConstants _OutResult_;
      _Result_=InteropSupport.MivaNix_Color_PlaneRange_Get_Plane( Conversion.ToHandle((IObject) this), out _OutResult_ );
      _Result_.ThrowIfError();
      return _OutResult_;
   }
}
/// <summary>
/// Indicates whether, and how many times, the changed event has been suspended. 
/// </summary>
/// <value>
/// 0 (<b>false</b>) if the changed event was not suspended. Nonzero if the changed event was
/// suspended. Each call to <link
/// Cognex::Vision::Color::PlaneRange::SuspendChangedEvent, SuspendChangedEvent> increments this
/// value, and each matching call to <link
/// Cognex::Vision::Color::PlaneRange::ResumeAndRaiseChangedEvent, ResumeAndRaiseChangedEvent>
/// decrements this value.
/// </value>
public override int ChangedEventSuspended
{
   get 
   {
      if(_interopHandle==null)
         throw new ObjectDisposedException("Handle");
      InstanceData _Result_;
      int _OutResult_;
      // The value is a count, not a flag. For example, after three suspends and one resume it is
      // 2.
      _Result_=InteropSupport.MivaNix_Color_PlaneRange_Get_ChangedEventSuspended( Conversion.ToHandle((IObject) this), out _OutResult_ );
      _Result_.ThrowIfError();
      return _OutResult_;
   }
}
/// <summary>
/// Updates the plane range's nominal value, low tolerance, high tolerance, and softness.
/// </summary>
/// <param name="nominalVal">The nominal value to set for the plane range (the exact expected value
/// for pixels in this plane).</param>
/// <param name="lowTolVal">The low tolerance value to set for the plane range. (The value
/// to use when determining whether pixels are slightly outside the range.)</param>
/// <param name="highTolVal">The high tolerance value to set for the plane range (The value to use
/// when determining whether pixels are slightly outside the range.)</param>
///<param name="softnessVal">The softness value to set for the plane range (The value to use when
/// determining whether pixels are moderately outside the range.)</param>
#region Update(System.Double,System.Double,System.Double,System.Double)
public void Update(  double nominalVal,
                     double lowTolVal,
                     double highTolVal,
                     double softnessVal )
{
    if(_interopHandle==null)
        throw new ObjectDisposedException("Handle");
    // Values are passed to native code unchanged, with no clipping to the plane's allowed range.
    // Native errors surface as exceptions.
    InteropSupport.MivaNix_Color_PlaneRange_Update_0_double_1_double_2_double_3_double( Conversion.ToHandle((IObject) this), nominalVal, lowTolVal, highTolVal, softnessVal ).ThrowIfError();
}
#endregion
/// <summary>
/// Updates the plane range's nominal value, low tolerance, high tolerance, and softness, and clips
/// the range to the allowable range of the color plane chosen.
/// </summary>
/// <param name="nominalVal">The nominal value to set for the plane range (the expected value for
/// pixels in this plane).</param>
/// <param name="lowTolVal">The low tolerance value to set for the plane range (The value to use
/// when determining whether pixels are slightly outside the range).</param>
/// <param name="highTolVal">The high tolerance value to set for the plane range (The value to use
/// when determining whether pixels are slightly outside the range).</param>
/// <param name="softnessVal">The softness value to set for the plane range (The value to use when
/// determining whether pixels are moderately outside the range).</param>
#region UpdateWithClipping(System.Double,System.Double,System.Double,System.Double)
public void UpdateWithClipping(  double nominalVal,
                                 double lowTolVal,
                                 double highTolVal,
                                 double softnessVal )
{
    if(_interopHandle==null)
        throw new ObjectDisposedException("Handle");
    // Unlike Update, the native side clips the resulting range to the allowable range of this
    // object's plane.
    InteropSupport.MivaNix_Color_PlaneRange_UpdateWithClipping_0_double_1_double_2_double_3_double( Conversion.ToHandle((IObject) this), nominalVal, lowTolVal, highTolVal, softnessVal ).ThrowIfError();
}
#endregion
/// <summary>
/// Cancels the suspension of the changed event triggering and raises a changed event if the event
/// has been suspended more times than it has been resumed.
/// </summary>
/// <remarks>
/// <para>
/// Changed events may be suspended multiple times by calling
/// <link Cognex::Vision::Color::PlaneRange::SuspendChangedEvent, SuspendChangedEvent>
/// multiple times. This method decrements the
/// number suspensions. If the number remaining after decrementing is zero, this method raises a
/// changed event.
/// </para>
/// </remarks>
public override void ResumeAndRaiseChangedEvent()
{
    if(_interopHandle==null)
        throw new ObjectDisposedException("Handle");
    // Each call undoes one suspension. The changed event is raised only when the count reaches
    // zero, so an inner resume inside nested suspensions raises nothing.
    InteropSupport.MivaNix_Color_PlaneRange_ResumeAndRaiseChangedEvent_( Conversion.ToHandle((IObject) this) ).ThrowIfError();
}
/// <summary>
/// Prevents the object's changed event from being raised or increments the suspension count so
/// that the changed event is not raised until a matching call to <link
/// Cognex::Vision::Color::PlaneRange::ResumeAndRaiseChangedEvent, ResumeAndRaiseChangedEvent>
/// is made.
/// </summary>
/// <remarks>
/// <para>
/// Changed events may be suspended multiple times. This method increments the number
/// of suspensions. If the number of suspensions is nonzero, the changed event is not raised.
/// </para>
/// <para>
/// Be sure to call <link
/// Cognex::Vision::Color::PlaneRange::ResumeAndRaiseChangedEvent, ResumeAndRaiseChangedEvent>
/// an equal number of times to eventually resume raising changed events.
/// </para>
/// </remarks>
public override void SuspendChangedEvent()
{
    if(_interopHandle==null)
        throw new ObjectDisposedException("Handle");
    // Suspensions nest. Two suspends need two resumes, and a changed event is raised only when the
    // count returns to zero after the second resume.
    InteropSupport.MivaNix_Color_PlaneRange_SuspendChangedEvent_( Conversion.ToHandle((IObject) this) ).ThrowIfError();
}
/// <summary>
/// Gets meta information describing object characteristics and member options.
/// </summary>
/// <return>
/// An object's TypeMeta.
/// </return>
public override TypeMeta GetTypeMeta()
{
    if(_interopHandle==null)
        throw new ObjectDisposedException("Handle");
    InstanceData _Result_, _OutResult_;
    _Result_=InteropSupport.MivaNix_Color_PlaneRange_GetTypeMeta_const_( Conversion.ToHandle((IObject) this), out _OutResult_ );
    _Result_.ThrowIfError();
    // The native call returns instance data, which is converted back to the managed TypeMeta
    // wrapper.
    return (TypeMeta)Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
}
public override string ToString()
{
if(_interopHandle==null)
throw new ObjectDisposedException("Handle");
InstanceData _Result_;
IntPtr _OutResult_;
_Result_=InteropSupport.MivaNix_Color_PlaneRange_ToString_( Conversion.ToHandle((IObject) this), out _OutResult_ );
_Result_.ThrowIfError();
// The native string pointer is converted to a managed string before returning.
return Conversion.GetString(_OutResult_);
}
public override int GetHashCode()
{
if(Handle == null)
throw new ObjectDisposedException("Handle");
// The hash comes from the native address, so two wrappers around the same native instance hash
// alike. A disposed object throws instead of returning a hash.
return Handle.Address.GetHashCode();
}
public override bool Equals(object obj)
{
if(obj == null)
return false;
PlaneRange other = obj as PlaneRange;
if((object)other == null)
return false;
return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
}

        /// <summary>
        /// Indicates whether an object's value is equal to another object's value.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>
        /// <b>true</b> if the objects' values are equal, <b>false</b> otherwise.
        /// </returns>
public static bool operator ==(PlaneRange a, PlaneRange b)
{
    // Casting to object compares references directly. Using == on the PlaneRange operands here
    // would call this operator again and recurse. Two nulls compare equal, and a null on the left
    // is equal only to null.
    if((object)a == null)
        return (((object)b ==null)?true:false);
    // When a is not null, the comparison is delegated to Equals, which handles a null b by
    // returning false.
    return a.Equals(b);
}

        /// <summary>
        /// Indicates whether an object's value is not equal to another object's value. This
        /// is functionally the inverse of the equality operator.
        /// </summary>
        /// <param name="a">The first object to compare.</param>
        /// <param name="b">The second object to compare.</param>
        /// <returns>
        /// <b>true</b> if the objects' values are not equal, <b>false</b> otherwise.
        /// </returns>
public static bool operator !=(PlaneRange a, PlaneRange b)
{
    // Defined through the equality operator so that != always gives the opposite result of ==,
    // including the null cases.
    return !(a == b);
}
class InteropSupport
{
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Construct_0_MivaNix_ImagePlaneConstants( ImagePlaneConstants planeValue, out InstanceData _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Construct_0_double_1_MivaNix_ImagePlaneConstants( double nominalValue, ImagePlaneConstants planeValue, out InstanceData _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Get_LowTolerance( IntPtr instance, out double _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Get_HighTolerance( IntPtr instance, out double _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Get_Softness( IntPtr instance, out double _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Get_Nominal( IntPtr instance, out double _OutResult_ );
/// <summary>
/// A C# bool marshals as a 4-byte value by default. I1 makes the out value a single byte, so only
/// one byte is read back.
/// </summary>
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Get_CanWrap( IntPtr instance, [MarshalAs(UnmanagedType.I1)]out bool _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Get_Plane( IntPtr instance, out ImagePlaneConstants _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Get_ChangedEventSuspended( IntPtr instance, out int _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Update_0_double_1_double_2_double_3_double( IntPtr instance, double nominalVal, double lowTolVal, double highTolVal, double softnessVal );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_UpdateWithClipping_0_double_1_double_2_double_3_double( IntPtr instance, double nominalVal, double lowTolVal, double highTolVal, double softnessVal );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_ResumeAndRaiseChangedEvent_( IntPtr instance);
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_SuspendChangedEvent_( IntPtr instance);
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_GetTypeMeta_const_( IntPtr instance, out InstanceData _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_ToString_( IntPtr instance, out IntPtr _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Member_Get_SfLowTolerance( out long _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Member_Get_SfHighTolerance( out long _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Member_Get_SfSoftness( out long _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_Member_Get_SfNominal( out long _OutResult_ );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_ChangedEvent_Subscribe( IntPtr instance, long subscriberId, PlaneRangeChangedEventCallback callback, IntPtr releaseGCHandle );
[DllImport("MivaNix.Color.ffi.dll")]
public static extern InstanceData MivaNix_Color_PlaneRange_ChangedEvent_Unsubscribe( IntPtr instance, long subscriberId );
/// <summary>
/// The sender and the argument are raw native instance data. They are only meaningful for the
/// duration of the callback, until they are converted.
/// </summary>
public delegate void PlaneRangeChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);

        public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
        {
            private InteropSupport.PlaneRangeChangedEventCallback callback;

            public ChangedEvent()
            {
                // The lambda is kept in a field so the delegate given to native code stays
                // reachable for as long as this ChangedEvent lives. A delegate that is only passed
                // inline could be garbage collected while native code still holds the callback
                // pointer.
                this.callback = (sender, arg0) =>
                {
                    // Both the sender and the event arguments arrive as native instance data and
                    // are converted back to managed objects before handlers run.
                    this.Raise(Conversion.GetObject<object>(sender),
                        Conversion.GetObject<ChangedEventArgs>(arg0));
                };
            }

            protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
            {
                // The callback and the release function pointer are handed to native code
                // together. A native error is turned into an exception, so a failed subscribe is
                // not treated as success.
                MivaNix_Color_PlaneRange_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
            }

            protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
            {
                // Unsubscribe uses the same subscriber id that was given at subscribe time.
                // Without it the native side cannot find the registration.
                MivaNix_Color_PlaneRange_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
            }
        }
    }
  
}
}
