/*
 * Declares a hidden, dispatch-only managed view of a circle-fitting COM object that derives from
 * ICogFitCircle, with every member carried by the runtime's COM bridge. It gathers the point list,
 * the X indexer and the Y accessors, the radius constraint, Execute returning a
 * CogFitCircleResult, and object-level members such as Clone, CreateObject, Tag, HasChanged and
 * event suspension. Members are redeclared with new so that this interface presents them under its
 * own type, since COM interop lays out slots from the declaring interface alone.
 */
namespace Cognex.VisionPro.Interop {
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  
  
  /// <summary>
  ///Dispatch interface for CogFitCircle Object.
  ///</summary>
  [TypeLibType((System.Int16)((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
  [Guid("f434fb9b-8feb-4060-9056-23bd8709449c")]
  [ComImport()]
  [SuppressUnmanagedCodeSecurity()]
  public interface ICogFitCircle_Disp : ICogFitCircle {
    
    /// <summary>
    ///Index of NumPoints dispid: 16957492
    ///</summary>
    [DispIdAttribute(16957492)]
    new int NumPoints {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      set ;
    }
    
    /// <summary>
    ///Index of X dispid: 16957493
    ///</summary>
    [DispIdAttribute(16957493)]
    [IndexerName("X")]
    new double this[[In()] int Index] {
      // Compiles to get_X and set_X, so the X coordinates are read and written as obj[i].
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In()]
      set ;
    }
    
    /// <summary>
    /// Y has no C# indexer because a type can have only one indexer name, so the accessor methods
    /// are declared directly.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    new double get_Y([In()] int Index);
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_Y([In()] int Index, [In()] double pVal);
    
    /// <summary>
    ///Index of NumToIgnore dispid: 16957495
    ///</summary>
    [DispIdAttribute(16957495)]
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
    
    /// <summary>
    /// Both coordinates return through out parameters marked Optional in the COM signature.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    new void GetPoint([In()] int Index, [Optional()] out double X, [Optional()] out double Y);
    
    /// <summary>
    ///Index of RadiusConstraintEnabled dispid: 16957496
    ///</summary>
    [DispIdAttribute(16957496)]
    new bool RadiusConstraintEnabled {
      // The enable flag and the RadiusConstraint value are independent properties at this level.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      set ;
    }
    
    /// <summary>
    ///Index of RadiusConstraint dispid: 16957497
    ///</summary>
    [DispIdAttribute(16957497)]
    new double RadiusConstraint {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      set ;
    }
    
    /// <summary>
    /// The space name is marshaled as a BSTR, with "." passed when the caller omits it; the result
    /// surfaces as CogFitCircleResult.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new CogFitCircleResult Execute([In()] [MarshalAs(UnmanagedType.BStr)] string SelectedSpaceName = ".");
    
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetLocalComputerName();
    
    /// <summary>
    /// The copy comes back typed as ICogObject, so callers must cast it to reach the circle-fitting
    /// members.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new ICogObject Clone();
    
    /// <summary>
    /// The argument is marshaled as a BSTR, and the result is a raw IUnknown seen as object, so
    /// callers cast it to the interface they need.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    new object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
    
    /// <summary>
    /// MarshalAs Struct on an object maps to a COM VARIANT, so Tag can carry any value a VARIANT
    /// holds.
    /// </summary>
    new object Tag {
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In()]
      [param: MarshalAs(UnmanagedType.Struct)]
      set ;
    }
    
    /// <summary>
    /// A C# property can have only one setter, so this extra put accessor for Tag is declared as a
    /// separate SpecialName method.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [SpecialName()]
    new void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
    
    /// <summary>
    ///Index of HasChanged dispid: 16822289
    ///</summary>
    [DispIdAttribute(16822289)]
    new bool HasChanged {
      // Writable as well as readable, so managed code can reset the flag itself.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In()]
      set ;
    }
    
    /// <summary>
    /// Meant to be followed by ResumeAndFireEvent, and EventDeliverySuspended reports the state.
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
      // Read-only, and typed as int rather than bool.
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get ;
    }
  }
}
