/*
 * Declares a late-bound COM view of a perspective-plus-radial 2D transform object. Through it,
 * managed code reads and writes fourteen double parameters and an Inverted flag, maps single
 * points or point arrays, and derives linear transforms. It also reaches the general transform,
 * copyable, tag, change-flag and event-suppression members. Every member is a runtime-supplied COM
 * call with no managed body, so arguments pass through the interop marshaler to the unmanaged
 * object and results return the same way. The fifteen values appear both as separate properties
 * and, under shortened names, as the argument list of SetPerspectiveRadialLinearParams and
 * GetPerspectiveRadialLinearParams.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this ComImport interface as dual
    /// and binds members by vtable position in declaration order. Inserting, removing or reordering
    /// a member shifts every later slot, and calls would reach the wrong unmanaged method.
    /// SuppressUnmanagedCodeSecurity skips the per-call security stack walk where the framework
    /// performs one.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [Guid("3434A7A4-259A-4134-9A77-63BBE85FACD3")]
    public interface ICogTransform2DPerspectiveAndRadial_Disp : ICogTransform2DPerspectiveAndRadial
    {
        /// <summary>
        /// A ComImport interface gets its slots only from its own declarations, not from its base,
        /// which is why base members are declared again here. MapPoint returns its results through
        /// the two out parameters, copied back by the marshaler after the call, while X and Y go in
        /// by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MapPoint([In] double X, [In] double Y, [Optional] out double MappedX, [Optional] out double MappedY);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DPerspectiveAndRadial Copy();

        /// <summary>
        /// RightSide is typed as the base transform interface and passed as a COM interface
        /// pointer, so any transform kind is accepted. The result is likewise only known as
        /// ICogTransform2D and needs a cast to reach specific members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D Compose([In][MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DPerspectiveAndRadial Invert();

        #region ICogTransform2DPerspectiveAndRadial Properties

        /// <summary>
        /// Inverted matches by name the final bool argument of SetPerspectiveRadialLinearParams and
        /// GetPerspectiveRadialLinearParams.
        /// </summary>
        [DispId(0x103E027)]
        bool Inverted
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Each DispId is the number late-bound IDispatch callers use to find the property, so
        /// these values must stay as declared. They do not follow declaration order: PerspectiveDX
        /// (0x103E016) sits between XC (0x103E012) and YX (0x103E013).
        /// </summary>
        [DispId(0x103E010)]
        double PerspectiveXX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E011)]
        double PerspectiveXY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E012)]
        double PerspectiveXC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// PerspectiveDX is declared after PerspectiveXC here but is the seventh argument of the
        /// Set/Get parameter methods, after Pyc. Follow that argument order, not this property
        /// order, when passing values positionally.
        /// </summary>
        [DispId(0x103E016)]
        double PerspectiveDX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E013)]
        double PerspectiveYX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E014)]
        double PerspectiveYY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E015)]
        double PerspectiveYC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E017)]
        double PerspectiveDY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// RadialK lies between the perspective and linear groups, both here and as the ninth
        /// argument of the Set/Get parameter methods.
        /// </summary>
        [DispId(0x103E018)]
        double RadialK
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The linear properties are declared as Skew, Scaling, Aspect with DispIds 0x103E01B,
        /// 0x103E019, 0x103E01A, but the Set/Get argument order is Scaling, Aspect, Skew. Match
        /// values by name when moving between the two forms.
        /// </summary>
        [DispId(0x103E01B)]
        double LinearSkew
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E019)]
        double LinearScaling
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E01A)]
        double LinearAspect
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E01C)]
        double LinearTranslationX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x103E01D)]
        double LinearTranslationY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        #endregion ICogTransform2DPerspectiveAndRadial Properties

        #region ICogTransform2DPerspectiveAndRadial Methods

        /// <summary>
        /// All fifteen values go in one COM call. Every argument is positional and fourteen are
        /// double, so swapping two adjacent arguments still compiles without any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPerspectiveRadialLinearParams([In] double Pxx, [In] double Pxy, [In] double Pxc, [In] double Pyx, [In] double Pyy, [In] double Pyc, [In] double Pdx, [In] double Pdy, [In] double RadialK, [In] double Scaling, [In] double Aspect, [In] double Skew, [In] double TranslationX, [In] double TranslationY, [In] bool Inverted);

        /// <summary>
        /// Returns the same fifteen values in the same order as the setter, each copied back by the
        /// marshaler through an out parameter once the call completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPerspectiveRadialLinearParams([Optional] out double Pxx, [Optional] out double Pxy, [Optional] out double Pxc, [Optional] out double Pyx, [Optional] out double Pyy, [Optional] out double Pyc, [Optional] out double Pdx, [Optional] out double Pdy, [Optional] out double RadialK, [Optional] out double Scaling, [Optional] out double Aspect, [Optional] out double Skew, [Optional] out double TranslationX, [Optional] out double TranslationY, [Optional] out bool Inverted);

        /// <summary>
        /// Tolerance defaults to 0.0, so a call that omits it passes exactly zero to the unmanaged
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Singular([In] double X, [In] double Y, [In] double Tolerance = 0.0);

        /// <summary>
        /// The array is marshaled as a SAFEARRAY of doubles, and In limits copying to the
        /// caller-to-object direction. Any change the object makes to it is not copied back, so
        /// results come only from the returned array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double[] MapPoints([In] ref double[] InputXY);

        /// <summary>
        /// Only a get accessor is declared, so assigning Linear does not compile. Its DispId
        /// 0x100F01B is the same one the rigid dispatch interface uses.
        /// </summary>
        [DispId(0x100F01B)]
        bool Linear
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear LinearTransform([In] double X, [In] double Y);

        /// <summary>
        /// FromPoints is a two-dimensional SAFEARRAY sent in only, so it is not refreshed after the
        /// call. RMSError is the second result, beside the returned linear transform.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogTransform2DLinear BestFitLinearTransform([In] ref double[,] FromPoints, [Optional] out double RMSError);

        #endregion ICogTransform2DPerspectiveAndRadial Methods

        #region ICogTransform2D Methods

        /// <summary>
        /// These Base forms return the general ICogTransform2D, whereas Copy and Invert above
        /// return the concrete class. Both sets keep their own slots, so neither may be dropped or
        /// moved.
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
        /// The BSTR result is converted to a managed string and freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();

        /// <summary>
        /// The class identifier string goes out as a BSTR. The result arrives as a raw IUnknown
        /// wrapped in a managed object, so callers must cast it to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        #endregion ICogCopyable Methods

        #region ICogObject Properties

        /// <summary>
        /// Tag is marshaled as a VARIANT in both directions, so any value the marshaler can convert
        /// to a VARIANT is accepted.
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

        /// <summary>
        /// let_Tag is a separate SpecialName entry taking the same VARIANT as Tag's setter, and it
        /// holds its own slot after Tag's accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// HasChanged can be written as well as read. Its DispId 0x100B011 is shared with the rigid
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
        /// EventDeliverySuspended has only a getter and is typed int rather than bool.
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
