namespace MivaNix.Geometry
{
  using System;
  using MivaNix.Meta;
  using Cognex.Rbbt;
  using MivaNix;
  using MivaNix.Geometry.Implementation;
  using Cognex.Rbbt.Interop;
  using System.Numerics;
  using System.Runtime.Versioning;
  
  public sealed class FitLine : FitBase, Cognex.Rbbt.IObject
  {
    /// <summary>
    /// A null handle means the instance is no longer usable. Every member below checks for null
    /// first and throws ObjectDisposedException instead of passing a null instance to native code.
    /// </summary>
    private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

    public override Cognex.Rbbt.Interop.IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }
    
    #region Construction/Destruction
    
    public FitLine ()
    {
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_, _OutResult___21;
      // The native call returns an error record, and the instance data is written to the out
      // parameter. The error is thrown before the handle is wrapped, so a failed construction
      // leaves no half-built wrapper with a dangling handle.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_Construct_ (out _OutResult___21);
      _ExceptionResult_.ThrowIfError ();
      _interopHandle = new Cognex.Rbbt.Interop.InteropHandle (_OutResult___21);
    }
    /// <summary>
    /// Used only to construct an instance from data obtained from other (Cognex) methods
    /// </summary>
    internal FitLine (Cognex.Rbbt.Interop.InteropHandle handle)
    {
      // This wraps an existing native instance without calling the native constructor. The wrapper
      // takes the handle exactly as it is given.
      _interopHandle = handle;
    }
    #endregion

    #region Events
    
    /// <summary>Event raised when Changed occurs. <para></para>The Changed event is raised when Changed is set or reset.</summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException ("Handle");
        // Event id 0 identifies the Changed event. Unsubscribe must pass the same id and the same
        // delegate, or the handler stays attached.
        Cognex.Rbbt.Interop.EventManager.Subscribe<
          MivaNix.ChangedEventArgs, 
          InteropSupport.ChangedEvent
        >(Handle,
                  /*eventId=*/0,
                  value);
      }
      remove
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException ("Handle");
        // Detaching works only with the delegate instance that was attached under event id 0.
        Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle,
                    /*eventId=*/0,
                    value);
      }
    }
    #endregion

    #region Methods
    

    
    /// <summary>Execute the fit line algorithm with respect to the given selected space name.
    /// <para></para>selectedSpaceName --
    /// 		A string representing the name of the PlaneTransform we want to fit to.
    /// 
    /// <para></para>Return:
    /// 		A FitLineResult containing the fit line described with respect to selected space name.
    /// <para></para>You must call this method in order for the results to be updated.</summary>
    public FitLineResult Execute (string selectedSpaceName)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_, _OutResult___22;
      // Ownership of the result passes to the returned wrapper. The error is checked before
      // GetObject so a failed fit never yields a result object. selectedSpaceName is marshalled as
      // UTF-8, so any non-ASCII space name reaches the native side as UTF-8 bytes.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_Execute_0_const_std_string_ref_ (Cognex.Rbbt.Interop.Conversion.ToHandle (this), selectedSpaceName, out _OutResult___22);
      _ExceptionResult_.ThrowIfError ();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Geometry.FitLineResult> (_OutResult___22);
    }
    
    /// <summary>Add a point to the fit with the given coordinates.
    /// <para></para> x --
    /// 		The X-coordinate of the new point.
    /// 
    /// <para></para> y --
    /// 		The Y-coordinate of the new point.</summary>
    public override sealed void AddPoint (double x, double y)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      // No range or NaN checks happen on the managed side. Any rejection of x or y comes from
      // native code through ThrowIfError.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_AddPoint_0_double_1_double (Cognex.Rbbt.Interop.Conversion.ToHandle (this), x, y);
      _ExceptionResult_.ThrowIfError ();
    }
    


    /// <summary>Delete the point with the given index.
    /// <para></para>index --
    /// 		The (zero-based) index of the point to delete.</summary>
    public override sealed void DeletePoint (int index)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      // The index is not bounds-checked here. An out-of-range or negative index is reported by
      // native code as an exception. Deleting a point may shift the indices of the points after
      // it.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_DeletePoint_0_int32_t (Cognex.Rbbt.Interop.Conversion.ToHandle (this), index);
      _ExceptionResult_.ThrowIfError ();
    }
    

    
    /// <summary>Get the point with the given index.
    /// <para></para>index --
    /// 		The (zero-based) index of the point.
    /// 
    /// <para></para>x --
    /// 		The X-coordinate of the point.
    /// 
    /// <para></para>y --
    /// 		The Y-coordinate of the point.</summary>
    public override sealed void GetPoint (int index, out double x, out double y)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      // The out values are assigned by the native call before the error check. If an error is
      // thrown, the caller never observes them.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_ (Cognex.Rbbt.Interop.Conversion.ToHandle (this), index, out x, out y);
      _ExceptionResult_.ThrowIfError ();
    }
    

    
    /// <summary>Get the X-coordinate of the point with the given index.
    /// <para></para>index --
    /// 		The (zero-based) index of the point.
    /// 
    /// <para></para>Return:
    /// 		The X-coordinate of the point.</summary>
    public override sealed double GetX (int index)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      double _OutResult___23;
      // The returned value is valid only when ThrowIfError does not throw.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_GetX_0_int32_tconst_ (Cognex.Rbbt.Interop.Conversion.ToHandle (this), index, out _OutResult___23);
      _ExceptionResult_.ThrowIfError ();
      return _OutResult___23;
    }
    

    
    /// <summary>Get the Y-coordinate of the point with the given index.
    /// <para></para>index --
    /// 		The (zero-based) index of the point.
    /// 
    /// <para></para>Return:
    /// 		The Y-coordinate of the point.</summary>
    public override sealed double GetY (int index)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      double _OutResult___24;
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_GetY_0_int32_tconst_ (Cognex.Rbbt.Interop.Conversion.ToHandle (this), index, out _OutResult___24);
      _ExceptionResult_.ThrowIfError ();
      return _OutResult___24;
    }
    
    /// <summary>Set the coordinates of the point with the given index.
    /// <para></para>index --
    /// 		The (zero-based) index of the point.
    /// 
    /// <para></para> x --
    /// 		The new X-coordinate of the point.
    /// 
    /// <para></para> y --
    /// 		The new Y-coordinate of the point.</summary>
    public override sealed void SetPoint (int index, double x, double y)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      // The point is replaced in one call, so X and Y are never seen half-updated, unlike calling
      // SetX and then SetY.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_SetPoint_0_int32_t_1_double_2_double (Cognex.Rbbt.Interop.Conversion.ToHandle (this), index, x, y);
      _ExceptionResult_.ThrowIfError ();
    }
    

    
    /// <summary>Set the X-coordinate of the point with the given index.
    /// <para></para>index --
    /// 		The (zero-based) index of the point.
    /// 
    /// <para></para> value --
    /// 		The new X-coordinate of the point.</summary>
    public override sealed void SetX (int index, double value)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_SetX_0_int32_t_1_double (Cognex.Rbbt.Interop.Conversion.ToHandle (this), index, value);
      _ExceptionResult_.ThrowIfError ();
    }
    


    /// <summary>Set the Y-coordinate of the point with the given index.
    /// <para></para>index --
    /// 		The (zero-based) index of the point.
    /// 
    /// <para></para> value --
    /// 		The new Y-coordinate of the point.</summary>
    public override sealed void SetY (int index, double value)
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_SetY_0_int32_t_1_double (Cognex.Rbbt.Interop.Conversion.ToHandle (this), index, value);
      _ExceptionResult_.ThrowIfError ();
    }
    


    /// <summary>Calling this method will resume and raise the Changed event for this object if one is currently suspended.
    /// If no suspension is in effect, this has no effect.
    /// <para></para>While the Changed is suspended, many properties can be raised throughout multiple calls. By calling this the Changed event
    /// can be raised.
    /// <para></para>A class may raise events other than just Changed, for example Calibration raises the Calibrating event
    /// and Calibrated event. This method will only raise Changed events, not Calibrated or Calibrating event.</summary>
		public override sealed void ResumeAndRaiseChangedEvent ()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      // Suspension is counted, as ChangedEventSuspended returns an int. Each SuspendChangedEvent
      // call should be paired with one call to this method.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_ResumeAndRaiseChangedEvent_ (Cognex.Rbbt.Interop.Conversion.ToHandle (this));
      _ExceptionResult_.ThrowIfError ();
    }
    


    /// <summary>Calling this method suspends the changed event for this object. This will stop the raising of the Changed event
    /// for the class.
    /// <para></para>If the Changed event occurs while the changed event is in a suspension, the
    /// method ResumeAndRaiseChangedEvent can be used to re-raise the event.</summary>
		public override sealed void SuspendChangedEvent ()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      // Changes made while suspended do not raise Changed until the matching resume.
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_SuspendChangedEvent_ (Cognex.Rbbt.Interop.Conversion.ToHandle (this));
      _ExceptionResult_.ThrowIfError ();
    }
    
    /// <summary>Get type meta data for this instance.
    /// <para></para>Return:
    /// 		A TypeMeta instance.</summary>
		public override sealed MivaNix.Meta.TypeMeta GetTypeMeta ()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_, _OutResult___25;
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_GetTypeMeta_const_ (Cognex.Rbbt.Interop.Conversion.ToHandle (this), out _OutResult___25);
      _ExceptionResult_.ThrowIfError ();
      return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta> (_OutResult___25);
    }
    #endregion

    #region Properties
    
    /// <summary>GUI-Visible: No<para></para>Gets The number of points that the fit is made by.<para></para>Indexable: No<para></para>Runtime Settable: Yes</summary>
    public override sealed int NumPoints
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException ("Handle");
        Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
        int _OutResult___26;
        _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_Get_NumPoints (Cognex.Rbbt.Interop.Conversion.ToHandle (this), out _OutResult___26);
        _ExceptionResult_.ThrowIfError ();
        return _OutResult___26;
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException ("Handle");
        Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
        // NumPoints is writable. What native code does with the existing points when the count
        // changes is decided on the native side.
        _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_Set_NumPoints (Cognex.Rbbt.Interop.Conversion.ToHandle (this), value);
        _ExceptionResult_.ThrowIfError ();
      }
    }
    

    /// <summary>GUI-Visible: No<para></para>Gets The number of user-defined points to ignore during fitting.<para></para>Indexable: No<para></para>Runtime Settable: Yes</summary>
    public override sealed int NumToIgnore
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException ("Handle");
        Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
        int _OutResult___27;
        _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_Get_NumToIgnore (Cognex.Rbbt.Interop.Conversion.ToHandle (this), out _OutResult___27);
        _ExceptionResult_.ThrowIfError ();
        return _OutResult___27;
      }
      set
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException ("Handle");
        Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
        // Values that do not fit the current point count are rejected, if at all, by native code.
        _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_Set_NumToIgnore (Cognex.Rbbt.Interop.Conversion.ToHandle (this), value);
        _ExceptionResult_.ThrowIfError ();
      }
    }
    

    /// <summary>GUI-Visible: No<para></para>Gets A value describing if suspend count of changed event.<para></para>Indexable: No<para></para>Runtime Settable: No</summary>
    public override sealed int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle == null)
          throw new System.ObjectDisposedException ("Handle");
        Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
        int _OutResult___28;
        // The value is a count, not a flag: zero means events are not suspended.
        _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_Get_ChangedEventSuspended (Cognex.Rbbt.Interop.Conversion.ToHandle (this), out _OutResult___28);
        _ExceptionResult_.ThrowIfError ();
        return _OutResult___28;
      }
    }
    #endregion

    #region Operators
    
    public override sealed string ToString ()
    {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException ("Handle");
      Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
      nint _OutResult___29;
      _ExceptionResult_ = InteropSupport.MivaNix_Geometry_FitLine_ToString_ (Cognex.Rbbt.Interop.Conversion.ToHandle (this), out _OutResult___29);
      _ExceptionResult_.ThrowIfError ();
      // The native call returns a string pointer, and GetString converts it into a managed string.
      return Cognex.Rbbt.Interop.Conversion.GetString (_OutResult___29);
    }
    
    /// <summary>Get a hash code for this instance.
    /// <para></para>Returns:
    /// 		An integer hash code.</summary>
    public override int GetHashCode ()
    {
      // This reads the Handle property rather than the field. For this sealed class both return
      // the same value.
      if (Handle == null)
        throw new System.ObjectDisposedException ("Handle");
      
      // The hash comes from the native address, not from the point data. Two wrappers around the
      // same native object hash alike, and editing points never changes the hash.
      return Handle.Address.GetHashCode();
    }
    
    /// <summary>Determines whether the specified obj is equal to this instance.
    /// <para></para>Return:
    /// 		True if this instance is equal to the specified object; otherwise False.</summary>
    public override bool Equals(object obj)
    {
      if (obj == null)
        return false;
      // Equality is decided by comparing the native addresses of two FitLine wrappers. An object
      // of another type is never equal. This method never throws for a null obj, but it throws
      // ObjectDisposedException when this instance or the other FitLine has no handle.
      if (Handle == null)
        throw new System.ObjectDisposedException ("Handle");
      FitLine other = obj as FitLine;
      if (((object)other) == null)
        return false;
      if (other.Handle == null)
        throw new System.ObjectDisposedException ("Handle");
      return Handle.Address.Equals (other.Handle.Address);
    }
    
    /// <summary>Determines whether the specified instances are equal.
    /// <para></para>Return:
    /// 		True if the instances are equal, or both are null; otherwise, false.</summary>
    public static bool operator == (MivaNix.Geometry.FitLine a, MivaNix.Geometry.FitLine b)
    {
      // Both operands are cast to object so the null test does not call this operator again and
      // recurse. Two nulls are equal; null and non-null are not.
      if (((object)a) == null)
        return (((object)b) == null);
      return a.Equals (b);
    }
    /// <summary>Determines whether the specified instances are not equal.
    /// <para></para>Return:
    ///  True if the instance are not equal; otherwise, false.</summary>
    public static bool operator != (MivaNix.Geometry.FitLine a, MivaNix.Geometry.FitLine b)
    {
      return !(a == b);
    }
    #endregion

    private class InteropSupport
    {
      /// <summary>
      /// Every entry point returns an error record as its return value, and real results come back
      /// through out parameters. Each caller must check the record before it uses any out value.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_Construct_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_Construct_ (out Cognex.Rbbt.Interop.InstanceData _OutResult___21);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_Get_NumPoints")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_Get_NumPoints (nint instance, out int _OutResult___26);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_Get_NumToIgnore")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_Get_NumToIgnore (nint instance, out int _OutResult___27);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_Get_ChangedEventSuspended")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_Get_ChangedEventSuspended (nint instance, out int _OutResult___28);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_Set_NumPoints")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_Set_NumPoints (nint instance, int newVal);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_Set_NumToIgnore")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_Set_NumToIgnore (nint instance, int newVal);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_Execute_0_const_std_string_ref_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_Execute_0_const_std_string_ref_ (nint instance, [global::System.Runtime.InteropServices.MarshalAs (global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string selectedSpaceName, out Cognex.Rbbt.Interop.InstanceData _OutResult___22);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_AddPoint_0_double_1_double")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_AddPoint_0_double_1_double (nint instance, double x, double y);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_DeletePoint_0_int32_t")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_DeletePoint_0_int32_t (nint instance, int index);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_GetPoint_0_int32_t_1_double_ref__2_double_ref_const_ (nint instance, int index, out double x, out double y);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_GetX_0_int32_tconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_GetX_0_int32_tconst_ (nint instance, int index, out double _OutResult___23);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_GetY_0_int32_tconst_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_GetY_0_int32_tconst_ (nint instance, int index, out double _OutResult___24);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_SetPoint_0_int32_t_1_double_2_double")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_SetPoint_0_int32_t_1_double_2_double (nint instance, int index, double x, double y);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_SetX_0_int32_t_1_double")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_SetX_0_int32_t_1_double (nint instance, int index, double value);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_SetY_0_int32_t_1_double")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_SetY_0_int32_t_1_double (nint instance, int index, double value);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_ResumeAndRaiseChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_ResumeAndRaiseChangedEvent_ (nint instance);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_SuspendChangedEvent_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_SuspendChangedEvent_ (nint instance);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_GetTypeMeta_const_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_GetTypeMeta_const_ (nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult___25);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_ToString_")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_ToString_ (nint instance, out nint _OutResult___29);
      /// <summary>
      /// The release function pointer is passed along with the callback so the native side can free
      /// the managed GC handle when the subscription ends.
      /// </summary>
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_ChangedEvent_Subscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_ChangedEvent_Subscribe (nint instance, long subscriberId, MivaNix.Geometry.FitLine.InteropSupport.FitLineChangedEventCallback callback, nint releaseGCHandle);
      [global::System.Runtime.InteropServices.DllImport ("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_FitLine_ChangedEvent_Unsubscribe")]
      public static extern Cognex.Rbbt.Interop.InstanceData
        MivaNix_Geometry_FitLine_ChangedEvent_Unsubscribe (nint instance, long subscriberId);
      
      public class ChangedEvent
        : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
      {
        /// <summary>
        /// The delegate is kept in a field so it stays reachable for as long as this handler object
        /// lives. The marshaller keeps a delegate handed to native code alive only for the duration
        /// of that one call, and a later native callback needs it still present.
        /// </summary>
        private MivaNix.Geometry.FitLine.InteropSupport.FitLineChangedEventCallback callback;
        public ChangedEvent ()
        {
          callback = new MivaNix.Geometry.FitLine.InteropSupport.FitLineChangedEventCallback (
            (sender, arg0) => {
              // The native sender and argument data are turned back into managed objects before
              // managed subscribers run, so handlers never see raw instance data.
              Raise (
                Cognex.Rbbt.Interop.Conversion.GetObject<System.Object> (sender),
                Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs> (arg0));
            });
        }
        protected override void Subscribe (nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
          // Subscription fails loudly: a native error is thrown here instead of silently leaving
          // the handler unregistered.
          _ExceptionResult_ = MivaNix_Geometry_FitLine_ChangedEvent_Subscribe (eventSource, subscriberId, callback, releaseGCHandleFP);
          _ExceptionResult_.ThrowIfError ();
        }
        protected override void Unsubscribe (nint eventOwner, long subscriberId)
        {
          Cognex.Rbbt.Interop.InstanceData _ExceptionResult_;
          _ExceptionResult_ = MivaNix_Geometry_FitLine_ChangedEvent_Unsubscribe (eventOwner, subscriberId);
          _ExceptionResult_.ThrowIfError ();
        }      
      }

      /// <summary>
      /// This signature must match the native callback exactly: sender first, then the event
      /// argument written by native code. If the two disagree, the native side calls through a
      /// mismatched stack.
      /// </summary>
      public delegate void FitLineChangedEventCallback (
          Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
    }
  }
}
