/*
 * An 8-byte sequential struct holding one double, whose CopyFrom copies between two pointers
 * through NativeModule.CopyDegree.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ccDegree {
  double value;

  [SpecialName]
  public static unsafe void CopyFrom(ccDegree* destination, ccDegree* source) {
    NativeModule.CopyDegree(destination, source);
  }
}
