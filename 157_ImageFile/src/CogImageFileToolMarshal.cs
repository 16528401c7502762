/*
 * Declares two native-layout structs, ccRadian and ccDegree, each holding one double; their Assign
 * methods hand the target and source pointers to a Module1 routine.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Size = 8 matches the single double field, so the managed size agrees with the declared native
/// one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct ccRadian
{
    private double value_;

    [SpecialName]
    public static void Assign(ccRadian* target, ccRadian* source)
    {
        Module1.bqa(target, source);
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal unsafe struct ccDegree
{
    private double value_;

    [SpecialName]
    public static void Assign(ccDegree* target, ccDegree* source)
    {
        Module1.bqb(target, source);
    }
}
