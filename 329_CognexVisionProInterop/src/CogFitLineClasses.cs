/*
 * Declares managed wrappers for the COM coclasses of a line-fitting component: a fitter that holds
 * X/Y points and whose Execute returns a result object, a parameters class with the same point
 * methods, the result class that reports per-point data and the fitted line, a runnable tool with
 * current and last-run records, and a font helper. Each class is a ComImport shell whose extern
 * InternalCall members the runtime forwards to the COM object registered under the class Guid, so
 * no logic runs in managed code. Enums supply bit-flag option sets, such as the graphics options
 * CreateResultGraphics takes, and numeric state IDs, some of which equal member DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#region ENUM: CogFitLineCurrentRecordConstants
	/// <summary>
	/// Bit flags for the current record: values 1 and 2 each occupy one bit, so combining both
	/// gives 3, and All is -1, which in two's complement sets every bit of the int.
	/// </summary>
	public enum CogFitLineCurrentRecordConstants
	{
		cogFitLineCurrentRecordNone = 0,
		cogFitLineCurrentRecordInputImage = 1,
		cogFitLineCurrentRecordInputPoints = 2,
		cogFitLineCurrentRecordAll = -1,
	}
	#endregion ENUM: CogFitLineCurrentRecordConstants

	#region ENUM: CogFitLineLastRunRecordConstants
	public enum CogFitLineLastRunRecordConstants
	{
		cogFitLineLastRunRecordNone = 0,
		cogFitLineLastRunRecordUsedPoints = 1,
		cogFitLineLastRunRecordIgnoredPoints = 2,
		cogFitLineLastRunRecordLine = 4,
		cogFitLineLastRunRecordAll = -1,
	}
	#endregion ENUM: CogFitLineLastRunRecordConstants

	#region ENUM: CogFitLineLastRunRecordDiagConstants
	/// <summary>
	/// Diagnostic flags whose two image options are 1 and 4, separate bits, so testing one with a
	/// bitwise AND does not see the other; -1 sets all bits.
	/// </summary>
	public enum CogFitLineLastRunRecordDiagConstants
	{
		cogFitLineLastRunRecordDiagNone = 0,
		cogFitLineLastRunRecordDiagInputImageByReference = 1,
		cogFitLineLastRunRecordDiagInputImageDeepCopy = 4,
		cogFitLineLastRunRecordDiagAll = -1,
	}
	#endregion ENUM: CogFitLineLastRunRecordDiagConstants

	#region CLASS: CogFitLineClass
	/// <summary>
	/// ComImport with this Guid makes the runtime create the object through COM; FCanCreate marks
	/// the coclass as creatable, ClassInterface None means no class interface is generated so
	/// members are reached through the listed interfaces, ComSourceInterfaces wires ICogChangeEvent
	/// as the event source behind ICogChangeEvent_Event, and SuppressUnmanagedCodeSecurity skips
	/// the security stack walk on each unmanaged call.
	/// </summary>
	[ComImport,
	Guid("3E8F41E6-8FC1-47FA-A904-CCDEA893899E"),
	TypeLibType(TypeLibTypeFlags.FCanCreate),
	ClassInterface(ClassInterfaceType.None),
	SuppressUnmanagedCodeSecurity,
	ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	public class CogFitLineClass : ICogFitLine, CogFitLine, ICogChangeEvent_Event, ICogFitLineParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
	{
		/// <summary>
		/// Indexed getter for a point's Y coordinate; it shares DispId 16957712 with set_Y, the
		/// same value as CogFitLineStateIDs.cogFitLine_Y.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957712)]
		public virtual extern double get_Y([In] int Index);

		/// <summary>
		/// Setter paired with get_Y through the shared DispId; SpecialName marks both as property
		/// accessors rather than ordinary methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957712)]
		public virtual extern void set_Y([In] int Index, [In] double pVal);

		/// <summary>
		/// The point-editing methods use consecutive DispIds 16957761 through 16957764, and
		/// late-bound callers dispatch on these exact numbers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957761)]
		public virtual extern void AddPoint([In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957762)]
		public virtual extern void SetPoint([In] int Index, [In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957763)]
		public virtual extern void DeletePoint([In] int Index);

		/// <summary>
		/// Optional on the out parameters describes the COM signature only; C# callers still have
		/// to pass out variables for X and Y.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957764)]
		public virtual extern void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

		/// <summary>
		/// The result comes back as an interface pointer; when SelectedSpaceName is omitted the
		/// compiler inserts the default "." at the call site, and the string crosses to COM as a
		/// BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957728)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogFitLineResult Execute([In, MarshalAs(UnmanagedType.BStr)] string SelectedSpaceName = ".");

		/// <summary>
		/// Explicit ICogFitLineParams implementations: a call through an ICogFitLineParams
		/// reference binds here instead of to the public AddPoint, but both are extern InternalCall
		/// members forwarded to the same COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogFitLineParams.AddPoint([In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogFitLineParams.SetPoint([In] int Index, [In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogFitLineParams.DeletePoint([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogFitLineParams.GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

		/// <summary>
		/// The BSTR returned by COM is converted to a managed string by the marshaller, which frees
		/// the native copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		/// <summary>
		/// ProgIDOrClassID travels as a BSTR and the created object comes back as a raw IUnknown
		/// wrapped in a managed object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// By-value property setter; SpecialName marks it as an accessor and the Struct marshalling
		/// passes the object as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// Omitting Options supplies cogPersistOptionAll at the call site; Archive crosses as an
		/// interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		/// <summary>
		/// The CLSID is written to the out Guid; IPersist.GetClassID further down is a separate
		/// explicit slot used by calls made through an IPersist reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// fClearDirty is a COM BOOL carried as int, so any nonzero value counts as true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		/// <summary>
		/// The size is returned in the _ULARGE_INTEGER out struct, the COM layout of an unsigned
		/// 64-bit value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}
	#endregion CLASS: CogFitLineClass

	#region CLASS: CogFitLineParamsClass
	/// <summary>
	/// Unlike CogFitLineClass, this coclass carries no FCanCreate flag and no persistence
	/// interfaces; it exposes only the point methods, change events and event configuration.
	/// </summary>
	[ComImport,
	Guid("8EA32969-0207-4FC4-8596-171F8212EBDC"),
	ClassInterface(ClassInterfaceType.None),
	SuppressUnmanagedCodeSecurity,
	ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	public class CogFitLineParamsClass : ICogFitLineParams, CogFitLineParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		/// <summary>
		/// Uses the same DispIds as CogFitLineClass for Y and the point methods, so a late-bound
		/// caller uses the same numbers on either object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957712)]
		public virtual extern double get_Y([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957712)]
		public virtual extern void set_Y([In] int Index, [In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957761)]
		public virtual extern void AddPoint([In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957762)]
		public virtual extern void SetPoint([In] int Index, [In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957763)]
		public virtual extern void DeletePoint([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957764)]
		public virtual extern void GetPoint([In] int Index, [Optional] out double X, [Optional] out double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}
	#endregion CLASS: CogFitLineParamsClass

	#region CLASS: CogFitLineResultClass
	/// <summary>
	/// No ComSourceInterfaces here, so this class declares no event source; it adds
	/// ICogRecordConstructor beside the object and persistence interfaces.
	/// </summary>
	[ComImport,
	Guid("3EA90202-9616-488E-9E09-89A1D762B3BC"),
	SuppressUnmanagedCodeSecurity,
	ClassInterface(ClassInterfaceType.None)]
	public class CogFitLineResultClass : ICogFitLineResult, CogFitLineResult, ICogRecordConstructor, ICogObject, ICogPersistArchive, IPersistStream, IPersist
	{
		/// <summary>
		/// Per-point accessors have their own DispIds 16957839 to 16957841, distinct from the input
		/// Y accessor's 16957712.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957839)]
		public virtual extern double get_Y([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957840)]
		public virtual extern bool get_Used([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(16957841)]
		public virtual extern double get_Distance([In] int Index);

		/// <summary>
		/// Returns all four per-point values in one call through out parameters; as with GetPoint,
		/// C# callers must still supply every out variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957842)]
		public virtual extern void GetXYUsedDistance([In] int Index, [Optional] out double X, [Optional] out double Y, [Optional] out bool Used, [Optional] out double Distance);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957844)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogLine GetLine();

		/// <summary>
		/// GraphicOptions takes CogFitLineResultGraphicConstants flags, for example UsedPoints |
		/// Line is 2 | 8 = 10; the collection comes back as an interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16957845)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogGraphicCollection CreateResultGraphics([In] CogFitLineResultGraphicConstants GraphicOptions);

		/// <summary>
		/// Record crosses as an interface pointer, RecordKey as a BSTR and Flags as a plain int, so
		/// enum flag values have to be cast to int before passing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordAnnotation([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogRecordConstructor Copy();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);
	}
	#endregion CLASS: CogFitLineResultClass

	#region ENUM: CogFitLineResultGraphicConstants
	public enum CogFitLineResultGraphicConstants
	{
		cogFitLineResultGraphicTipText = 1,
		cogFitLineResultGraphicUsedPoints = 2,
		cogFitLineResultGraphicIgnoredPoints = 4,
		cogFitLineResultGraphicLine = 8,
		cogFitLineResultGraphicAll = -1,
	}
	#endregion ENUM: CogFitLineResultGraphicConstants

	#region ENUM: CogFitLineStateIDs
	/// <summary>
	/// IDs 16957710 to 16957713 run consecutively; cogFitLine_Y equals the DispId on the Y
	/// accessors of both the fitter and the parameters class.
	/// </summary>
	public enum CogFitLineStateIDs
	{
		cogFitLine_NumPoints = 16957710,
		cogFitLine_X = 16957711,
		cogFitLine_Y = 16957712,
		cogFitLine_NumToIgnore = 16957713
	}
	#endregion ENUM: CogFitLineStateIDs

	#region CLASS: CogFitLineToolClass
	/// <summary>
	/// ComSourceInterfaces names ICogToolEvents, so events arrive through ICogToolEvents_Event
	/// rather than the change event used by the fitter classes; FCanCreate marks the coclass
	/// creatable.
	/// </summary>
	[ComImport,
	ClassInterface(ClassInterfaceType.None),
	TypeLibType(TypeLibTypeFlags.FCanCreate),
	SuppressUnmanagedCodeSecurity,
	Guid("DD55D7FC-ECAF-43D4-91EA-2E1164E63279"),
	ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents\0\0")]
	public class CogFitLineToolClass : ICogFitLineTool, CogFitLineTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogRecordConstructor
	{
		/// <summary>
		/// Run and Terminate carry DispIds 16896010 and 16896011, in the same numeric range as the
		/// first five CogFitLineToolStateIDs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(16896010)]
		public virtual extern void Run();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(16896011)]
		public virtual extern void Terminate();

		/// <summary>
		/// Explicit ICogTool slots for Run and Terminate, so a call through an ICogTool reference
		/// lands here instead of on the public members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogTool.Run();

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogTool.Terminate();
		/// <summary>
		/// RunStatus has only a getter through ICogTool and comes back as an interface pointer.
		/// </summary>
		extern global::Cognex.VisionPro.Interop.CogRunStatus ICogTool.RunStatus { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
		/// <summary>
		/// ToolName has both accessors, each passing the name across as a BSTR.
		/// </summary>
		extern string ICogTool.ToolName { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRecord CreateCurrentRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRecord CreateLastRunRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		[MethodImpl(MethodImplOptions.InternalCall), SpecialName]
		public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);

		/// <summary>
		/// Same record-construction signatures as on CogFitLineResultClass: interface, BSTR key and
		/// int flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordContent([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordAnnotation([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordItems([In, MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogRecordConstructor Copy();
	}
	#endregion CLASS: CogFitLineToolClass

	#region ENUM: CogFitLineToolStateIDs
	/// <summary>
	/// The first five IDs, 16896000 to 16896006, sit in the range of Run's DispId; the last three,
	/// 16957786 to 16957788, run consecutively in the fitter's range.
	/// </summary>
	public enum CogFitLineToolStateIDs
	{
		cogFitLineTool_RunStatus = 16896000,
		cogFitLineTool_ToolName = 16896002,
		cogFitLineTool_LastRunRecordEnable = 16896004,
		cogFitLineTool_LastRunRecordDiagEnable = 16896005,
		cogFitLineTool_CurrentRecordEnable = 16896006,
		cogFitLineTool_InputImage = 16957786,
		cogFitLineTool_RunParams = 16957787,
		cogFitLineTool_Result = 16957788,
	}
	#endregion ENUM: CogFitLineToolStateIDs

	#region CLASS: CogFontDispClass
	/// <summary>
	/// FHidden hides the coclass from type-library browsers while FCanCreate still marks it
	/// creatable; its only declared member is CopyFrom.
	/// </summary>
	[ComImport,
	Guid("16F654F2-D908-43D0-B32E-B7071EFF0C83"),
	TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden),
	SuppressUnmanagedCodeSecurity,
	ClassInterface(ClassInterfaceType.None)]
	public class CogFontDispClass : ICogFontDisp, CogFontDisp
	{
		/// <summary>
		/// Font crosses as a raw IUnknown pointer, so the managed signature places no type
		/// restriction on the argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1610678272)]
		public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.IUnknown)] object Font);
	}
	#endregion CLASS: CogFontDispClass

	#region ENUM: CogFontUsageConstants
	/// <summary>
	/// Values 0 to 3 are sequential rather than powers of two, so each names one usage and
	/// combining them with OR would produce another member's value, for example 1 | 2 = 3.
	/// </summary>
	public enum CogFontUsageConstants
	{
		cogFontUsageDefault = 0,
		cogFontUsageGraphicLabel = 1,
		cogFontUsageInput = 2,
		cogFontUsageNonProportional = 3,
	}
	#endregion ENUM: CogFontUsageConstants
}
