/*
 * An 8-byte sequential struct holding one double, whose CopyFrom copies between two pointers
 * through NativeModule.CopyRadian.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ccRadian {
  [SpecialName]
  public static unsafe void CopyFrom(ccRadian* destination, ccRadian* source) {
    NativeModule.CopyRadian(destination, source);
  }

  double value;
}
