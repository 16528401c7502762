/*
 * Exposes a COM utility object to .NET, covering angle conversion, image and picture conversion,
 * class and ProgID lookup, persistence to files, strings and streams, object state and change
 * flags, cursors, and shape-model files. Every member is extern with InternalCall, so the class
 * holds no managed state and each call is forwarded to the COM object created from the Guid.
 * Arguments are converted as their MarshalAs attributes say: strings become BSTRs, object
 * parameters become IUnknown, IDispatch or VARIANT, and omitted optional arguments take the
 * defaults declared on them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Because of ComImport, writing new CogMiscClass() makes the runtime create the COM class with
	/// the Guid below. ClassInterfaceType.None means no class interface is generated, so callers
	/// reach these members through the interfaces the class implements.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
	[Guid("ECA170F0-6B8E-4077-B520-7EE61FFA2045")]
	[ClassInterface(ClassInterfaceType.None)]
	[SuppressUnmanagedCodeSecurity]
	public class CogMiscClass : ICogMisc, CogMisc, ICogObject
	{
		/// <summary>
		/// The DispId is the member number used when the object is called late-bound through
		/// IDispatch; early-bound calls go through the implemented interface instead.
		/// </summary>
		[DispId(16818192)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double RadToDeg([In] double Radians);
		[DispId(16818193)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double DegToRad([In] double Degrees);
		/// <summary>
		/// Takes an ICogImage and returns an OLE IPictureDisp; CreateImage below takes and returns
		/// the opposite types.
		/// </summary>
		[DispId(16818198)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[return: ComAliasName("stdole.IPictureDisp")]
		public virtual extern stdole.IPictureDisp CreatePicture([In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);
		[DispId(16818213)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogImage CreateImage([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp Picture);
		/// <summary>
		/// The object is passed as a bare IUnknown pointer, so any COM object fits the parameter,
		/// and the answer comes back as a BSTR.
		/// </summary>
		[DispId(16818189)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetClassID([In][MarshalAs(UnmanagedType.IUnknown)] object Object);
		/// <summary>
		/// IncludeVersion defaults to true when a C# caller leaves it out, and ClassIDToProgID has
		/// the same default.
		/// </summary>
		[DispId(16818208)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetProgID([In][MarshalAs(UnmanagedType.IUnknown)] object Object, [In] bool IncludeVersion = true);
		[DispId(16818190)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string ProgIDToClassID([In][MarshalAs(UnmanagedType.BStr)] string ProgID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818191)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string ClassIDToProgID([In][MarshalAs(UnmanagedType.BStr)] string ClassID, [In] bool IncludeVersion = true);
		/// <summary>
		/// A call written as FormatDigits(x) passes Digits = 6 and TrimZeroes = true.
		/// </summary>
		[DispId(16818199)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string FormatDigits([In] double Number, [In] int Digits = 6, [In] bool TrimZeroes = true);
		[DispId(16818211)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogStringCollection GetComputerNames();
		[DispId(16818214)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogStringCollection GetRegisteredClasses([In][MarshalAs(UnmanagedType.BStr)] string Key);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818216)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string CheckSpaceNameSyntax([In][MarshalAs(UnmanagedType.BStr)] string SpaceName, [In] bool AllowPartialName = true);
		/// <summary>
		/// FHidden keeps this member out of type-library browsers, but it stays callable. The other
		/// FHidden members in this class behave the same way.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16818196)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetClassRegKey([In][MarshalAs(UnmanagedType.BStr)] string ClassIDOrProgID, [In][MarshalAs(UnmanagedType.BStr)] string Key);
		/// <summary>
		/// PictureType is optional and has no declared default, so an omitted argument is sent as
		/// the enum's zero value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818197)]
		[return: ComAliasName("stdole.IPictureDisp")]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.IPictureDisp ObjectPicture([In][MarshalAs(UnmanagedType.BStr)] string ClassIDOrProgID, [In][Optional] CogPictureTypeConstants PictureType);
		[DispId(16818217)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("stdole.IPictureDisp")]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.IPictureDisp LoadCursorFile([In][MarshalAs(UnmanagedType.BStr)] string FileName);
		/// <summary>
		/// Options defaults to cogPersistOptionAll and Format to cogPersistFormatXML. CustomFormat
		/// is an optional BSTR that goes with the chosen format.
		/// </summary>
		[DispId(16818180)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveObjectToFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.IUnknown)] object Object, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatXML)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat);
		/// <summary>
		/// ExistingObject is an optional IUnknown, and Warnings is an out BSTR that returns text
		/// alongside the loaded object. Format defaults to cogPersistFormatAny here, while the save
		/// methods default to cogPersistFormatXML.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818181)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object LoadObjectFromFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][Optional][MarshalAs(UnmanagedType.IUnknown)] object ExistingObject, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatAny)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat, [Optional][MarshalAs(UnmanagedType.BStr)] out string Warnings);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818182)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string SaveObjectToString([In][MarshalAs(UnmanagedType.IUnknown)] object Object, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatXML)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat);
		/// <summary>
		/// The serialized text comes in as a BSTR. The optional arguments and their defaults match
		/// LoadObjectFromFile, including the out Warnings string.
		/// </summary>
		[DispId(16818183)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object LoadObjectFromString([In][MarshalAs(UnmanagedType.BStr)] string String, [In][Optional][MarshalAs(UnmanagedType.IUnknown)] object ExistingObject, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatAny)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat, [Optional][MarshalAs(UnmanagedType.BStr)] out string Warnings);
		[DispId(16818185)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveObjectToStream([In][MarshalAs(UnmanagedType.IUnknown)] object Stream, [In][MarshalAs(UnmanagedType.IUnknown)] object Object, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatXML)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat);
		/// <summary>
		/// Here Format defaults to cogPersistFormatXML, which differs from the file and string
		/// loaders that default to cogPersistFormatAny. The stream is passed as a plain IUnknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818186)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object LoadObjectFromStream([In][MarshalAs(UnmanagedType.IUnknown)] object Stream, [In][Optional][MarshalAs(UnmanagedType.IUnknown)] object ExistingObject, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatXML)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat, [Optional][MarshalAs(UnmanagedType.BStr)] out string Warnings);
		/// <summary>
		/// The parameter list puts the destination first and the source second, and both are passed
		/// as IUnknown.
		/// </summary>
		[DispId(16818240)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CopyObjectState([In][MarshalAs(UnmanagedType.IUnknown)] object DestinationObject, [In][MarshalAs(UnmanagedType.IUnknown)] object SourceObject);
		[DispId(16818222)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetObjectState([In][MarshalAs(UnmanagedType.IUnknown)] object Object);
		/// <summary>
		/// Object is marshaled as IDispatch, so it must support late binding and not only IUnknown.
		/// Args is passed by reference as a VARIANT, so the callee can write back into it, and the
		/// result also comes back as a VARIANT.
		/// </summary>
		[DispId(16818221)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object CallByPath([In][MarshalAs(UnmanagedType.IDispatch)] object Object, [In][MarshalAs(UnmanagedType.BStr)] string Path, [In] CogCallTypeConstants CallType, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Args);
		[DispId(16818178)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogImage ScaleImage([In][MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In] int OutputImageWidth, [In] int OutputImageHeight);
		/// <summary>
		/// Takes a CogStandardCursorConstants value and returns an IPictureDisp;
		/// GetStandardCursorConstant further down maps a picture back to the enum.
		/// </summary>
		[DispId(16818227)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("stdole.IPictureDisp")]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.IPictureDisp GetStandardCursor([In] CogStandardCursorConstants Cursor);
		/// <summary>
		/// Returns an int, not a char or a string.
		/// </summary>
		[DispId(16818229)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetDecimalSeparator();
		/// <summary>
		/// Value is marshaled as a VARIANT, so any Automation-compatible type can be passed in.
		/// ErrorIfInvalid defaults to false.
		/// </summary>
		[DispId(16818230)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double ToDouble([In][MarshalAs(UnmanagedType.Struct)] object Value, [In] bool ErrorIfInvalid = false);
		/// <summary>
		/// Histogram is passed by reference, so with COM's default array marshaling the native side
		/// can replace the array the caller holds. When they are left out, LeftIndex and RightIndex
		/// are sent as 0 and -1. Score is an out value written alongside the returned int.
		/// </summary>
		[DispId(16818244)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int ThresholdHistogramUsingWGV([In] ref int[] Histogram, [In][Optional][DefaultParameterValue(0)] int LeftIndex, [In][Optional][DefaultParameterValue(-1)] int RightIndex, [Optional] out double Score);
		/// <summary>
		/// The parent object is passed as IUnknown, and the result comes back as a plain bool.
		/// </summary>
		[DispId(16818241)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool AnyObjectHasChanged([In][MarshalAs(UnmanagedType.IUnknown)] object ParentObject);
		/// <summary>
		/// Takes the same IUnknown parent as AnyObjectHasChanged, plus the flag value to apply.
		/// </summary>
		[DispId(16818242)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetAllHasChanged([In][MarshalAs(UnmanagedType.IUnknown)] object ParentObject, [In] bool HasChanged);
		[DispId(16818243)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string VisionProReleaseNumber();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818250)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string VisionProCopyright();
		/// <summary>
		/// TypeInfo is passed as IUnknown, and the result is a VARIANT whose type depends on the
		/// value the native side returns.
		/// </summary>
		[DispId(16818187)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberCustomData([In][MarshalAs(UnmanagedType.IUnknown)] object TypeInfo, [In] int MemberIndex, [In] CogMemberCustomDataConstants CustomData);
		/// <summary>
		/// The shapes travel as an ICogShapeModelCollection interface, alongside the image passed
		/// in ShapeImage.
		/// </summary>
		[DispId(16818188)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveShapeModelsToNORBELORFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection Shapes, [In][MarshalAs(UnmanagedType.Interface)] ICogImage ShapeImage);
		[DispId(16818194)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogShapeModelCollection LoadShapeModelsFromNORBELORFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] ICogImage ShapeImage);
		/// <summary>
		/// Same as LoadShapeModelsFromNORBELORFile plus a PropagateEvents flag controlling event
		/// propagation from the loaded models.
		/// </summary>
		[DispId(16818249)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogShapeModelCollection LoadShapeModelsFromNORBELORFileEx([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] ICogImage ShapeImage, [In] bool PropagateEvents);
		/// <summary>
		/// Converts in the opposite direction from GetStandardCursor: a picture goes in and an enum
		/// value comes out.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16818195)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern CogStandardCursorConstants GetStandardCursorConstant([In][ComAliasName("stdole.IPictureDisp")][MarshalAs(UnmanagedType.Interface)] stdole.IPictureDisp Cursor);
		/// <summary>
		/// Reads the size that SetDefaultGraphicHandleSize writes.
		/// </summary>
		[DispId(16818251)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetDefaultGraphicHandleSize();
		[DispId(16818252)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDefaultGraphicHandleSize([In] int Size);
		/// <summary>
		/// This member and the three after it carry no DispId attribute, unlike the members above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();
		/// <summary>
		/// The result is typed as ICogObject, so a caller that needs the CogMisc members has to
		/// cast it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();
		/// <summary>
		/// Takes one BSTR that may hold either a ProgID or a class ID, and returns the new object
		/// as IUnknown.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
		/// <summary>
		/// SpecialName marks this as a property accessor, and let_ is the COM property-put form.
		/// The value is marshaled as a VARIANT, so any Automation type can be stored in Tag.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);
	}
}
