/*
 * Declares the managed proxy for a native COM caliper scorer, whose extern stubs forward to the
 * COM instance. It exposes scoring by edge count and raises change events through the
 * ICogChangeEvent source interface named in ComSourceInterfaces. It also lets callers suspend and
 * resume event delivery. Unlike the contrast scorer, it lists no persistence interfaces.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.CodeDom.Compiler;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("A87621DF-294C-4243-AE32-B2384344E9D5"), SuppressUnmanagedCodeSecurity, ClassInterface((short) 0), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    public class CogCaliperScorerClass : ICogCaliperScorer, CogCaliperScorer, ICogChangeEvent_Event, ICogChangeEventConfiguration
    {
        [DispId(0x101301a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Scores([In] int NumEdges);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// The suspension state comes back as an int rather than a bool, so callers must test it
        /// numerically.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
