#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>
	/// Interface ICogMisc
	/// Supports DispID access
	/// </summary>
	[Guid("2BD6FDA1-0324-4E8F-836C-CBF2E4027A01")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[SuppressUnmanagedCodeSecurity]
	[ComImport]
	public interface ICogMisc
	{
		/// <summary>
		/// Converts from radians to degrees.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818192)]
		double RadToDeg([In] double Radians);

		/// <summary>
		/// Converts from degrees to radians.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818193)]
		double DegToRad([In] double Degrees);

		/// <summary>
		/// Returns a Common Dialog picture file from a CogImage.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16818198)]
		[return: ComAliasName("stdole.IPictureDisp")]
		stdole.IPictureDisp CreatePicture([In][MarshalAs(UnmanagedType.Interface)] ICogImage Image);

		/// <summary>
		/// Returns a CogImage from a Common Dialog picture.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16818213)]
		ICogImage CreateImage([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp Picture);

		/// <summary>
		/// Returns the CLSID of an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818189)]
		string GetClassID([In][MarshalAs(UnmanagedType.IUnknown)] object Object);

		/// <summary>
		/// Returns the PROGID of an object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818208)]
		string GetProgID([In][MarshalAs(UnmanagedType.IUnknown)] object Object, [In] bool IncludeVersion = true);

		/// <summary>
		/// Finds the CLSID that corresponds to a PROGID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818190)]
		string ProgIDToClassID([In][MarshalAs(UnmanagedType.BStr)] string ProgID);

		/// <summary>
		/// Finds the PROGID that corresponds to a CLSID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818191)]
		string ClassIDToProgID([In][MarshalAs(UnmanagedType.BStr)] string ClassID, [In] bool IncludeVersion = true);

		/// <summary>
		/// Formats a number to the given count of significant digits.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818199)]
		string FormatDigits([In] double Number, [In] int Digits = 6, [In] bool TrimZeroes = true);

		/// <summary>
		/// Returns the list of computer names.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16818211)]
		CogStringCollection GetComputerNames();

		/// <summary>
		/// Returns the string collection of all registered classes in the key.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16818214)]
		CogStringCollection GetRegisteredClasses([In][MarshalAs(UnmanagedType.BStr)] string Key);

		/// <summary>
		/// Returns the space name checked against the naming convention.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818216)]
		string CheckSpaceNameSyntax([In][MarshalAs(UnmanagedType.BStr)] string SpaceName, [In] bool AllowPartialName = true);

		/// <summary>
		/// Used to get a registry entry for an ActiveX component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818196)]
		string GetClassRegKey([In][MarshalAs(UnmanagedType.BStr)] string ClassIDOrProgID, [In][MarshalAs(UnmanagedType.BStr)] string Key);

		/// <summary>
		/// Used to get a picture for a class or an instance of a class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[return: ComAliasName("stdole.IPictureDisp")]
		[DispId(16818197)]
		stdole.IPictureDisp ObjectPicture([In][MarshalAs(UnmanagedType.BStr)] string ClassIDOrProgID, [Optional][In] CogPictureTypeConstants PictureType);

		/// <summary>
		/// Return a common dialog picture object from a cursor file (.cur).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[return: ComAliasName("stdole.IPictureDisp")]
		[DispId(16818217)]
		stdole.IPictureDisp LoadCursorFile([In][MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// Writes a representation of an object or all of the objects it contains to a file.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818180)]
		void SaveObjectToFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.IUnknown)] object Object, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatXML)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat);

		/// <summary>
		/// Reads a file and creates a new instance of an object or all of the objects contained in it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(16818181)]
		object LoadObjectFromFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][Optional][MarshalAs(UnmanagedType.IUnknown)] object ExistingObject, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatAny)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat, [Optional][MarshalAs(UnmanagedType.BStr)] out string Warnings);

		/// <summary>
		/// Returns a string representing the state of an object or all of the objects it contains.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818182)]
		string SaveObjectToString([In][MarshalAs(UnmanagedType.IUnknown)] object Object, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatXML)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat);

		/// <summary>
		/// Uses a string to create a new instance of an object or all of the objects it contains.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(16818183)]
		object LoadObjectFromString([In][MarshalAs(UnmanagedType.BStr)] string String, [In][Optional][MarshalAs(UnmanagedType.IUnknown)] object ExistingObject, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatAny)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat, [Optional][MarshalAs(UnmanagedType.BStr)] out string Warnings);

		/// <summary>
		/// Writes a representation of an object or of all the objects it contains to a stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16818185)]
		void SaveObjectToStream([In][MarshalAs(UnmanagedType.IUnknown)] object Stream, [In][MarshalAs(UnmanagedType.IUnknown)] object Object, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatXML)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat);

		/// <summary>
		/// Reads a stream and creates a new instance of an object or all of the objects it contains.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(16818186)]
		object LoadObjectFromStream([In][MarshalAs(UnmanagedType.IUnknown)] object Stream, [In][Optional][MarshalAs(UnmanagedType.IUnknown)] object ExistingObject, [In][Optional][DefaultParameterValue(CogPersistOptionConstants.cogPersistOptionAll)] CogPersistOptionConstants Options, [In][Optional][DefaultParameterValue(CogPersistFormatConstants.cogPersistFormatXML)] CogPersistFormatConstants Format, [In][Optional][MarshalAs(UnmanagedType.BStr)] string CustomFormat, [Optional][MarshalAs(UnmanagedType.BStr)] out string Warnings);

		/// <summary>
		/// Copies all persistable data from the source object to the destination object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818240)]
		void CopyObjectState([In][MarshalAs(UnmanagedType.IUnknown)] object DestinationObject, [In][MarshalAs(UnmanagedType.IUnknown)] object SourceObject);

		/// <summary>
		/// Sets the public properties of an object to the default values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818222)]
		void ResetObjectState([In][MarshalAs(UnmanagedType.IUnknown)] object Object);

		/// <summary>
		/// Calls a method or gets/puts a property on an object by specifying its name as a string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(16818221)]
		object CallByPath([In][MarshalAs(UnmanagedType.IDispatch)] object Object, [In][MarshalAs(UnmanagedType.BStr)] string Path, [In] CogCallTypeConstants CallType, [In][Optional][MarshalAs(UnmanagedType.Struct)] ref object Args);

		/// <summary>
		/// Scales an image to the given output width and height.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16818178)]
		ICogImage ScaleImage([In][MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In] int OutputImageWidth, [In] int OutputImageHeight);

		/// <summary>
		/// Returns a picture object for a standard cursor.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[return: ComAliasName("stdole.IPictureDisp")]
		[DispId(16818227)]
		stdole.IPictureDisp GetStandardCursor([In] CogStandardCursorConstants Cursor);

		/// <summary>
		/// Returns the character that represents the decimal separator.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818229)]
		int GetDecimalSeparator();

		/// <summary>
		/// Converts a Variant to its Double value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818230)]
		double ToDouble([In][MarshalAs(UnmanagedType.Struct)] object Value, [In] bool ErrorIfInvalid = false);

		/// <summary>
		/// Thresholds the Histogram using the Weighted Grey Value (WGV) method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818244)]
		int ThresholdHistogramUsingWGV([In] ref int[] Histogram, [In][Optional][DefaultParameterValue(0)] int LeftIndex, [In][Optional][DefaultParameterValue(-1)] int RightIndex, [Optional] out double Score);

		/// <summary>
		/// Determines if an object or any of the objects it contains has changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818241)]
		bool AnyObjectHasChanged([In][MarshalAs(UnmanagedType.IUnknown)] object ParentObject);

		/// <summary>
		/// Sets the ObjectHasChanged flag on the specified object and any objects it contains.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818242)]
		void SetAllHasChanged([In][MarshalAs(UnmanagedType.IUnknown)] object ParentObject, [In] bool HasChanged);

		/// <summary>
		/// Gets the VisionPro release number
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818243)]
		string VisionProReleaseNumber();

		/// <summary>
		/// Gets the VisionPro copyright notice string
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(16818250)]
		string VisionProCopyright();

		/// <summary>
		/// Returns custom data for a ActiveX type member from the Type Library.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(16818187)]
		object GetMemberCustomData([In][MarshalAs(UnmanagedType.IUnknown)] object TypeInfo, [In] int MemberIndex, [In] CogMemberCustomDataConstants CustomData);

		/// <summary>
		/// Writes the shape models in the shape model collection that reference the specified image to an external file
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818188)]
		void SaveShapeModelsToNORBELORFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] ICogShapeModelCollection Shapes, [In][MarshalAs(UnmanagedType.Interface)] ICogImage ShapeImage);

		/// <summary>
		/// Loads the shape models in the specified file that match the given reference image into the returned shape model collection
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16818194)]
		ICogShapeModelCollection LoadShapeModelsFromNORBELORFile([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] ICogImage ShapeImage);

		/// <summary>
		/// Loads the shape models in the specified file that match the given reference image into the returned shape model collection (extended version)
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(16818249)]
		ICogShapeModelCollection LoadShapeModelsFromNORBELORFileEx([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] ICogImage ShapeImage, [In] bool PropagateEvents);

		/// <summary>
		/// Returns the standard cursor constant associated with the specified picture.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(16818195)]
		CogStandardCursorConstants GetStandardCursorConstant([In][MarshalAs(UnmanagedType.Interface)][ComAliasName("stdole.IPictureDisp")] stdole.IPictureDisp Cursor);

		/// <summary>
		/// Gets the default size in pixels of ICogGraphicHandleSize handles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818251)]
		int GetDefaultGraphicHandleSize();

		/// <summary>
		/// Sets the default size in pixels of ICogGraphicHandleSize handles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16818252)]
		void SetDefaultGraphicHandleSize([In] int Size);
	}
}
#pragma warning restore 1591
