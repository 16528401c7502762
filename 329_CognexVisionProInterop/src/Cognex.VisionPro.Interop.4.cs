/*
 * Declares three COM interfaces that the runtime binds to native objects. None of their members
 * has a managed body: each is an InternalCall whose code the runtime supplies, and that code
 * forwards the call through the COM interface pointer. The MarshalAs attributes fix how arguments
 * cross: strings as BSTR, object as raw IUnknown or IDispatch pointers or as VARIANT, and bool as
 * VARIANT_BOOL. ICogModelFeatureIterator adds cursor movement and copying to ICogModelFeature, and
 * ICogMisc_Disp adds conversion, persistence, class lookup, picture and cursor helpers to
 * ICogMisc. Call slots follow declaration order, so members must not be reordered, inserted or
 * removed.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// FDual lets the same interface be called early-bound through its vtable or late-bound through
    /// IDispatch. FNonExtensible marks the dispatch surface as only the members listed in the type
    /// library.
    /// </summary>
    [ComImport, Guid("1CA4EDDC-7AE3-4053-B18D-5EC7179A6FFF"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface ICogModelFeature
    {
        /// <summary>
        /// The weight comes back as a plain double. The polarity at the next DispId comes back as a
        /// CogShapeModelPolarityConstants value, which crosses as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1041007)]
        double GetEffectiveWeight();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1041008)]
        Cognex.VisionPro.Interop.CogShapeModelPolarityConstants GetEffectivePolarity();
    }

    /// <summary>
    /// The runtime's COM vtable for a ComImport interface is built only from the members declared
    /// on that interface. Deriving from ICogModelFeature therefore does not by itself reserve slots
    /// for the base members.
    /// </summary>
    [ComImport, Guid("AC8ED4ED-9A11-4DB6-BD92-284599316119"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible)]
    public interface ICogModelFeatureIterator : ICogModelFeature
    {
        /// <summary>
        /// The two base members are redeclared with new, in the same order and with the same
        /// DispIds as in ICogModelFeature, so they fill the leading slots. Dropping or reordering
        /// them would shift MoveToPosition and everything after it onto the wrong native entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1041007)]
        new double GetEffectiveWeight();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1041008)]
        new Cognex.VisionPro.Interop.CogShapeModelPolarityConstants GetEffectivePolarity();
        /// <summary>
        /// Position is passed by value as a 32-bit int. None of these members uses PreserveSig, so
        /// a failing HRESULT from the native side surfaces as a COMException instead of a return
        /// code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1043003)]
        void MoveToPosition([In] int Position);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1043004)]
        void MoveToNext();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1043005)]
        void MoveToPrevious();
        /// <summary>
        /// The returned interface pointer is wrapped by the runtime in its own callable wrapper.
        /// Omitting IndexOffset compiles as Copy(0), because the default is baked into each calling
        /// site.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1043006)]
        Cognex.VisionPro.Interop.ICogModelFeatureIterator Copy([Optional, DefaultParameterValue(0), In] int IndexOffset);
    }

    /// <summary>
    /// This interface is flagged hidden and dispatchable but not dual, and none of its members sets
    /// a DispId. With no InterfaceType attribute the runtime still treats it as dual and binds each
    /// call by declaration order.
    /// </summary>
    [ComImport, Guid("135E8F0F-6B8E-4077-B520-7EE61FFA2045"), SuppressUnmanagedCodeSecurity, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    public interface ICogMisc_Disp : ICogMisc
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double RadToDeg([In] double Radians);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double DegToRad([In] double Degrees);
        /// <summary>
        /// CreatePicture and CreateImage convert in opposite directions between ICogImage and
        /// stdole.IPictureDisp. ComAliasName only records the type-library type name and changes no
        /// marshalling.
        /// </summary>
        [return: ComAliasName("stdole.IPictureDisp"), MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        stdole.IPictureDisp CreatePicture([In, MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage Image);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogImage CreateImage([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp Picture);
        /// <summary>
        /// The argument is sent as a raw IUnknown pointer, so any object is accepted, and a managed
        /// object goes through a COM callable wrapper. The BSTR result is converted to a .NET
        /// string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetClassID([In, MarshalAs(UnmanagedType.IUnknown)] object Object);
        /// <summary>
        /// IncludeVersion defaults to true here and in ClassIDToProgID, so GetProgID(obj) is sent
        /// as GetProgID(obj, true).
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetProgID([In, MarshalAs(UnmanagedType.IUnknown)] object Object, [Optional, DefaultParameterValue(true), In] bool IncludeVersion);
        /// <summary>
        /// ProgIDToClassID and ClassIDToProgID are a string-in, string-out pair working in opposite
        /// directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string ProgIDToClassID([In, MarshalAs(UnmanagedType.BStr)] string ProgID);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string ClassIDToProgID([In, MarshalAs(UnmanagedType.BStr)] string ClassID, [Optional, DefaultParameterValue(true), In] bool IncludeVersion);
        /// <summary>
        /// A call such as FormatDigits(2.5) is compiled as FormatDigits(2.5, 6, true). Any other
        /// digit count or trim setting must be passed explicitly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string FormatDigits([In] double Number, [Optional, DefaultParameterValue(6), In] int Digits, [Optional, DefaultParameterValue(true), In] bool TrimZeroes);
        /// <summary>
        /// CogStringCollection is returned as an interface pointer that the runtime wraps, as is
        /// the collection from GetRegisteredClasses below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.CogStringCollection GetComputerNames();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.CogStringCollection GetRegisteredClasses([In, MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// AllowPartialName defaults to true when omitted, and the result comes back as a BSTR
        /// string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string CheckSpaceNameSyntax([In, MarshalAs(UnmanagedType.BStr)] string SpaceName, [Optional, DefaultParameterValue(true), In] bool AllowPartialName);
        /// <summary>
        /// GetClassRegKey is flagged hidden in the type library, which keeps it out of object
        /// browsers but still binds it and keeps its slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetClassRegKey([In, MarshalAs(UnmanagedType.BStr)] string ClassIDOrProgID, [In, MarshalAs(UnmanagedType.BStr)] string Key);
        /// <summary>
        /// PictureType is Optional with no DefaultParameterValue, so a C# caller that leaves it out
        /// sends the enum's zero value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")]
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        stdole.IPictureDisp ObjectPicture([In, MarshalAs(UnmanagedType.BStr)] string ClassIDOrProgID, [Optional, In] Cognex.VisionPro.Interop.CogPictureTypeConstants PictureType);
        [return: ComAliasName("stdole.IPictureDisp"), MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        stdole.IPictureDisp LoadCursorFile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// Options and Format default to cogPersistOptionAll and cogPersistFormatXML. CustomFormat
        /// is optional with no default value given here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveObjectToFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.IUnknown)] object Object, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll)] Cognex.VisionPro.Interop.CogPersistOptionConstants Options, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistFormatConstants.cogPersistFormatXML)] Cognex.VisionPro.Interop.CogPersistFormatConstants Format, [Optional, In, MarshalAs(UnmanagedType.BStr)] string CustomFormat);
        /// <summary>
        /// Format defaults to cogPersistFormatAny, unlike the save path's XML default. Warnings is
        /// an out BSTR, and C# callers must still supply an out variable for it even though it is
        /// marked Optional.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object LoadObjectFromFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.IUnknown), Optional] object ExistingObject, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll)] Cognex.VisionPro.Interop.CogPersistOptionConstants Options, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistFormatConstants.cogPersistFormatAny)] Cognex.VisionPro.Interop.CogPersistFormatConstants Format, [Optional, In, MarshalAs(UnmanagedType.BStr)] string CustomFormat, [MarshalAs(UnmanagedType.BStr), Optional] out string Warnings);
        /// <summary>
        /// Takes the same defaults as SaveObjectToFile but returns the saved form as a BSTR instead
        /// of writing a file.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string SaveObjectToString([In, MarshalAs(UnmanagedType.IUnknown)] object Object, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll)] Cognex.VisionPro.Interop.CogPersistOptionConstants Options, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistFormatConstants.cogPersistFormatXML)] Cognex.VisionPro.Interop.CogPersistFormatConstants Format, [Optional, In, MarshalAs(UnmanagedType.BStr)] string CustomFormat);
        /// <summary>
        /// Mirrors LoadObjectFromFile, reading from the String argument instead of a file and using
        /// the same Any format default and out Warnings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object LoadObjectFromString([In, MarshalAs(UnmanagedType.BStr)] string String, [In, MarshalAs(UnmanagedType.IUnknown), Optional] object ExistingObject, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll)] Cognex.VisionPro.Interop.CogPersistOptionConstants Options, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistFormatConstants.cogPersistFormatAny)] Cognex.VisionPro.Interop.CogPersistFormatConstants Format, [Optional, In, MarshalAs(UnmanagedType.BStr)] string CustomFormat, [MarshalAs(UnmanagedType.BStr), Optional] out string Warnings);
        /// <summary>
        /// The stream is passed as a raw IUnknown pointer, so whatever object is handed in must
        /// expose a stream interface the native side accepts.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveObjectToStream([In, MarshalAs(UnmanagedType.IUnknown)] object Stream, [In, MarshalAs(UnmanagedType.IUnknown)] object Object, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll)] Cognex.VisionPro.Interop.CogPersistOptionConstants Options, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistFormatConstants.cogPersistFormatXML)] Cognex.VisionPro.Interop.CogPersistFormatConstants Format, [Optional, In, MarshalAs(UnmanagedType.BStr)] string CustomFormat);
        /// <summary>
        /// Unlike the file and string loaders, a stream load that omits Format sends
        /// cogPersistFormatXML rather than cogPersistFormatAny.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object LoadObjectFromStream([In, MarshalAs(UnmanagedType.IUnknown)] object Stream, [Optional, In, MarshalAs(UnmanagedType.IUnknown)] object ExistingObject, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll)] Cognex.VisionPro.Interop.CogPersistOptionConstants Options, [Optional, In, DefaultParameterValue(Cognex.VisionPro.Interop.CogPersistFormatConstants.cogPersistFormatXML)] Cognex.VisionPro.Interop.CogPersistFormatConstants Format, [Optional, In, MarshalAs(UnmanagedType.BStr)] string CustomFormat, [MarshalAs(UnmanagedType.BStr), Optional] out string Warnings);
        /// <summary>
        /// The destination comes first and the source second. Both are typed object, so swapping
        /// them still compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyObjectState([In, MarshalAs(UnmanagedType.IUnknown)] object DestinationObject, [In, MarshalAs(UnmanagedType.IUnknown)] object SourceObject);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetObjectState([In, MarshalAs(UnmanagedType.IUnknown)] object Object);
        /// <summary>
        /// Object must expose IDispatch. Args crosses as a VARIANT by reference, so the callee can
        /// replace its value and the change reaches the caller's variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CallByPath([In, MarshalAs(UnmanagedType.IDispatch)] object Object, [In, MarshalAs(UnmanagedType.BStr)] string Path, [In] Cognex.VisionPro.Interop.CogCallTypeConstants CallType, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object Args);
        /// <summary>
        /// The output width and height are passed by value as 32-bit ints, and the input image
        /// stays a separate interface argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogImage ScaleImage([In, MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [In] int OutputImageWidth, [In] int OutputImageHeight);
        [return: MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        stdole.IPictureDisp GetStandardCursor([In] Cognex.VisionPro.Interop.CogStandardCursorConstants Cursor);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetDecimalSeparator();
        /// <summary>
        /// Value crosses as a VARIANT, so any boxed value can be passed. ErrorIfInvalid defaults to
        /// false when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double ToDouble([In, MarshalAs(UnmanagedType.Struct)] object Value, [Optional, DefaultParameterValue(false), In] bool ErrorIfInvalid);
        /// <summary>
        /// Histogram marshals as a SAFEARRAY of 4-byte ints passed by reference, so the callee may
        /// replace the array. Omitted bounds send LeftIndex 0 and RightIndex -1, and Score is an
        /// out double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int ThresholdHistogramUsingWGV([In] ref int[] Histogram, [Optional, DefaultParameterValue(0), In] int LeftIndex, [Optional, DefaultParameterValue(-1), In] int RightIndex, [Optional] out double Score);
        /// <summary>
        /// The parent is passed as a raw IUnknown pointer, and the bool result returns as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AnyObjectHasChanged([In, MarshalAs(UnmanagedType.IUnknown)] object ParentObject);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAllHasChanged([In, MarshalAs(UnmanagedType.IUnknown)] object ParentObject, [In] bool HasChanged);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string VisionProReleaseNumber();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string VisionProCopyright();
        /// <summary>
        /// Flagged hidden. It takes type information as a raw IUnknown pointer plus an index, and
        /// returns a VARIANT unwrapped to object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetMemberCustomData([In, MarshalAs(UnmanagedType.IUnknown)] object TypeInfo, [In] int MemberIndex, [In] Cognex.VisionPro.Interop.CogMemberCustomDataConstants CustomData);
        /// <summary>
        /// The save and load pair both take the file name as a BSTR and the shape image as an
        /// ICogImage interface. Load returns a new collection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveShapeModelsToNORBELORFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogShapeModelCollection Shapes, [In, MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage ShapeImage);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogShapeModelCollection LoadShapeModelsFromNORBELORFile([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage ShapeImage);
        /// <summary>
        /// This overload adds PropagateEvents. It takes the slot right after
        /// LoadShapeModelsFromNORBELORFile, so the two cannot change places.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogShapeModelCollection LoadShapeModelsFromNORBELORFileEx([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage ShapeImage, [In] bool PropagateEvents);
        /// <summary>
        /// Flagged hidden, and works in the opposite direction to GetStandardCursor, mapping a
        /// picture back to its enum value.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.CogStandardCursorConstants GetStandardCursorConstant([In, MarshalAs(UnmanagedType.Interface), ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp Cursor);
        /// <summary>
        /// The getter here and SetDefaultGraphicHandleSize after it are two plain methods with two
        /// slots, not a C# property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int GetDefaultGraphicHandleSize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDefaultGraphicHandleSize([In] int Size);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetLocalComputerName();
        /// <summary>
        /// Clone returns an ICogObject pointer. Casting the wrapper to another ComImport interface
        /// makes the runtime issue QueryInterface, which throws InvalidCastException if the native
        /// object refuses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        Cognex.VisionPro.Interop.ICogObject Clone();
        /// <summary>
        /// Takes a ProgID or a class ID in one string and returns the created object as a raw
        /// IUnknown pointer wrapped as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// The get and set accessors each take a slot, in that order, and both marshal the value as
        /// a VARIANT, so any VARIANT-compatible value can be stored.
        /// </summary>
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [param: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// SpecialName marks let_Tag as an accessor-style member with its own slot after Tag's get
        /// and set. C# sees it as an ordinary method named let_Tag that sends its argument as a
        /// VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
    }
}
