/*
 * Opaque 8-byte native type used as the single grabber's interface pointer target.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
#region com imports
[NativeCppClass,StructLayout(LayoutKind.Sequential, Size = 8)]
public struct ICogFrameGrabber8504_Disp {
}
#pragma warning restore 169
#endregion com imports
