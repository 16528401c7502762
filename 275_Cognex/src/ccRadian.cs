/*
 * Wraps one double of radians in an 8-byte sequential layout; copying goes through Module1.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct ccRadian
{
    private double _m_Radians;

    public static void CopyConstruct(ccRadian* target, ccRadian* source)
    {
        Module1.RadianCopyConstruct(target, source);
    }
}
