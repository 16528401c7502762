/*
 * Two 8-byte sequential structs each wrap one double angle value. Their Assign methods copy
 * through pointers by calling the matching native Module1 functions.
 */
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.PointMatcher
{
    /// <summary>
    /// The layout must stay one double, matching the native type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ccRadian
    {
        private double m_value;

        public static unsafe void Assign(ccRadian* target, ccRadian* source)
        {
            Module1.ccRadian_Assign(target, source);
        }
    } // end of ccRadian


    [StructLayout(LayoutKind.Sequential, Size = 8)]
    internal struct ccDegree
    {
        private double m_value;

        public static unsafe void Assign(ccDegree* target, ccDegree* source)
        {
            Module1.ccDegree_Assign(target, source);
        }
    } // end of ccDegree
}
