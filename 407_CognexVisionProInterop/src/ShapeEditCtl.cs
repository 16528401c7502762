/*
 * Declares managed bindings for a family of COM shape-editing controls: two creatable control
 * classes, dual interfaces that expose each editor's properties, a flags enumeration of transform
 * degrees of freedom, and dispatch-only event interfaces with handler delegates. Creating one of
 * the ComImport classes with new makes the runtime create the COM object identified by that
 * class's Guid, and every extern member call is forwarded to that object, so nothing here has a
 * managed body. Calls on the dual interfaces bind by vtable slot in declaration order, while the
 * event interfaces bind only by DispId. Most editors expose ElectricIndicators as a getter paired
 * with a separate set_ method that takes the value by reference.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("B499CD47-A145-11D4-BD42-0050DA5D0A21")]
    [SuppressUnmanagedCodeSecurity]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.__CogSelectedSpaceName\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    public partial class CogSelectedSpaceNameClass : _CogSelectedSpaceName, CogSelectedSpaceName, __CogSelectedSpaceName_Event
    {
        /// <summary>
        /// The returned object is marshaled as a raw IDispatch pointer, so callers can only use it
        /// through late binding or by casting to an interface the COM object actually supports.
        /// </summary>
        [DispId(1745027072)]
        public virtual extern object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        public virtual extern bool ReadOnly { get; set; }
        [DispId(1745027074)]
        public virtual extern ICogImage Image { get; set; }
        /// <summary>
        /// Subject is untyped here, unlike the shape editors below: any value assigned is marshaled
        /// as IDispatch in both directions, so it must be a COM object or a COM-visible managed
        /// object.
        /// </summary>
        [DispId(1745027075)]
        public virtual extern object Subject { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(1745027076)]
        public virtual extern bool ShowToolTips { get; set; }

        /// <summary>
        /// There is no C# setter because the COM setter takes its argument by reference, which a
        /// property setter cannot express. Writes go through set_ElectricIndicators, which shares
        /// this DispId so both reach the same dispatch member.
        /// </summary>
        [DispId(1745027078)]
        public virtual extern bool ElectricIndicators
        {
            // FHidden only hides the accessor from type library browsers. It still binds and can
            // be called normally.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027078)]
            get;
        }

        /// <summary>
        /// Pass a bool variable, not a literal. [In][Out] copies the value in and back out after
        /// the call, so the callee may overwrite the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1745027078)]
        public virtual extern void set_ElectricIndicators([In] [Out] ref bool p0);

        /// <summary>
        /// Uses the same read-only-property-plus-ref-setter split as ElectricIndicators, and its
        /// DispId is lower even though it is declared later. Dispatch depends on the DispId, not on
        /// where the member sits in this class.
        /// </summary>
        [DispId(1745027077)]
        public virtual extern bool FixedSelectedSpaceName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027077)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027077)]
        public virtual extern void set_FixedSelectedSpaceName([In] [Out] ref bool p0);

        /// <summary>
        /// Refresh is declared with InternalCall here and takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809374)]
        public virtual extern void Refresh();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("4D08F406-362B-44BB-9F4B-99B6E2A8E0FD")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.__CogTransform2DLinEdit\0\0")]
    [SuppressUnmanagedCodeSecurity]
    public partial class CogTransform2DLinEditClass : _CogTransform2DLinEdit, CogTransform2DLinEdit, __CogTransform2DLinEdit_Event
    {
        /// <summary>
        /// Controls, ReadOnly and ShowToolTips reuse the same DispIds as in the selected-space-name
        /// class. DispIds are scoped to each COM type, so the matching numbers do not link the two
        /// classes.
        /// </summary>
        [DispId(1745027072)]
        public virtual extern object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        public virtual extern bool ReadOnly { get; set; }
        /// <summary>
        /// Subject is strongly typed, so only a CogTransform2DLinear can be assigned, and the
        /// getter returns that wrapper type rather than a raw dispatch pointer.
        /// </summary>
        [DispId(1745027074)]
        public virtual extern CogTransform2DLinear Subject { get; set; }
        [DispId(1745027076)]
        public virtual extern bool ShowToolTips { get; set; }
        /// <summary>
        /// Takes a combination of CogTransform2DLinEditDOFConstants bits, for example TranslationX
        /// | TranslationY = 16 | 32 = 48 selects both translation terms.
        /// </summary>
        [DispId(1745027077)]
        public virtual extern CogTransform2DLinEditDOFConstants DOFVisible { get; set; }
        /// <summary>
        /// Uses the same bit values as DOFVisible but is a separate property, so visibility and
        /// enablement are set independently.
        /// </summary>
        [DispId(1745027078)]
        public virtual extern CogTransform2DLinEditDOFConstants DOFEnable { get; set; }

        /// <summary>
        /// Declared after DOFEnable but with a lower DispId than DOFVisible. Keep the DispId as
        /// written when moving members, because late-bound calls are resolved by that number.
        /// </summary>
        [DispId(1745027075)]
        public virtual extern bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027075)]
            get;
        }

        /// <summary>
        /// Attribute order on a member has no effect, so the reordering compared with the getter
        /// changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027075)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void set_ElectricIndicators([In] [Out] ref bool p0);

        /// <summary>
        /// The Refresh DispId differs from one editor to another. Take each one from its own
        /// interface rather than copying it from a sibling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        public virtual extern void Refresh();
    }

    /// <summary>
    /// Values are single bits apart from All and None, so they combine with | and are tested with
    /// &amp;. The type has no [Flags] attribute, so ToString on a combination such as 48 prints the
    /// number rather than member names.
    /// </summary>
    [Guid("9300359A-94F4-4403-8F04-0FE1414C8A6A")]
    public enum CogTransform2DLinEditDOFConstants : int
    {
        /// <summary>
        /// As an int, -1 has every bit set, so it covers all six named bits and any bit not named
        /// here.
        /// </summary>
        cogTransform2DLinEditDOFAll = -1,
        /// <summary>
        /// Zero has no bits set. (value &amp; x) != 0 is false for every x, so this value selects
        /// no degree of freedom.
        /// </summary>
        cogTransform2DLinEditDOFNone = 0,
        cogTransform2DLinEditDOFAspect = 2,
        /// <summary>
        /// TranslationX and TranslationY are the two highest bits. OR-ing all six named values
        /// gives 63, which is not equal to All (-1) even though it selects every named degree of
        /// freedom.
        /// </summary>
        cogTransform2DLinEditDOFTranslationX = 16,
        cogTransform2DLinEditDOFTranslationY = 32,
        cogTransform2DLinEditDOFRotation = 4,
        cogTransform2DLinEditDOFScale = 1,
        cogTransform2DLinEditDOFSkew = 8,
    }

    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this FDual interface as dual:
    /// early-bound calls use vtable slots in declaration order. Inserting or reordering members
    /// shifts every later slot and calls the wrong COM method.
    /// </summary>
    [ComImport]
    [Guid("FDF1D281-5B42-4071-882A-DBC35815BADD")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogCircleEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogCircle Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        /// <summary>
        /// HideFitInImage, HideSelectedSpaceName and ReadOnly are plain by-value boolean
        /// properties, unlike ElectricIndicators below.
        /// </summary>
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        /// <summary>
        /// Getter-only, and it occupies its own vtable slot here. The matching set_ method must
        /// stay directly after it to keep the slot order.
        /// </summary>
        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027079)]
            get;
        }

        /// <summary>
        /// Writes the value through a reference, so the caller's bool may be changed when the call
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1745027079)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        /// <summary>
        /// Refresh is the last slot of the interface, so new members cannot be added after it
        /// without a matching change on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        void Refresh();
    }

    /// <summary>
    /// Same member order and DispIds as the circle editor up to ElectricIndicators. Only the
    /// Subject type and the Refresh DispId differ.
    /// </summary>
    [ComImport]
    [Guid("655445F9-7F2C-43F9-B323-9D5725EEDC81")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogCircularAnnSectEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        /// <summary>
        /// Assigning a shape of a different type will not compile, because Subject is strongly
        /// typed for each editor.
        /// </summary>
        [DispId(1745027074)]
        CogCircularAnnulusSection Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027079)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027079)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809370)]
        void Refresh();
    }

    /// <summary>
    /// Has the same layout as the circular annulus section editor except for the Subject type and
    /// the Refresh DispId.
    /// </summary>
    [ComImport]
    [Guid("1DF729A1-8ED7-4640-9C11-374481AC3355")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogCircularArcEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogCircularArc Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        /// <summary>
        /// The accessor attributes are listed in a different order here, which has no effect on
        /// binding.
        /// </summary>
        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027079)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1745027079)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809372)]
        void Refresh();
    }

    /// <summary>
    /// Subject is declared seventh here rather than third, and FixedSelectedSpaceName follows
    /// ElectricIndicators despite having the lower DispId. Vtable slots follow this declaration
    /// order, so it must not be aligned with the sibling editors.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("0094424D-0340-457C-8CCA-1AE77E0F0D95")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogCoordinateAxesEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        bool ShowToolTips { get; set; }
        [DispId(1745027075)]
        bool HideFitInImage { get; set; }
        [DispId(1745027076)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027077)]
        bool ReadOnly { get; set; }
        /// <summary>
        /// Subject comes after ReadOnly here, unlike most editors. Code written against sibling
        /// interfaces still works because C# binds by name, but the slot positions differ.
        /// </summary>
        [DispId(1745027078)]
        CogCoordinateAxes Subject { get; set; }

        [DispId(1745027080)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027080)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1745027080)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        /// <summary>
        /// FixedSelectedSpaceName appears only on this editor and the selected-space-name types. It
        /// follows the same get-only-plus-ref-setter split.
        /// </summary>
        [DispId(1745027079)]
        bool FixedSelectedSpaceName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027079)]
            get;
        }

        /// <summary>
        /// The setter has no FHidden flag, unlike the ElectricIndicators setter, so it stays
        /// visible in type library browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027079)]
        void set_FixedSelectedSpaceName([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809389)]
        void Refresh();
    }

    /// <summary>
    /// Same layout as the circle editor apart from the Subject type and the Refresh DispId.
    /// </summary>
    [ComImport]
    [Guid("4F9A0A32-D320-4E7E-A7E9-F7BD56A56A12")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogEllipseAnnSectEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogEllipticalAnnulusSection Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027079)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027079)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809372)]
        void Refresh();
    }

    /// <summary>
    /// Same layout as the circle editor apart from the Subject type and the Refresh DispId.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("3B817734-5F4B-4B6F-B130-FC3A2B8857F4")]
    public interface _CogEllipseEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogEllipse Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027079)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1745027079)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809373)]
        void Refresh();
    }

    /// <summary>
    /// Same layout as the circle editor apart from the Subject type and the Refresh DispId.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [Guid("ADDA51BB-9384-4FD5-B8D2-0F4BFECBCE71")]
    public interface _CogEllipticalArcEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogEllipticalArc Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027079)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027079)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809374)]
        void Refresh();
    }

    /// <summary>
    /// Image starts one DispId higher than in most editors, leaving 1745027073 unused, and
    /// HideSegmentGeometry adds an extra slot. Every later DispId here is therefore one or two
    /// above its sibling's.
    /// </summary>
    [ComImport]
    [Guid("F448A80D-6195-477D-B4D5-2F12FBF6B545")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogGeneralContourEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027074)]
        ICogImage Image { get; set; }
        [DispId(1745027075)]
        CogGeneralContour Subject { get; set; }
        [DispId(1745027076)]
        bool ShowToolTips { get; set; }
        /// <summary>
        /// This property exists only on this editor. It sits between ShowToolTips and
        /// HideFitInImage, so removing it would shift all later vtable slots.
        /// </summary>
        [DispId(1745027077)]
        bool HideSegmentGeometry { get; set; }
        [DispId(1745027078)]
        bool HideFitInImage { get; set; }
        [DispId(1745027079)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027080)]
        bool ReadOnly { get; set; }

        /// <summary>
        /// Unlike most siblings, neither accessor is marked FHidden, so both stay visible in type
        /// library browsers. The by-reference setter pattern is unchanged.
        /// </summary>
        [DispId(1745027081)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027081)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027081)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809382)]
        void Refresh();
    }

    /// <summary>
    /// Same layout as the circle editor apart from the Subject type and the Refresh DispId.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("B00E8CB1-34FA-4A22-AB8F-7E3FD219201C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogLineEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogLine Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027079)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027079)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809370)]
        void Refresh();
    }

    /// <summary>
    /// ReadOnly and HideSelectedSpaceName swap both position and DispId compared with the other
    /// editors, so copying DispIds between these interfaces would bind the wrong property.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("84C87047-1B9F-4022-9D39-2462F74AD76B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogLineSegmentEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogLineSegment Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool ReadOnly { get; set; }
        [DispId(1745027078)]
        bool HideSelectedSpaceName { get; set; }

        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027079)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1745027079)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809377)]
        void Refresh();
    }

    /// <summary>
    /// Same layout as the circle editor apart from the Subject type and the Refresh DispId.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [Guid("8ADDB1B9-66AC-4C83-B3BC-9402044A17F7")]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogPointMarkerEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogPointMarker Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027079)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027079)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        void Refresh();
    }

    /// <summary>
    /// Like the general contour editor, it skips DispId 1745027073, so Image through
    /// ElectricIndicators are each one higher than in the circle editor.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("1AEEA6B1-9931-43F1-A44B-480499AE9E36")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogPolygonEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027074)]
        ICogImage Image { get; set; }
        [DispId(1745027075)]
        CogPolygon Subject { get; set; }
        [DispId(1745027076)]
        bool ShowToolTips { get; set; }
        [DispId(1745027077)]
        bool HideFitInImage { get; set; }
        [DispId(1745027078)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027079)]
        bool ReadOnly { get; set; }

        [DispId(1745027080)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027080)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027080)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809372)]
        void Refresh();
    }

    /// <summary>
    /// Same layout as the circle editor apart from the Subject type and the Refresh DispId.
    /// </summary>
    [ComImport]
    [Guid("FA648A04-C143-46F9-ADFD-6897000220C4")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogRectangleAffineEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        ICogImage Image { get; set; }
        [DispId(1745027074)]
        CogRectangleAffine Subject { get; set; }
        [DispId(1745027075)]
        bool ShowToolTips { get; set; }
        [DispId(1745027076)]
        bool HideFitInImage { get; set; }
        [DispId(1745027077)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027078)]
        bool ReadOnly { get; set; }

        [DispId(1745027079)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027079)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1745027079)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809385)]
        void Refresh();
    }

    /// <summary>
    /// Members are in a different order from every other editor, with Image and Subject near the
    /// end, so this interface's slot layout cannot be derived from a sibling's.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [Guid("3599A6AA-4951-40D1-AD5D-7D232EA3AEC1")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogRectangleEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        bool HideFitInImage { get; set; }
        [DispId(1745027074)]
        bool ShowToolTips { get; set; }
        [DispId(1745027075)]
        bool HideSelectedSpaceName { get; set; }
        [DispId(1745027076)]
        bool ReadOnly { get; set; }
        [DispId(1745027077)]
        ICogImage Image { get; set; }
        [DispId(1745027078)]
        CogRectangle Subject { get; set; }
        /// <summary>
        /// Because this setter takes the value directly, code that calls set_ElectricIndicators(ref
        /// ...) on other editors will not compile against this interface and must assign the
        /// property instead.
        /// </summary>
        [DispId(1745027079)]
        bool ElectricIndicators { get; set; }

        /// <summary>
        /// Unlike its siblings, ElectricIndicators here is a plain property with a by-value setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809376)]
        void Refresh();
    }

    /// <summary>
    /// CogSelectedSpaceNameClass implements this interface. Its members are declared here in the
    /// same order and with the same DispIds, and the two must stay in step.
    /// </summary>
    [ComImport]
    [Guid("A0A6872B-47ED-469D-9B3B-285544F6C9E0")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    public interface _CogSelectedSpaceName
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        bool ReadOnly { get; set; }
        [DispId(1745027074)]
        ICogImage Image { get; set; }
        /// <summary>
        /// Marshaled as IDispatch in both directions, so the object assigned must support
        /// IDispatch, and the value read back is a dispatch object rather than a specific shape
        /// type.
        /// </summary>
        [DispId(1745027075)]
        object Subject { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: MarshalAs(UnmanagedType.IDispatch)] set; }
        [DispId(1745027076)]
        bool ShowToolTips { get; set; }

        [DispId(1745027078)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027078)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027078)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        /// <summary>
        /// Declared after ElectricIndicators but with the lower DispId, which fixes its vtable slot
        /// after the ElectricIndicators setter.
        /// </summary>
        [DispId(1745027077)]
        bool FixedSelectedSpaceName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1745027077)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027077)]
        void set_FixedSelectedSpaceName([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809374)]
        void Refresh();
    }

    /// <summary>
    /// CogTransform2DLinEditClass implements this interface. The ElectricIndicators getter and
    /// setter come after DOFEnable in slot order even though their DispId falls between Subject and
    /// ShowToolTips.
    /// </summary>
    [ComImport]
    [Guid("9DF34A4D-2369-4DC3-838A-DDF95A9FD82A")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface _CogTransform2DLinEdit
    {
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        bool ReadOnly { get; set; }
        [DispId(1745027074)]
        CogTransform2DLinear Subject { get; set; }
        [DispId(1745027076)]
        bool ShowToolTips { get; set; }
        [DispId(1745027077)]
        CogTransform2DLinEditDOFConstants DOFVisible { get; set; }
        [DispId(1745027078)]
        CogTransform2DLinEditDOFConstants DOFEnable { get; set; }

        [DispId(1745027075)]
        bool ElectricIndicators
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [DispId(1745027075)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [DispId(1745027075)]
        void set_ElectricIndicators([In] [Out] ref bool p0);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809369)]
        void Refresh();
    }

    /// <summary>
    /// Event source interface. InterfaceIsIDispatch means the COM object raises events through
    /// IDispatch::Invoke, so only the DispId matters and the declaration order does not.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("96343D4F-DFD3-46AC-A947-94CE15714EDD")]
    [SuppressUnmanagedCodeSecurity]
    public interface __CogCircleEdit
    {
        /// <summary>
        /// PreserveSig stops the runtime from turning a failing HRESULT into an exception. Change
        /// has no parameters, so a handler gets no detail about what changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Change();
    }

    /// <summary>
    /// ComVisible(false) keeps this handler type out of anything exported to COM. It is only used
    /// on the managed side, and its empty signature mirrors Change.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogCircleEdit_ChangeEventHandler();

    /// <summary>
    /// Identical in shape to the circle editor's event interface: a single Change method at DispId
    /// 1.
    /// </summary>
    [ComImport]
    [Guid("85627607-4125-4FD7-8022-6061FA2CF1DE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    public interface __CogCircularAnnSectEdit
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Change();
    }

    /// <summary>
    /// Handler type for the circular annulus section editor's Change event, with no arguments.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogCircularAnnSectEdit_ChangeEventHandler();

    /// <summary>
    /// Another dispatch-only event interface. Only its Guid distinguishes it from the others, so
    /// that Guid is what a connection point has to match.
    /// </summary>
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("171C29FC-69D8-4B99-A897-E963CE267EB2")]
    public interface __CogCircularArcEdit
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Change();
    }

    /// <summary>
    /// Handler type for the circular arc editor's Change event.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogCircularArcEdit_ChangeEventHandler();

    /// <summary>
    /// Event interface for the coordinate axes editor, using the same single Change member at
    /// DispId 1.
    /// </summary>
    [ComImport]
    [Guid("63C4F2F1-233C-4408-B21C-B5F5CE630000")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CogCoordinateAxesEdit
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Change();
    }

    /// <summary>
    /// Handler type for the coordinate axes editor's Change event, with no parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogCoordinateAxesEdit_ChangeEventHandler();

    /// <summary>
    /// Event interface for the elliptical annulus section editor, again a single dispatch-only
    /// Change member.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    [Guid("454BD71D-FDD9-494A-B24A-12C5562DB495")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __CogEllipseAnnSectEdit
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Change();
    }

    /// <summary>
    /// Handler type for the elliptical annulus section editor's Change event.
    /// </summary>
    [ComVisible(false)]
    public delegate void __CogEllipseAnnSectEdit_ChangeEventHandler();

    /// <summary>
    /// Event interface for the ellipse editor, with the same single Change method bound by DispId
    /// 1.
    /// </summary>
    [ComImport]
    [Guid("0ED0F330-BADB-4F88-A41E-960DF74FF811")]
    [SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden)]
    public interface __CogEllipseEdit
    {
        /// <summary>
        /// As in the other event interfaces, PreserveSig keeps HRESULTs from this call unconverted,
        /// and the method carries no event data.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Change();
    }
}
