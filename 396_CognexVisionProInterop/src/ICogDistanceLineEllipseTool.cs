namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Runtime.InteropServices;
  using System.Security;

  /// <summary> 
  /// Distance Line to Ellipse Tool 
  /// 
  /// Find <see cref="CogLine"/> Line and <see cref="CogEllipse"/> Ellipse tool. The results are accessible via the 
  /// <see cref="ICogDistanceLineEllipseTool_Disp.Line"/>, <see cref="ICogDistanceLineEllipseTool_Disp.Ellipse"/>, 
  /// <see cref="ICogDistanceLineEllipseTool_Disp.LineX"/>, <see cref="ICogDistanceLineEllipseTool_Disp.LineY"/>, 
  /// <see cref="ICogDistanceLineEllipseTool_Disp.EllipseX"/>, <see cref="ICogDistanceLineEllipseTool_Disp.EllipseY"/>, and 
  /// <see cref="ICogDistanceLineEllipseTool_Disp.Distance"/> properties. </summary>
  /// 
  [ComImport]
  [SuppressUnmanagedCodeSecurity]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
  [Guid("319521C4-A58E-4831-9722-954DDCA7D54F")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ICogDistanceLineEllipseTool
  {
    /// <summary>
    /// Compute the <see cref="CogLine"/> Line, <see cref="CogEllipse"/> Ellipse, their coordinates, and the distance between the two. 
    /// </summary>
    [DispId(16896010)]
    void Run();
    /// <summary>
    /// Declared after Run so the interface's slot order matches the COM definition. Moving either
    /// method shifts every later slot.
    /// </summary>
    [DispId(16896011)]
    void Terminate();
  }
}
