/*
 * Declares the managed views of the COM interfaces of an ellipse-fitting object, so .NET code can
 * call into the native implementation; every member is marked InternalCall and has no managed
 * body, so each call is carried by the runtime's COM bridge. ICogFitEllipseParams holds the
 * point-list operations. ICogFitEllipse adds Execute, which returns a CogFitEllipseResult.
 * ICogFitEllipseParams_Disp is a hidden, dispatch-only view that adds the point count, the X
 * indexer, constraint settings and event-suspension members. Derived interfaces redeclare
 * inherited members with new because COM interop builds an interface's slots only from its own
 * declarations, so member order must follow the native interface.
 */
namespace Cognex.VisionPro.Interop {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  
  
  /// <summary>
  ///Dispatch interface for CogFitEllipse Object.
  ///</summary>
  [TypeLibType((System.Int16)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
  [Guid("b21b7879-921f-42c1-81ef-19c3f8610520")]
  [ComImport()]
  [SuppressUnmanagedCodeSecurity()]
  public interface ICogFitEllipse : ICogFitEllipseParams {
    
    /// <summary>
    ///Index of Y dispid: 16957456
    ///</summary>
    [DispIdAttribute(16957456)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    new double get_Y([In()] int Index);
    
    /// <summary>
    /// Shares get_Y's dispid because the two are the get and put halves of one indexed Y property;
    /// C# has no named indexed properties, so Y is exposed as explicit accessor methods marked
    /// SpecialName.
    /// </summary>
    [DispIdAttribute(16957456)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    new void set_Y([In()] int Index, [In()] double pVal);
    
    /// <summary>
    /// The point is passed as two separate doubles, not as a struct, so no custom marshaling is
    /// needed.
    /// </summary>
    [DispIdAttribute(16957505)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void AddPoint([In()] double X, [In()] double Y);
    
    [DispIdAttribute(16957506)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void SetPoint([In()] int Index, [In()] double X, [In()] double Y);
    
    [DispIdAttribute(16957507)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void DeletePoint([In()] int Index);
    
    /// <summary>
    /// Both coordinates return through out parameters; Optional marks them as optional arguments in
    /// the COM signature.
    /// </summary>
    [DispIdAttribute(16957508)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void GetPoint([In()] int Index, [Optional()] out double X, [Optional()] out double Y);
    
    /// <summary>
    /// The managed string is marshaled as a BSTR, and "." is passed when the caller gives no space
    /// name; the returned COM interface surfaces as CogFitEllipseResult.
    /// </summary>
    [DispIdAttribute(16957472)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new CogFitEllipseResult Execute([In()] [MarshalAs(UnmanagedType.BStr)] string SelectedSpaceName = ".");
  }
  
  /// <summary>
  ///Dispatch interface for CogFitEllipseParams Object.
  ///</summary>
  [Guid("3bdc0de1-d0ab-46b0-838e-5a8657098d98")]
  [TypeLibType((System.Int16)((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)))]
  [ComImport()]
  [SuppressUnmanagedCodeSecurity()]
  public interface ICogFitEllipseParams {
    
    /// <summary>
    ///Index of Y dispid: 16957456
    ///</summary>
    [DispIdAttribute(16957456)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    double get_Y([In()] int Index);
    
    /// <summary>
    /// Index selects which stored point's Y coordinate is overwritten; the X side of the same point
    /// is reached through a separate member.
    /// </summary>
    [DispIdAttribute(16957456)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_Y([In()] int Index, [In()] double pVal);
    
    [DispIdAttribute(16957505)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void AddPoint([In()] double X, [In()] double Y);
    
    [DispIdAttribute(16957506)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void SetPoint([In()] int Index, [In()] double X, [In()] double Y);
    
    [DispIdAttribute(16957507)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void DeletePoint([In()] int Index);
    
    /// <summary>
    /// Unlike the other point methods, this one writes into caller variables instead of changing
    /// the object's points.
    /// </summary>
    [DispIdAttribute(16957508)]
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetPoint([In()] int Index, [Optional()] out double X, [Optional()] out double Y);
  }
  
  /// <summary>
  ///Dispatch interface for CogFitEllipseParams Object.
  ///</summary>
  [TypeLibType((System.Int16)((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
  [Guid("8bbbdd74-f7d4-432b-b5e4-e731084f2fa3")]
  [ComImport()]
  [SuppressUnmanagedCodeSecurity()]
  public interface ICogFitEllipseParams_Disp : ICogFitEllipseParams {
    
    /// <summary>
    ///Index of NumPoints dispid: 16957454
    ///</summary>
    [DispIdAttribute(16957454)]
    new int NumPoints {
      // NumPoints has a getter and a setter, so the count can be written directly, not only
      // changed through AddPoint and DeletePoint.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      set ;
    }
    
    /// <summary>
    ///Index of X dispid: 16957455
    ///</summary>
    [DispIdAttribute(16957455)]
    [IndexerName("X")]
    new double this[[In()] int Index] {
      // IndexerName makes this indexer compile to get_X and set_X, matching the COM property name,
      // so X is read as obj[i] while Y goes through get_Y and set_Y.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In()]
      set ;
    }
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    new double get_Y([In()] int Index);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    new void set_Y([In()] int Index, [In()] double pVal);
    
    /// <summary>
    ///Index of NumToIgnore dispid: 16957457
    ///</summary>
    [DispIdAttribute(16957457)]
    new int NumToIgnore {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      set ;
    }
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void AddPoint([In()] double X, [In()] double Y);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void SetPoint([In()] int Index, [In()] double X, [In()] double Y);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void DeletePoint([In()] int Index);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void GetPoint([In()] int Index, [Optional()] out double X, [Optional()] out double Y);
    
    /// <summary>
    ///Index of RotationConstraintEnabled dispid: 16957458
    ///</summary>
    [DispIdAttribute(16957458)]
    new bool RotationConstraintEnabled {
      // The enable flag and the RotationConstraint value are separate properties, so each can be
      // set without touching the other.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      set ;
    }
    
    /// <summary>
    ///Index of RotationConstraint dispid: 16957513
    ///</summary>
    [DispIdAttribute(16957513)]
    new double RotationConstraint {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      set ;
    }
    
    /// <summary>
    /// Meant to be followed by ResumeAndFireEvent; EventDeliverySuspended exposes the current
    /// state.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void SuspendEventDelivery();
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void ResumeAndFireEvent();
    
    /// <summary>
    ///Index of EventDeliverySuspended dispid: 16789511
    ///</summary>
    [DispIdAttribute(16789511)]
    new int EventDeliverySuspended {
      // Read-only and typed as int rather than bool.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
    }
  }
}
