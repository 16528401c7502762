/*
 * Declares a COM-imported parameters object that exposes only the three change-event delivery
 * members, plus state identifiers for histogram settings. CogHistogramClass in CogHistogram.cs
 * also implements ICogHistogramParams, so both objects present the same parameter interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    #region Coclass

    [ComImport]
    [Guid("24B08EA4-4E55-46C4-BBB6-459EB0B9BF0E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [SuppressUnmanagedCodeSecurity]
    public class CogHistogramParamsClass : ICogHistogramParams, CogHistogramParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }

    #endregion

    #region Enums

    /// <summary>
    /// These values are not single bits, so ORing two of them gives a value that cannot be split
    /// back into both.
    /// </summary>
    public enum CogHistogramStateIDs
    {
        cogHistogram_RegionMode = 16863801,
        cogHistogram_NumBins = 16863802,
        cogHistogram_InputImageMask = 16863809,
        cogHistogram_InputImageMaskOffsetX = 16863810,
        cogHistogram_InputImageMaskOffsetY = 16863811,
        cogHistogram_BinMode = 16863267,
    }
    #endregion
}
