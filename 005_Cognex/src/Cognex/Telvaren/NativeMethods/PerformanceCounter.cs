/*
 * Declares the native high-resolution counter calls from CoreDll.dll. Elapsed seconds are the
 * difference between two counter readings divided by the frequency, which is in counts per second.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.NativeMethods
{
    public class PerformanceCounter
    {
    #region Native Method DLLs

    private const string DllName = "CoreDll.dll";

    #endregion

    #region Native Method Declarations

    [DllImport(DllName, CharSet = CharSet.Auto)]
    public static extern bool QueryPerformanceCounter(out Int64 lpPerformanceCount);

    [DllImport(DllName, CharSet = CharSet.Auto)]
    public static extern bool QueryPerformanceFrequency(out Int64 lpPerformanceFrequency);

    #endregion
  }
}
