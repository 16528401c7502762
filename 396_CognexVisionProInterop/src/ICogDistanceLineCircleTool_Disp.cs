/*
 * Declares the dual COM interface through which .NET code drives a line-to-circle distance tool:
 * it exposes settable inputs InputImage, Line and InputCircle, the Run and Terminate methods, and
 * get-only results RunStatus, LineX, LineY, CircleX, CircleY and Distance. Every call crosses into
 * COM, with strings passed as BSTR, objects as interface pointers and Tag as a VARIANT. Because
 * the interface is imported, the order of its members fixes the vtable slots, so members must not
 * be reordered, inserted or removed.
 */
namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Runtime.InteropServices;
  using System.Security;

  /// <summary>
  /// The Guid must match the interface identifier the COM server registers, and InterfaceIsDual
  /// lets a caller bind either through the vtable or through IDispatch using the DispId values
  /// below.
  /// </summary>
  [ComImport]
  [SuppressUnmanagedCodeSecurity]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
  [Guid("430A313C-595C-4E8D-8A57-4B13CC912009")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ICogDistanceLineCircleTool_Disp : ICogDistanceLineCircleTool
  {
    [DispId(16896000)]
    CogRunStatus RunStatus
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
    }
    /// <summary>
    /// Unlike its neighbours this carries no DispId, but its vtable slot still follows from where
    /// it sits in the member list.
    /// </summary>
    void Run();
    [DispId(16896002)]
    string ToolName
    {
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [param: MarshalAs(UnmanagedType.BStr)]
      [param: In] set;
    }
    void Terminate();
    [DispId(16896004)]
    CogDistanceLineCircleLastRunRecordConstants LastRunRecordEnable
    {
      get;
      [param: In] set;
    }
    [DispId(16896005)]
    CogDistanceLineCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
      get;
      [param: In] set;
    }
    [DispId(16896006)]
    CogDistanceLineCircleCurrentRecordConstants CurrentRecordEnable
    {
      get;
      [param: In] set;
    }
    /// <summary>
    /// InputImage, Line and InputCircle are read and written as interface pointers, so assigning
    /// one hands the tool a reference to a COM object, not a copy of its value.
    /// </summary>
    [DispId(16966054)]
    ICogImage InputImage
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
      [param: MarshalAs(UnmanagedType.Interface)]
      [param: In] set;
    }
    [DispId(16966311)]
    CogLine Line
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
      [param: MarshalAs(UnmanagedType.Interface)]
      [param: In] set;
    }
    [DispId(16966312)]
    CogCircle InputCircle
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
      [param: MarshalAs(UnmanagedType.Interface)]
      [param: In] set;
    }
    [DispId(16966314)]
    double LineX
    {
      get;
    }
    [DispId(16966315)]
    double LineY
    {
      get;
    }
    [DispId(16966316)]
    double CircleX
    {
      get;
    }
    [DispId(16966317)]
    double CircleY
    {
      get;
    }
    [DispId(16966318)]
    double Distance
    {
      get;
    }
    /// <summary>
    /// These Base properties take the general tool record enums, while the three Enable properties
    /// above take enums specific to this tool.
    /// </summary>
    [DispId(16896012)]
    CogToolLastRunRecordConstants LastRunRecordEnableBase
    {
      get;
      [param: In] set;
    }
    [DispId(16896013)]
    CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase
    {
      get;
      [param: In] set;
    }
    [DispId(16896014)]
    CogToolCurrentRecordConstants CurrentRecordEnableBase
    {
      get;
      [param: In] set;
    }
    [DispId(16896018)]
    CogStringCollection ExposedInputProperties
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
    }
    [DispId(16896019)]
    CogStringCollection ExposedOutputProperties
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
    }
    [return: MarshalAs(UnmanagedType.Interface)]
    CogRecord CreateCurrentRecord();
    [return: MarshalAs(UnmanagedType.Interface)]
    CogRecord CreateLastRunRecord();
    [DispId(16896022)]
    string ControlProgID
    {
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
      [param: MarshalAs(UnmanagedType.BStr)]
      [param: In] set;
    }
    void SuspendEventDelivery();
    void ResumeAndFireEvent();
    [DispId(16789511)]
    int EventDeliverySuspended
    {
      get;
    }
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetLocalComputerName();
    [return: MarshalAs(UnmanagedType.Interface)]
    ICogObject Clone();
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateObject([MarshalAs(UnmanagedType.BStr)] [In] string ProgIDOrClassID);
    /// <summary>
    /// Tag is marshalled as a VARIANT, so it carries any value COM can hold in one; let_Tag below
    /// accepts the same VARIANT form as a plain method.
    /// </summary>
    object Tag
    {
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
      [param: MarshalAs(UnmanagedType.Struct)]
      [param: In] set;
    }
    void let_Tag([MarshalAs(UnmanagedType.Struct)] [In] object pVal);
    [DispId(16822289)]
    bool HasChanged
    {
      get;
      [param: In] set;
    }
  }
}
