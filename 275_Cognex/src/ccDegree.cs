/*
 * Wraps one double of degrees in an 8-byte sequential layout; copying goes through Module1.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ccDegree
{
    private double _m_Degrees;

    public static void CopyConstruct(ccDegree* target, ccDegree* source)
    {
        Module1.DegreeCopyConstruct(target, source);
    }
}
