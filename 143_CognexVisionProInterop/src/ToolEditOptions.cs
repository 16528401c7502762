/*
 * Declares a COM-imported coclass and its interface for a tool-edit options object whose only
 * member is Refresh; the coclass's extern Refresh has no managed body, and the runtime forwards
 * each call to the COM object.
 */
namespace Cognex.VisionPro.Interop {
using System;
using Cognex.VisionPro;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
 [ComImport, ClassInterface((short) 0x0), SuppressUnmanagedCodeSecurity, Guid("76BA9862-48E3-4525-828A-89F0523E6DF9")]
  public class ToolEditOptionsClass:_ToolEditOptions, ToolEditOptions
  {
[ DispId( unchecked((int)(0x60030002)) )][MethodImpl(MethodImplOptions.InternalCall)] public  virtual extern void Refresh();
}
 [ComImport, TypeLibType((short) 0x10D0), SuppressUnmanagedCodeSecurity, Guid("A7045C95-C1D4-4E69-9FBF-8A500977716B")]
  public interface _ToolEditOptions{
[MethodImpl(MethodImplOptions.InternalCall)][ DispId( unchecked((int)(0x60030002)) )]void Refresh();
}
} // namespace
