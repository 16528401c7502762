/*
 * Mirrors a native C++ class as an eight-byte sequential struct holding one double, so managed
 * code can pass pointers to it; Copy assigns no field itself but hands target and source to
 * Module1.ccDegree_copy.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.PMAlign.CogPMAlignFlex;
using Cognex.VisionPro.PMAlign.Implementation;
using Cognex.VisionPro.PMAlign.Implementation.Internal;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ccDegree
{
  private double value;

  [SpecialName]
  public static unsafe void Copy(ccDegree* target, ccDegree* source)
  {
    Module1.ccDegree_copy(target, source);
  }
}
