/*
 * Extends the rigid-transform interface into a hidden dispatch view. It adds Rotation,
 * TranslationX and TranslationY as properties and appends the general transform, linear, copyable,
 * object and event-suppression members. The rigid members are declared again, without DispIds,
 * because a ComImport interface takes its slots only from its own declarations. Every call passes
 * through the interop marshaler to the unmanaged object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// With no InterfaceType attribute, declaration order fixes vtable position. The three
    /// properties come first among this interface's own members and everything else follows in
    /// sequence, so reordering breaks binding to the unmanaged object.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("7229E0C7-134F-4D54-9CFC-149D40B9BAB5")]
    public interface ICogTransform2DRigid_Disp : ICogTransform2DRigid
    {
        /// <summary>
        /// Rotation, TranslationX and TranslationY carry DispIds 0x100F072 to 0x100F074, just below
        /// the base interface's Identity at 0x100F076.
        /// </summary>
        [DispId(0x100F072)]
        double Rotation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x100F073)]
        double TranslationX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x100F074)]
        double TranslationY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// These redeclarations repeat the base signatures, including the 0.0 default for Tolerance
        /// and the rigid-only Compose argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Identity([In] double Tolerance = 0.0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DRigid Copy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DRigid Compose([In][MarshalAs(UnmanagedType.Interface)] CogTransform2DRigid RightSide);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DRigid Invert();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MapVector([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);

        /// <summary>
        /// Takes, in the same order, the three values the Rotation, TranslationX and TranslationY
        /// properties expose one by one by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRotationTranslation([In] double Rotation, [In] double TranslationX, [In] double TranslationY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetRotationTranslation([Optional] out double Rotation, [Optional] out double TranslationX, [Optional] out double TranslationY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double MapAngle([In] double Angle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear GetLinearTransform();

        /// <summary>
        /// The input is a SAFEARRAY of doubles sent in only, so results come back solely through
        /// the returned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double[] MapPoints([In] ref double[] InputXY);

        #region ICogTransform2DLinear Properties

        /// <summary>
        /// Linear is get-only here too, with the same DispId 0x100F01B as in the
        /// perspective-and-radial dispatch interface.
        /// </summary>
        [DispId(0x100F01B)]
        bool Linear
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        #endregion ICogTransform2DLinear Properties

        #region ICogTransform2DLinear Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear LinearTransform([In] double X, [In] double Y);

        /// <summary>
        /// FromPoints is a two-dimensional SAFEARRAY sent in only. RMSError returns as an out value
        /// beside the linear transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional] out double RMSError);

        #endregion ICogTransform2DLinear Methods

        #region ICogTransform2D Methods

        /// <summary>
        /// The Base methods return the general ICogTransform2D and need a cast to reach rigid
        /// members. Copy, Compose and Invert above return CogTransform2DRigid directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D CopyBase();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D ComposeBase([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D InvertBase();

        #endregion ICogTransform2D Methods

        #region ICogCopyable Methods

        /// <summary>
        /// The marshaler converts the BSTR result to a managed string and frees it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// Returns a raw IUnknown wrapped as object, which callers must cast to the interface they
        /// want.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        #endregion ICogCopyable Methods

        #region ICogObject Properties

        /// <summary>
        /// Tag travels as a VARIANT both ways, and let_Tag below is a separate entry for the same
        /// assignment.
        /// </summary>
        object Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// HasChanged is read-write, with DispId 0x100B011 as in the perspective-and-radial
        /// dispatch interface.
        /// </summary>
        [DispId(0x100B011)]
        bool HasChanged
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        #endregion ICogObject Properties

        #region ICogEventDeliverySuppressor Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();

        /// <summary>
        /// EventDeliverySuspended is get-only and typed int, and its DispId 0x1003007 is the same
        /// in both dispatch interfaces.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        #endregion ICogEventDeliverySuppressor Methods
    }
}
