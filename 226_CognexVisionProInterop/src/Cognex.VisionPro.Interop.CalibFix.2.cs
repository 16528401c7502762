/*
 * Declares managed views of COM interfaces so .NET code can drive a native fixture object and a
 * native point-pair object. No member has a managed body: every call is forwarded by the runtime
 * to the COM object behind the interface, and a failing HRESULT comes back as a COMException. The
 * fixture interface carries a name, a 2D transform, an output-space setting and a duplicate-name
 * policy, plus an Execute call from image to image. The point-pair interfaces hold two indexed
 * groups of X/Y values that ComputeGroupAFromGroupBTransform turns into a transform with an RMS
 * error.
 */
namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Diagnostics.CodeAnalysis;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Security;
  
  /// <summary>
  /// ComImport with this Guid means the runtime gets the interface by calling QueryInterface with
  /// that ID when a COM object is cast to it. FDispatchable and FHidden mark it as dispatch-only
  /// and hidden from type-library browsers. SuppressUnmanagedCodeSecurity skips the code access
  /// security stack walk on each native call.
  /// </summary>
  [ComImport()]
  [SuppressUnmanagedCodeSecurity()]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
  [Guid("4DCF5E7B-D217-11D5-BD43-00104B1CAA62")]
  public interface ICogFixture_Disp : ICogFixture
  {
    // User-visible dispatch properties
    
    [DispId(0x1006001)]
    string FixturedSpaceName
    {
      // The native BSTR is turned into a managed string and then released; a null BSTR arrives as
      // null.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      // [In] means the string only travels into the object; nothing is marshaled back after the
      // call.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: MarshalAs(UnmanagedType.BStr)]
      [param: In]
      set;
    }

    [DispId(0x1006002)]
    ICogTransform2D UnfixturedFromFixturedTransform
    {
      // The transform comes back as a COM interface pointer inside a runtime callable wrapper, so
      // the caller holds a reference to the native transform object.
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: MarshalAs(UnmanagedType.Interface)]
      [param: In]
      set;
    }

    /// <summary>
    /// Enum properties marshal as their underlying integer, so a native value the enum does not
    /// name still arrives, as a raw number.
    /// </summary>
    [DispId(0x1006003)]
    CogFixtureSpaceToOutputConstants SpaceToOutput
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(0x1006022)]
    CogFixturedSpaceNameDuplicateHandlingConstants FixturedSpaceNameDuplicateHandling
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    // User-visible dispatch methods

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogImage Execute([In, MarshalAs(UnmanagedType.Interface)] ICogImage InputImage);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLocalComputerName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogObject Clone();

    /// <summary>
    /// The identifier travels as a BSTR and the result is marshaled as IUnknown, so the caller gets
    /// an untyped COM object and must cast it to an interface before using it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

    /// <summary>
    /// MarshalAs Struct maps object to a VARIANT, so numbers, strings, null and COM objects all
    /// pass through Tag in VARIANT form.
    /// </summary>
    object Tag
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: MarshalAs(UnmanagedType.Struct)]
      [param: In]
      set;
    }

    /// <summary>
    /// A second setter that takes the same VARIANT. It sits beside Tag's set accessor, following
    /// the COM split between by-value and by-reference property puts.
    /// </summary>
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);

    /// <summary>
    /// With no MarshalAs, a bool on a COM interface member marshals as VARIANT_BOOL.
    /// </summary>
    [DispId(0x100B011)]
    bool HasChanged
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuspendEventDelivery();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResumeAndFireEvent();

    [DispId(0x1003007)]
    int EventDeliverySuspended
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
  
  /// <summary>
  /// FDual makes these members callable through the vtable as well as through IDispatch, and
  /// FNonExtensible says the object adds no members at run time. Keep the declaration order,
  /// because a ComImport interface maps each declared method to the next vtable slot in sequence.
  /// </summary>
  [ComImport()]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
  [SuppressUnmanagedCodeSecurity()]
  [Guid("770734A3-BD16-11D5-BD3D-00104B1CAA62")]
  public interface ICogNPointToNPoint
  {
    /// <summary>
    /// C# cannot declare named indexed properties, so each one is a pair of SpecialName get_/set_
    /// methods. The getter and setter share one DispId, the way a COM property get and put do.
    /// </summary>
    [DispId(0x1027007)]
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_GroupAPointY([In] int Index);
    [DispId(0x1027007)]
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_GroupAPointY([In] int Index, [In] double pVal);

    [DispId(0x1027004)]
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_GroupBPointX([In] int Index);
    [DispId(0x1027004)]
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_GroupBPointX([In] int Index, [In] double pVal);

    [DispId(0x1027005)]
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_GroupBPointY([In] int Index);
    [DispId(0x1027005)]
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_GroupBPointY([In] int Index, [In] double pVal);

    // User-visible dispatch methods
    
    [DispId(0x102700A)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetGroupAPoint([In] int Index, [In] double X, [In] double Y);

    [DispId(0x102700B)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetGroupBPoint([In] int Index, [In] double X, [In] double Y);

    [DispId(0x102700C)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetGroupAPoint([In] int Index, out double X, out double Y);

    [DispId(0x102700D)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetGroupBPoint([In] int Index, out double X, out double Y);

    [DispId(0x102700E)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddPointPair([In] double GroupAX, [In] double GroupAY, [In] double GroupBX, [In] double GroupBY);

    [DispId(0x102700F)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeletePointPair([In] int Index);

    /// <summary>
    /// [Optional] only marks the parameter optional in COM metadata; C# callers must still pass an
    /// out variable.
    /// </summary>
    [DispId(0x1027010)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogTransform2D ComputeGroupAFromGroupBTransform([Optional] out double RMSError);
  }
  
  /// <summary>
  /// Members of the base interface are declared again here because a ComImport interface's vtable
  /// holds only the members it declares itself, not those of its base.
  /// </summary>
  [ComImport()]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
  [Guid("88F8CB5B-BD16-11D5-BD3D-00104B1CAA62")]
  [SuppressUnmanagedCodeSecurity()]
  public interface ICogNPointToNPoint_Disp : ICogNPointToNPoint
  {
    // User-visible dispatch properties

    [DispId(0x1027003)]
    int NumPoints
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// IndexerName makes the compiler emit this indexer's accessors as get_GroupAPointX and
    /// set_GroupAPointX, matching the other indexed point accessors; from C# it is used as obj[i].
    /// </summary>
    [DispId(0x1027006)]
    [IndexerName("GroupAPointX")]
    double this[[In] int Index]
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// These declarations carry the same signatures as the base ones and hide them. A call through
    /// this type therefore uses this interface's own slots and dispatch entries.
    /// </summary>
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_GroupAPointY([In] int Index);
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_GroupAPointY([In] int Index, [In] double pVal);

    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_GroupBPointX([In] int Index);
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_GroupBPointX([In] int Index, [In] double pVal);

    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_GroupBPointY([In] int Index);
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_GroupBPointY([In] int Index, [In] double pVal);

    // User-visible dispatch methods
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetGroupAPoint([In] int Index, [In] double X, [In] double Y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetGroupBPoint([In] int Index, [In] double X, [In] double Y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetGroupAPoint([In] int Index, out double X, out double Y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetGroupBPoint([In] int Index, out double X, out double Y);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddPointPair([In] double GroupAX, [In] double GroupAY, [In] double GroupBX, [In] double GroupBY);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeletePointPair([In] int Index);

    [DispId(0x1027008)]
    CogNPointToNPointDOFConstants DOFsToCompute
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    [DispId(0x102708A)]
    CogCalibFixComputationModeConstants ComputationMode
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// The same out-parameter rule applies here: C# callers must supply the RMSError variable even
    /// though COM marks it optional.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogTransform2D ComputeGroupAFromGroupBTransform([Optional] out double RMSError);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLocalComputerName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogObject Clone();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

    object Tag
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: MarshalAs(UnmanagedType.Struct)]
      [param: In]
      set;
    }
    
    /// <summary>
    /// This mirrors the fixture interface's let_Tag, a by-value put of a VARIANT beside the set
    /// accessor.
    /// </summary>
    [SpecialName()]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);

    [DispId(0x100B011)]
    bool HasChanged
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Takes no arguments and returns nothing, so a failure shows up only as the COMException
    /// raised from its HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuspendEventDelivery();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResumeAndFireEvent();

    /// <summary>
    /// Exposes only a getter, so managed code can read this integer but not set it.
    /// </summary>
    [DispId(0x1003007)]
    int EventDeliverySuspended
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }

}
