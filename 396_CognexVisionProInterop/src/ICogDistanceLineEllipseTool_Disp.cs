/*
 * Declares the dual COM interface for a line-to-ellipse distance tool, extending
 * ICogDistanceLineEllipseTool with the same tool members as the line-to-circle interface. Inputs
 * InputImage, Line and Ellipse are settable interface pointers, and the get-only LineX, LineY,
 * EllipseX, EllipseY and Distance carry the results next to RunStatus. The member order defines
 * the COM vtable layout, so changing the order, or adding or dropping a member, shifts every later
 * slot and misroutes calls.
 */
namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Runtime.InteropServices;
  using System.Security;

  /// <summary>
  /// The Guid identifies this interface to COM and must stay equal to the identifier the server
  /// registers; FHidden marks it as hidden in the type library.
  /// </summary>
  [ComImport]
  [SuppressUnmanagedCodeSecurity]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
  [Guid("49DD720B-9207-42AE-BBA3-AC6B3DDA6631")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ICogDistanceLineEllipseTool_Disp : ICogDistanceLineEllipseTool
  {
    [DispId(16896000)]
    CogRunStatus RunStatus
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
    }
    /// <summary>
    /// Run and Terminate are declared again here, after RunStatus and ToolName, and that position
    /// is what determines their vtable slots in this interface.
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
    CogDistanceLineEllipseLastRunRecordConstants LastRunRecordEnable
    {
      get;
      [param: In] set;
    }
    [DispId(16896005)]
    CogDistanceLineEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
      get;
      [param: In] set;
    }
    [DispId(16896006)]
    CogDistanceLineEllipseCurrentRecordConstants CurrentRecordEnable
    {
      get;
      [param: In] set;
    }
    /// <summary>
    /// This InputImage uses a DispId different from the line-to-circle tool's, so late-bound
    /// callers cannot share dispatch identifiers between the two interfaces.
    /// </summary>
    [DispId(16966192)]
    ICogImage InputImage
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
      [param: MarshalAs(UnmanagedType.Interface)]
      [param: In] set;
    }
    [DispId(16966351)]
    CogLine Line
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
      [param: MarshalAs(UnmanagedType.Interface)]
      [param: In] set;
    }
    [DispId(16966352)]
    CogEllipse Ellipse
    {
      [return: MarshalAs(UnmanagedType.Interface)] get;
      [param: MarshalAs(UnmanagedType.Interface)]
      [param: In] set;
    }
    /// <summary>
    /// The coordinate and distance results are get-only doubles returned by value.
    /// </summary>
    [DispId(16966354)]
    double LineX
    {
      get;
    }
    [DispId(16966355)]
    double LineY
    {
      get;
    }
    [DispId(16966356)]
    double EllipseX
    {
      get;
    }
    [DispId(16966357)]
    double EllipseY
    {
      get;
    }
    [DispId(16966358)]
    double Distance
    {
      get;
    }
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
    /// <summary>
    /// Both record factories return a CogRecord as a COM interface pointer.
    /// </summary>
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
    /// <summary>
    /// The ProgID or class ID string travels as a BSTR, and the new object comes back as a raw
    /// IUnknown typed as object, so the caller must cast it to the interface it needs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.IUnknown)]
    object CreateObject([MarshalAs(UnmanagedType.BStr)] [In] string ProgIDOrClassID);
    object Tag
    {
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
      [param: MarshalAs(UnmanagedType.Struct)]
      [param: In] set;
    }
    void let_Tag([MarshalAs(UnmanagedType.Struct)] [In] object pVal);
    /// <summary>
    /// HasChanged is both readable and writable, so callers can clear it as well as query it.
    /// </summary>
    [DispId(16822289)]
    bool HasChanged
    {
      get;
      [param: In] set;
    }
  }
}
