/*
 * Presents a fit result as one flat dispatch interface. It holds the point count, indexed X, the
 * per-point getters, the RMS error, and the circle and result graphics. It also holds object-level
 * members: the local computer name, cloning, creating objects, a Tag value and a change flag. The
 * base members are declared again so that they take this interface's own vtable slots in this
 * order.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("ca604ea2-ca87-4a47-832d-cfc8e025f625"), TypeLibType((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)), SuppressUnmanagedCodeSecurity]
    public interface ICogFitCircleResult_Disp : ICogFitCircleResult
    {
        [DispId(0x102c17d)]
        int NumPoints { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This indexer can only be read and is published as X. Y, Used and Distance stay as get_
        /// methods because only one int-keyed indexer fits.
        /// </summary>
        [IndexerName("X"), DispId(0x102c17e)]
        double this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        double get_Y([In] int Index);

        [System.Runtime.CompilerServices.SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        bool get_Used([In] int Index);

        [System.Runtime.CompilerServices.SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        double get_Distance([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetXYUsedDistance([In] int Index, [Optional] out double X, [Optional] out double Y, [Optional] out bool Used, [Optional] out double Distance);

        /// <summary>
        /// RMSError is declared only on this interface and not on ICogFitCircleResult.
        /// </summary>
        [DispId(0x102c183)]
        double RMSError { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogCircle GetCircle();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogGraphicCollection CreateResultGraphics([In] CogFitCircleResultGraphicConstants GraphicOptions);

        /// <summary>
        /// The name comes back marshalled from a BSTR into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        /// <summary>
        /// Clone returns the ICogObject interface, so callers cast the copy back to the result type
        /// they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// ProgIDOrClassID is sent as a BSTR, and the created object returns as a bare IUnknown
        /// that callers cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([MarshalAs(UnmanagedType.BStr), In] string ProgIDOrClassID);

        /// <summary>
        /// Tag is marshalled as a VARIANT in both directions, so any value that converts to a
        /// VARIANT can be stored in it.
        /// </summary>
        object Tag { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// let_Tag is a by-value put method, separate from the Tag setter. Both take the value
        /// marshalled as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), System.Runtime.CompilerServices.SpecialName]
        void let_Tag([MarshalAs(UnmanagedType.Struct), In] object pVal);

        /// <summary>
        /// HasChanged can be written as well as read through this interface.
        /// </summary>
        [DispId(0x100b011)]
        bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }
}
