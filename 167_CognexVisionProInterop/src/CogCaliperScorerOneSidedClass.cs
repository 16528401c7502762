/*
 * Declares the managed proxy for a native COM one-sided caliper scorer, which forwards each extern
 * call to the COM instance. It exposes scoring by edge count and a five-value XY parameter set
 * that is written and read in the same order. It also offers change events through ICogChangeEvent
 * and suspension of event delivery. It lists none of the persistence interfaces that the contrast
 * scorer implements.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("71B28E73-2234-4F68-84EF-88C7A422400B"), ClassInterface((short) 0), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), SuppressUnmanagedCodeSecurity]
    public class CogCaliperScorerOneSidedClass : ICogCaliperScorerOneSided, CogCaliperScorerOneSided, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [DispId(0x101301a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Scores([In] int NumEdges);
        /// <summary>
        /// All five values are passed at once, so to alter one, read the current set with
        /// GetXYParameters and pass the other four back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1013096)]
        public virtual extern void SetXYParameters([In] double X0, [In] double X1, [In] double XC, [In] double Y0, [In] double Y1);
        [DispId(0x1013097), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetXYParameters([Optional] out double X0, [Optional] out double X1, [Optional] out double XC, [Optional] out double Y0, [Optional] out double Y1);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// The suspension state comes back as an int, not a bool.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
