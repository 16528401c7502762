namespace Cognex.VisionPro.Interop
{
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using System.Security;

  /// <summary> 
  /// Distance Point to Circle Tool 
  /// </summary>
  [ComImport]
  [SuppressUnmanagedCodeSecurity]
  [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
  [Guid("6757C7C0-AA21-417E-87E4-494710CB7666")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface ICogDistancePointCircleTool
  {
    /// <summary>
    /// Compute the <see cref="CogPoint"/> Point, <see cref="CogCircle"/> Circle, their coordinates, and the distance between the two.
    /// </summary>
    [DispId(16896010)]
    void Run();
    /// <summary>
    /// Same order rule as the other tools: Run first, then Terminate, with the same DispIds.
    /// </summary>
    [DispId(16896011)]
    void Terminate();
  }
}
