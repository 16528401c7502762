/*
 * Exposes a COM display object to .NET as a class whose members are all extern stubs, so the
 * runtime routes each call to the matching slot of the underlying COM interface and no logic runs
 * in managed code. Callers use it to drive the display: fitting, live display from an acquisition
 * object, pan anchors, transforms between named spaces, grey-level colour maps and content
 * bitmaps. The display can also be persisted through a property bag, and its change-event delivery
 * can be paused. Events raised by the COM object reach .NET handlers through the source interface
 * named in the class attributes. Getter and setter pairs share a DispId because they are the two
 * halves of one COM property.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using System.Security.Permissions;
    using stdole;

    /// <summary>
    /// ComImport with a Guid means that instantiating this class creates the COM object registered
    /// under that Guid. ClassInterface None means its members are reached only through the listed
    /// interfaces. ComSourceInterfaces names ICogDisplayEvents, so .NET handlers attach through
    /// ICogDisplayEvents_Event.
    /// </summary>
    [ComImport, TypeLibType(0x22), Guid("0C009349-6EF1-11D4-9751-0060089571FC"), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogDisplayEvents\0\0"), ClassInterface(ClassInterfaceType.None), SuppressUnmanagedCodeSecurity]
    public class CogDisplayClass : ICogDisplay, CogDisplay, ICogDisplayEvents_Event, IPersist, IPersistPropertyBag, ICogChangeEventConfiguration, ICogObject, ICogDisplayNoImageReference
    {
        /// <summary>
        /// GraphicsToo defaults to false, so a plain Fit() call passes false to the COM method.
        /// </summary>
        [DispId(0x1014022), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Fit([In] bool GraphicsToo = false);
        [DispId(0x101400d), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object QueryRenderCaps([In, MarshalAs(UnmanagedType.BStr)] string RenderCapability);
        /// <summary>
        /// AcqFifo is marshalled as an IDispatch pointer, so the object passed must be reachable
        /// through IDispatch; Own defaults to false when omitted.
        /// </summary>
        [DispId(0x101401e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StartLiveDisplay([In, MarshalAs(UnmanagedType.IDispatch)] object AcqFifo, [In] bool Own = false);
        [DispId(0x101401f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void StopLiveDisplay();
        /// <summary>
        /// All three parameters are out parameters, so C# callers must supply variables for X, Y
        /// and Method even though the signature marks them optional with defaults.
        /// </summary>
        [DispId(0x1014032), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetScreenPanAnchor([DefaultParameterValue(0.0), Out, Optional] out double X, [DefaultParameterValue(0.0), Out, Optional] out double Y, [DefaultParameterValue(CogDisplayPanAnchorConstants.cogDisplayPanAnchorAbsolute), Optional, Out] out CogDisplayPanAnchorConstants Method);
        /// <summary>
        /// Takes the same three values, in the same order and of the same types, that
        /// GetScreenPanAnchor hands back.
        /// </summary>
        [DispId(0x1014029), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetScreenPanAnchor([In] double X, [In] double Y, [In] CogDisplayPanAnchorConstants Method);
        [DispId(0x1014031), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetImagePanAnchor([DefaultParameterValue(0.0), Out, Optional] out double X, [DefaultParameterValue(0.0), Out, Optional] out double Y, [DefaultParameterValue(CogDisplayPanAnchorConstants.cogDisplayPanAnchorAbsolute), Optional, Out] out CogDisplayPanAnchorConstants Method);
        [DispId(0x101402c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetImagePanAnchor([In] double X, [In] double Y, [In] CogDisplayPanAnchorConstants Method);
        /// <summary>
        /// ToSpace is the first argument and FromSpace the second; both names cross to COM as
        /// BSTRs, and the result comes back as an ICogTransform2D interface.
        /// </summary>
        [DispId(0x1014025), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetTransform([In, MarshalAs(UnmanagedType.BStr)] string ToSpace, [In, MarshalAs(UnmanagedType.BStr)] string FromSpace);
        /// <summary>
        /// Each Clear method has its own DispId, distinct from the shared DispId of the get/set
        /// pair for the colour-map property with the matching name.
        /// </summary>
        [DispId(0x1014094), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearImage16RangeColorMap();
        [DispId(0x1014090), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearImage8GreyColorMap();
        [DispId(0x101408e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearImage16GreyColorMap();
        [DispId(0x1014088), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogGraphicMapInfo CreateMapInfo();
        /// <summary>
        /// Content selects one of CogDisplayContentBitmapConstants, ContentRect is optional and
        /// BitmapSize defaults to 0; the result comes back as an OLE picture through stdole's
        /// IPictureDisp.
        /// </summary>
        [DispId(0x101408a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [return: ComAliasName("stdole.IPictureDisp")]
        public virtual extern IPictureDisp CreateContentBitmap([In] CogDisplayContentBitmapConstants Content, [In, Optional, MarshalAs(UnmanagedType.Interface)] CogRectangle ContentRect, [In] int BitmapSize = 0);
        /// <summary>
        /// Serves IPersist's GetClassID; the explicit implementation below gives
        /// IPersistPropertyBag's own GetClassID slot a separate entry, and both forward to COM.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetClassID(out Guid pClassID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        extern void IPersistPropertyBag.GetClassID(out Guid pClassID);
        /// <summary>
        /// InitNew, Load and Save form the IPersistPropertyBag surface. In Save, fClearDirty and
        /// fSaveAllProperties are int flags in the COM BOOL style, where nonzero means true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitNew();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IPropertyBag pPropBag, [In, MarshalAs(UnmanagedType.Interface)] IErrorLog pErrorLog);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IPropertyBag pPropBag, [In] int fClearDirty, [In] int fSaveAllProperties);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResumeAndFireEvent();
        /// <summary>
        /// Returns a plain int with no bool marshalling, so test it against zero rather than
        /// treating it as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_EventDeliverySuspended();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        /// <summary>
        /// The identifier string is passed as a BSTR, and the result comes back as an untyped
        /// IUnknown-wrapped object that callers cast to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag travels as a VARIANT (UnmanagedType.Struct on object). let_Tag and set_Tag are the
        /// property-put and property-put-by-reference accessors of that one value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// This is an indexed property: the setter and getter share DispId 0x1014087 and take
        /// GreyValue as a byte, so the index is limited to 0..255 and each entry holds one
        /// CogColorConstants value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1014087)]
        public virtual extern void set_Image8GreyColorMap([In] byte GreyValue, [In] CogColorConstants pColor);
        /// <summary>
        /// The whole-map setters take int[] by ref, marshalled as a SAFEARRAY of VT_INT. The
        /// getters under the same DispIds return the map in that same SAFEARRAY form.
        /// </summary>
        [DispId(0x101408d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Image16GreyColorMap([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)] ref int[] pVal);
        [DispId(0x101408f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Image8GreyWholeColorMap([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)] ref int[] pVal);
        [DispId(0x1014093), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Image16RangeColorMap([In, MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)] ref int[] pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1014087)]
        public virtual extern CogColorConstants get_Image8GreyColorMap([In] byte GreyValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101408d)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)]
        public virtual extern int[] get_Image16GreyColorMap();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101408f)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)]
        public virtual extern int[] get_Image8GreyWholeColorMap();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1014093)]
        [return: MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_INT)]
        public virtual extern int[] get_Image16RangeColorMap();
    }
}
