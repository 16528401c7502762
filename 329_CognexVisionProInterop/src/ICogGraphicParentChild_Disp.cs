/*
 * Extends the parent-child interface for dispatch callers with navigation of the graphic tree.
 * Parent reads or replaces the parent link, Children exposes the child collection, and
 * GetParentFromChildTransform gives the transform across one such link.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("7C28F1D5-CC15-41E8-8AC8-51FB0F6EE6FF"), SuppressUnmanagedCodeSecurity, TypeLibType((short) 0x1010), ComImport]
    public interface ICogGraphicParentChild_Disp : ICogGraphicParentChild
    {
        /// <summary>
        /// Parent can be read and written, while Children has only a getter, so children are
        /// reached through the returned collection object.
        /// </summary>
        [DispId(0x1011019)]
        ICogGraphicParentChild Parent { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0x101101a)]
        CogGraphicChildren Children { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In, MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
