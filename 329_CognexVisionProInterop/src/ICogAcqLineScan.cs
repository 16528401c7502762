/*
 * Declares a COM interface that reads and writes a StepsPerLine and Step16thsPerLine pair and
 * resets a counter, each call dispatched by its own ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop;

[ComImport()]
[TypeLibType((short)4288)]
[Guid("493D1330-EB5A-40A0-AC4E-ED4A2F2C738B")]
[SuppressUnmanagedCodeSecurity()]
public interface ICogAcqLineScan
{
    /// <summary>
    /// Both out values are optional, so a caller can ask for either part alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x010010FA)]
    void GetStepsPerLine([Optional] out int StepsPerLine, [Optional] out int Step16thsPerLine);

    /// <summary>
    /// Step16thsPerLine may be omitted, in which case 0 is passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x010010FB)]
    void SetStepsPerLine([In] int StepsPerLine, [Optional][In][DefaultParameterValue(0)] int Step16thsPerLine);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(0x01001019)]
    void ResetCounter();
}
