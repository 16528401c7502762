/*
 * Extends the line-fit parameters interface as a hidden, dispatch-only COM interface. It adds the
 * point count, an indexer for the X coordinate, an ignore count and control of event delivery. The
 * inherited members are declared again because COM interop lays out a derived ComImport
 * interface's vtable only from its own declarations. Dropping or reordering them would shift every
 * later slot.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;

    [ComImport]
    [Guid("715CD696-0207-4FC4-8596-171F8212EBDC")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogFitLineParams_Disp : ICogFitLineParams {
        /// <summary>
        /// NumPoints can be written as well as read here, whereas the result interface exposes it
        /// as read-only.
        /// </summary>
        [DispId(0x102C10E)]
        int NumPoints {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// IndexerName("X") makes this indexer the X coordinate of the point at Index, the
        /// counterpart of the get_Y and set_Y pair.
        /// </summary>
        [DispId(0x102C10F)]
        [IndexerName("X")]
        double this[[In] int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        double get_Y([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_Y([In] int Index, [In] double pVal);
        [DispId(0x102C111)]
        int NumToIgnore {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPoint([In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPoint([In] int Index, [In] double X, [In] double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePoint([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPoint([In] int Index, [Optional, Out] out double X, [Optional, Out] out double Y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// EventDeliverySuspended has only a getter, so its value changes only through the two
        /// event-delivery methods or the native object itself.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
