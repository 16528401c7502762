/*
 * Gathers the full set of fit-circle parameters into one dispatch interface: the point count,
 * indexed X and Y, the point-editing methods, the number of points to ignore, a radius constraint
 * with its enable flag, and control of event delivery. The members inherited from
 * ICogFitCircleParams are declared again here because the runtime builds this interface's vtable
 * only from its own members, in declaration order.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), ComImport, Guid("bc64812d-76da-4842-864e-358fa05fa8c9"), SuppressUnmanagedCodeSecurity]
    public interface ICogFitCircleParams_Disp : ICogFitCircleParams
    {
        /// <summary>
        /// NumPoints can be written as well as read, so the size of the point list can be changed
        /// without AddPoint or DeletePoint.
        /// </summary>
        [DispId(0x102c034)]
        int NumPoints { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// IndexerName publishes the single int-keyed indexer as X. C# permits only one indexer per
        /// parameter signature, which is why Y stays as the get_Y/set_Y methods.
        /// </summary>
        [IndexerName("X"), DispId(0x102c035)]
        double this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        double get_Y([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        void set_Y([In] int Index, [In] double pVal);

        /// <summary>
        /// NumToIgnore is a plain int that can be read and written, and no range check happens on
        /// this side of the interop boundary.
        /// </summary>
        [DispId(0x102c037)]
        int NumToIgnore { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddPoint([In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPoint([In] int Index, [In] double X, [In] double Y);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeletePoint([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

        /// <summary>
        /// RadiusConstraintEnabled and RadiusConstraint are two separate properties, each with its
        /// own DispId.
        /// </summary>
        [DispId(0x102c038)]
        bool RadiusConstraintEnabled { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x102c039)]
        double RadiusConstraint { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// EventDeliverySuspended can only be read and is typed int rather than bool.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
