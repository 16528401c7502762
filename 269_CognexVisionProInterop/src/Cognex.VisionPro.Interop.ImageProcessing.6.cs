using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>The CogIPOneImageSubSamplerClass  class is a COM class that implements the CogIPOneImageSubSampler interface.</summary>
	/// <remarks>
	/// <para>CogIPOneImageSubSamplerClass  aliases: CogIPOneImageSubSampler</para>
	/// <para>COM source interfaces: Cognex.VisionPro.Interop.ICogChangeEvent</para>
	/// </remarks>
	[SuppressUnmanagedCodeSecurity]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("73679c11-203e-403d-aeaa-1be70e196b9f")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
	[ComImport]
	public class CogIPOneImageSubSamplerClass : ICogIPOneImageSubSampler, CogIPOneImageSubSampler, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
	{
		#region Methods imported from ICogIPOneImageSubSampler
		/// <summary>
		/// RegionMode defaults to the value 1 when the caller omits it; the default is baked into
		/// the call site at compile time, so changing it here does not affect callers that are
		/// already compiled. Region may be omitted.
		/// </summary>
		[DispId(16863518)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogImage Execute([In][MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue((CogRegionModeConstants) 1)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

		/// <summary>
		/// Calls made through ICogIPOneImageOperator land here rather than on the public Execute.
		/// Both entries need the same signature and defaults so that the two calling paths behave
		/// alike.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		extern ICogImage ICogIPOneImageOperator.Execute([In][MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, [In, Optional, DefaultParameterValue((CogRegionModeConstants) 1)] CogRegionModeConstants RegionMode, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

		/// <summary>
		/// The name comes back as a BSTR and is converted to a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		/// <summary>
		/// The result is typed only as ICogObject, so callers cast it back to the concrete
		/// interface they need.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		/// <summary>
		/// Returns the raw IUnknown as an object. The caller must cast it to the interface it
		/// expects, and a failed cast raises an InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// The value is marshalled as a COM VARIANT, so only types that can convert to a VARIANT
		/// can be stored.
		/// </summary>
		public virtual extern object Tag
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
		/// This is the by-value assignment entry for Tag, kept next to the property setter. The
		/// argument is marshalled as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// When Options is omitted, the compile-time default CogPersistOptionConstants.cogPersistOptionAll is used.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		/// <summary>
		/// The bool is marshalled as a 4-byte Win32 BOOL by default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		public virtual extern bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		/// <summary>
		/// This is declared void, so a success code such as S_FALSE cannot be told apart from S_OK.
		/// Only a failure HRESULT surfaces, as a COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		/// <summary>
		/// The stream is read by IPersistStream.Load starting at its current position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// fClearDirty is a COM BOOL. Any nonzero value asks IPersistStream.Save to clear the dirty
		/// flag after writing, and zero leaves it set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		/// <summary>
		/// Under IPersistStream this reports the upper bound, in bytes, that Save may need, as a
		/// 64-bit unsigned size.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		/// <summary>
		/// Calls through an IPersist reference reach this entry instead of the public GetClassID;
		/// both must return the same CLSID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);

		/// <summary>
		/// Pair each call with ResumeAndFireEvent. Otherwise change events stay held back for this
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		/// <summary>
		/// This ends a suspension started by SuspendEventDelivery and then raises the event.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		/// <summary>
		/// This is reported as an int, not a bool, so compare it against zero rather than casting
		/// it to bool.
		/// </summary>
		public virtual extern int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		#endregion
	}

	/// <summary>The CogIPOneImageSubSamplerStateIDs enumeration specifies the IDs of object state that can be tested using the ICogRecord.GetStateFlags method.</summary>
	public enum CogIPOneImageSubSamplerStateIDs
	{
		/// <summary>Specifies that state ID is cogIPOneImageSubSampler_Enabled.</summary>
		cogIPOneImageSubSampler_Enabled = 16863581,
		/// <summary>Specifies that state ID is cogIPOneImageSubSampler_OperatorName.</summary>
		cogIPOneImageSubSampler_OperatorName = 16863582,
		/// <summary>Specifies that state ID is cogIPOneImageSubSampler_ControlProgID.</summary>
		cogIPOneImageSubSampler_ControlProgID = 16863634,
		/// <summary>Specifies that state ID is cogIPOneImageSubSampler_SampleX.</summary>
		cogIPOneImageSubSampler_SampleX = 16863597,
		/// <summary>Specifies that state ID is cogIPOneImageSubSampler_SampleY.</summary>
		cogIPOneImageSubSampler_SampleY = 16863598,
		/// <summary>Specifies that state ID is cogIPOneImageSubSampler_SpatialAverage.</summary>
		cogIPOneImageSubSampler_SpatialAverage = 16863599,
	}

	/// <summary>The CogIPOneImageToolClass  class is a COM class that implements the CogIPOneImageTool interface.</summary>
	/// <remarks>
	/// <para>CogIPOneImageToolClass  aliases: CogIPOneImageTool</para>
	/// <para>COM source interfaces: Cognex.VisionPro.Interop.ICogToolEvents</para>
	/// </remarks>
	[SuppressUnmanagedCodeSecurity]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("2ad355f9-0639-4984-aa24-510016754ba1")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
	[ComImport]
	public class CogIPOneImageToolClass : ICogIPOneImageTool, CogIPOneImageTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist
	{
		#region Methods imported from ICogIPOneImageTool
		/// <summary>
		/// The DispId fixes the dispatch slot that late-bound callers use. Changing it breaks
		/// scripting or IDispatch clients that invoke Run by ID.
		/// </summary>
		[DispId(16896010)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Run();

		/// <summary>
		/// Shares the dispatch numbering with Run; the two IDs are consecutive and must not
		/// collide.
		/// </summary>
		[DispId(16896011)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Terminate();
		#endregion

		#region Methods imported from ICogTool
		/// <summary>
		/// RunStatus is exposed only through an ICogTool reference; the class itself has no public
		/// RunStatus member.
		/// </summary>
		extern CogRunStatus ICogTool.RunStatus
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Calls made through ICogTool reach this explicit entry, not the public Run, so both must
		/// stay declared.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogTool.Run();

		/// <summary>
		/// ToolName is reachable only by casting to ICogTool. It travels as a BSTR in both
		/// directions.
		/// </summary>
		extern string ICogTool.ToolName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// This is the ICogTool view of Terminate and is reachable only through an ICogTool
		/// reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void ICogTool.Terminate();

		/// <summary>
		/// This takes the base CogToolLastRunRecordConstants type rather than an operator-specific
		/// enum.
		/// </summary>
		public virtual extern CogToolLastRunRecordConstants LastRunRecordEnableBase
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// This takes the base CogToolLastRunRecordDiagConstants type rather than an
		/// operator-specific enum.
		/// </summary>
		public virtual extern CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// This takes the base CogToolCurrentRecordConstants type rather than an operator-specific
		/// enum.
		/// </summary>
		public virtual extern CogToolCurrentRecordConstants CurrentRecordEnableBase
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// This property is read-only; callers change the returned collection rather than replacing
		/// it.
		/// </summary>
		public virtual extern CogStringCollection ExposedInputProperties
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// This property is read-only; callers change the returned collection rather than replacing
		/// it.
		/// </summary>
		public virtual extern CogStringCollection ExposedOutputProperties
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Each call creates a new record object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRecord CreateCurrentRecord();

		/// <summary>
		/// Each call creates a new record object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRecord CreateLastRunRecord();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// The value is marshalled as a COM VARIANT, so only types that can convert to a VARIANT
		/// can be stored.
		/// </summary>
		public virtual extern object Tag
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
		/// This is the by-value assignment entry for Tag, kept next to the property setter. The
		/// argument is marshalled as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// The ProgID travels as a BSTR in both directions.
		/// </summary>
		public virtual extern string ControlProgID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Pair each call with ResumeAndFireEvent. Otherwise tool events stay held back for this
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		/// <summary>
		/// This is reported as an int, not a bool, so compare it against zero rather than casting
		/// it to bool.
		/// </summary>
		public virtual extern int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		#endregion

		#region Methods imported from ICogPersistArchive
		/// <summary>
		/// When Options is omitted, the compile-time default CogPersistOptionConstants.cogPersistOptionAll is used.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		public virtual extern bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		/// <summary>
		/// This is declared void, so a success code such as S_FALSE cannot be told apart from S_OK.
		/// Only a failure HRESULT surfaces, as a COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// fClearDirty is a COM BOOL. Any nonzero value asks IPersistStream.Save to clear the dirty
		/// flag after writing, and zero leaves it set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		/// <summary>
		/// Calls through an IPersist reference reach this entry instead of the public GetClassID;
		/// both must return the same CLSID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);
		#endregion
	}

	/// <summary>The CogIPOneImageToolStateIDs enumeration specifies the IDs of object state that can be tested using the ICogRecord.GetStateFlags method.</summary>
	public enum CogIPOneImageToolStateIDs
	{
		/// <summary>Specifies that state ID is cogIPOneImageTool_RunStatus.</summary>
		cogIPOneImageTool_RunStatus = 16896000,
		/// <summary>Specifies that state ID is cogIPOneImageTool_ToolName.</summary>
		cogIPOneImageTool_ToolName = 16896002,
		/// <summary>Specifies that state ID is cogIPOneImageTool_LastRunRecordEnable.</summary>
		cogIPOneImageTool_LastRunRecordEnable = 16896004,
		/// <summary>Specifies that state ID is cogIPOneImageTool_LastRunRecordDiagEnable.</summary>
		cogIPOneImageTool_LastRunRecordDiagEnable = 16896005,
		/// <summary>Specifies that state ID is cogIPOneImageTool_CurrentRecordEnable.</summary>
		cogIPOneImageTool_CurrentRecordEnable = 16896006,
		/// <summary>Specifies that state ID is cogIPOneImageTool_InputImage.</summary>
		cogIPOneImageTool_InputImage = 16863571,
		/// <summary>Specifies that state ID is cogIPOneImageTool_OutputImage.</summary>
		cogIPOneImageTool_OutputImage = 16863572,
		/// <summary>Specifies that state ID is cogIPOneImageTool_Operators.</summary>
		cogIPOneImageTool_Operators = 16863573,
		/// <summary>Specifies that state ID is cogIPOneImageTool_RegionMode.</summary>
		cogIPOneImageTool_RegionMode = 16863574,
		/// <summary>Specifies that state ID is cogIPOneImageTool_Region.</summary>
		cogIPOneImageTool_Region = 16863575,
	}

	/// <summary>The CogIPTwoImageAddClass  class is a COM class that implements the CogIPTwoImageAdd interface.</summary>
	/// <remarks>
	/// <para>CogIPTwoImageAddClass  aliases: CogIPTwoImageAdd</para>
	/// <para>COM source interfaces: Cognex.VisionPro.Interop.ICogChangeEvent</para>
	/// </remarks>
	[SuppressUnmanagedCodeSecurity]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("3d980993-9617-4b47-8844-1ef00789f378")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
	[ComImport]
	public class CogIPTwoImageAddClass : ICogIPTwoImageAdd, CogIPTwoImageAdd, ICogChangeEvent_Event, ICogIPTwoImageAddParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
	{
		#region Methods imported from ICogIPTwoImageAdd
		/// <summary>
		/// Both input images are required and both regions are optional. The regions are marshalled
		/// as COM interfaces, so any object passed must implement ICogRegion across the interop
		/// boundary.
		/// </summary>
		[DispId(16863700)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogImage Execute([In][MarshalAs(UnmanagedType.Interface)] ICogImage InputImageA, [In][MarshalAs(UnmanagedType.Interface)] ICogImage InputImageB, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion RegionA, [In, Optional, MarshalAs(UnmanagedType.Interface)] ICogRegion RegionB);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		public virtual extern object Tag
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
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// When Options is omitted, the compile-time default CogPersistOptionConstants.cogPersistOptionAll is used.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		public virtual extern bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		/// <summary>
		/// This is declared void, so a success code such as S_FALSE cannot be told apart from S_OK.
		/// Only a failure HRESULT surfaces, as a COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// fClearDirty is a COM BOOL. Any nonzero value asks IPersistStream.Save to clear the dirty
		/// flag after writing, and zero leaves it set.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		/// <summary>
		/// Calls through an IPersist reference reach this entry instead of the public GetClassID;
		/// both must return the same CLSID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);

		/// <summary>
		/// Pair each call with ResumeAndFireEvent. Otherwise change events stay held back for this
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		/// <summary>
		/// This is reported as an int, not a bool, so compare it against zero rather than casting
		/// it to bool.
		/// </summary>
		public virtual extern int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		#endregion
	}

	/// <summary>The CogIPTwoImageAddCurrentRecordConstants enumeration is used by the ICogIPTwoImageAdd.CurrentRecordEnable property to specify what current results are copied to the annotated results properties for the tool that implements this interface.</summary>
	/// <remarks>
	/// <para>For more information on annotated results properties, see the <see cref="ICogIPTwoImageAdd"/> interface.</para>
	/// </remarks>
	/// <seealso cref="ICogIPTwoImageAdd"/>
	[Flags]
	public enum CogIPTwoImageAddCurrentRecordConstants
	{
		/// <summary>Specifies that no current record information is copied to the annotated results properties.</summary>
		cogIPTwoImageAddCurrentRecordNone = 0,
		/// <summary>Specifies that the input image supplied at the input connector is copied to the annotated results properties whenver the ICogIPTwoImageAdd.CreateCurrentRecord method is called.</summary>
		cogIPTwoImageAddCurrentRecordInputImages = 1,
		/// <summary>Specifies that the input region supplied at the input connector and the output region at the output connector are copied to the  annotated results properties whenver the CogIPTwoImageAdd.CreateCurrentRecord method is called.</summary>
		cogIPTwoImageAddCurrentRecordRegions = 2,
		/// <summary>Specifies that the alignment points of input images and image segments are copied to the  annotated results properties whenver the CogIPTwoImageAdd.CreateCurrentRecord method is called.</summary>
		cogIPTwoImageAddCurrentRecordAlignmentPoints = 4,
		/// <summary>Specifies that all CogIPTwoImageAdd current results information is copied to the annotated results properties.</summary>
		cogIPTwoImageAddCurrentRecordAll = -1,
	}

	/// <summary>The CogIPTwoImageAddFormatConstants enumeration is used by the ICogIPTwoImageAdd.OutputFormat property to specify the pixel format
	/// of the output image returned by ICogIPTwoImageAdd.Execute.</summary>
	public enum CogIPTwoImageAddFormatConstants
	{
		/// <summary>Specifies that the pixel format of the output image returned by Execute is the deepest of the two input images; 
		/// Color is deepest, then 16 grey, then 8 grey. Grey takes precedence if the depths are equal.</summary>
		/// <seealso cref="ICogIPTwoImageAdd.OutputFormat"/>
		cogIPTwoImageAddFormatDeepestOfInputImages = 0,
		/// <summary>Specifies that the pixel format of the output image returned by Execute is 8-bit grey.</summary>
		cogIPTwoImageAddFormat8Grey = 1,
	}

	/// <summary>The CogIPTwoImageAddLastRunRecordConstants enumeration is used by the ICogIPTwoImageAdd.LastRunRecordEnable property
	/// to specify what results are copied to the annotated last run record for the tool that implements this interface.</summary>
	/// <remarks>
	/// <para>For more information on annotated results properties, see the <see cref="ICogIPTwoImageAdd"/> interface.</para>
	/// </remarks>
	/// <seealso cref="ICogIPTwoImageAdd"/>
	[Flags]
	public enum CogIPTwoImageAddLastRunRecordConstants
	{
		/// <summary>Specifies that no last run record information is copied to the annotated results properties.</summary>
		cogIPTwoImageAddLastRunRecordNone = 0,
		/// <summary>Specifies that the ICogIPTwoImageAdd.OutputImage property is copied to the 
		/// annotated results properties whenver the ICogIPTwoImageAdd.CreateLastRunRecord method is called.</summary>
		cogIPTwoImageAddLastRunRecordOutputImage = 2,
		/// <summary>Specifies that all CogIPTwoImageAdd LastRun results information is copied to the annotated results properties.</summary>
		cogIPTwoImageAddLastRunRecordAll = -1,
	}

	/// <summary>The CogIPTwoImageAddLastRunRecordDiagConstants is used by the ICogIPTwoImageAdd.LastRunRecordDiagEnable property
	/// to specify what diagnostics information is copied to the annotated last run record for the tool that implements this interface.</summary>
	/// <remarks>
	/// <para>For more information on annotated results properties, see the <see cref="ICogIPTwoImageAdd"/> interface.</para>
	/// </remarks>
	/// <seealso cref="ICogIPTwoImageAdd"/>
	[Flags]
	public enum CogIPTwoImageAddLastRunRecordDiagConstants
	{
		/// <summary>Specifies that no last run record diagnostics information is copied to the annotated results properties.</summary>
		cogIPTwoImageAddLastRunRecordDiagNone = 0,
		/// <summary>Specifies that the input images by reference are copied to the  annotated results properties whenver the CogIPTwoImageAdd.CreateLastRunRecord method is called.
		/// The input images are not duplicated in the annotated results.</summary>
		cogIPTwoImageAddLastRunRecordDiagInputImagesByReference = 1,
		/// <summary>Specifies that a deep copy of each input image plus the graphics in the color overlay (if present) are copied to the 
		/// annotated results properties whenver the CogIPTwoImageAdd.CreateLastRunRecord method is called. The deep copy 
		/// of the input image is unaffected by subsequent runs or changes in parameters. If the color overlay is not visible,
		/// it is not copied.</summary>
		cogIPTwoImageAddLastRunRecordDiagInputImagesDeepCopy = 4,
		/// <summary>Specifies that the rectangular images extracted from the  input regions are copied to the annotated results properties whenver 
		/// the ICogIPTwoImageAdd.CreateLastRunRecord method is called.</summary>
		/// <remarks>When an image segment has a rectified image available that is left-to-right and bottom-to-top unwarped, the other 
		/// image segments in the group are transformed into the same space. 
		/// These transformed image segments are available in the annotated results.</remarks>
		cogIPTwoImageAddLastRunRecordDiagTransformedRegionImages = 32,
		/// <summary>Specifies that the input regions are copied to the  annotated results properties whenver the ICogIPTwoImageAdd.CreateLastRunRecord method is called.
		/// The actual regions used should match what is displayed in the edit box, but may differ if the regions,
		/// region mask settings, region mode, et cetera, changed between the time the input was run and the time
		/// when the annotations were produced. If, between calls, the regions changed only by union or intersection 
		/// with a zero mask then the result might be the same. Therefore, any use of these results should account for the 
		/// possibility that it may be different from the output.</summary>
		cogIPTwoImageAddLastRunRecordDiagRegions = 256,
		/// <summary>Specifies that the image alignment points are copied to the annotated results properties whenver the 
		/// ICogIPTwoImageAdd.CreateLastRunRecord method is called.</summary>
		cogIPTwoImageAddLastRunRecordDiagImageAlignmentPoints = 512,
		/// <summary>Specifies that the input image region masks are copied to the annotated results properties whenver the 
		/// ICogIPTwoImageAdd.CreateLastRunRecord method is called..</summary>
		cogIPTwoImageAddLastRunRecordDiagOverlapMasks = 1024,
		/// <summary>Specifies that all CogIPTwoImageAdd LastRun Diag results information is copied to the annotated results.</summary>
		cogIPTwoImageAddLastRunRecordDiagAll = -1,
	}

	/// <summary>The CogIPTwoImageAddOverflowModeConstants enumeration is used by the OverflowMode property to specify how a result
	/// that is out of range of the output image format is treated.</summary>
	public enum CogIPTwoImageAddOverflowModeConstants
	{
		/// <summary>Specifies that the out-of-range value is bound to either the upper or lower bound, depending on its sign.</summary>
		cogIPTwoImageAddOverflowModeBounded = 0,
		/// <summary>Specifies that the out-of-range value is brought into the output image range by repeated additions or 
		/// subtractions of the image range, preserving the sign of the out-of-range value.</summary>
		/// <example>If the image range is [0, 255], then -1 is wrapped to 255, and 256 is wrapped to 0.</example>
		cogIPTwoImageAddOverflowModeWrap = 1,
		/// <summary>Specifies that the out-of-range value is shifted by the width of image range into the image range, preserving
		/// the sign of the out-of-range value.</summary>
		/// <example>If the image range is [0, 255], then -1 is shifted to 254, and 256 is shifted to 1.</example>
		cogIPTwoImageAddOverflowModeShift = 2,
	}
}
