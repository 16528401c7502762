/*
 * Wraps a COM class so that constructing it creates the native tool object with the class ID given
 * below. Each extern member then forwards through the runtime's COM interop to that object, and no
 * managed state is kept here. Run status, tool name, record settings, tag and change flags all
 * live on the COM side. Public members serve the class's own interface, while explicitly
 * implemented members answer calls made through ICogTool or IPersist references. Events reach .NET
 * handlers through the source interface named in ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// ComImport with the Guid makes `new CogPolarUnwrapToolClass()` create the COM object by that
	/// class ID. ClassInterface 0 is ClassInterfaceType.None, so no class interface is generated
	/// and callers go through the listed interfaces. TypeLibType 2 is the FCanCreate flag.
	/// </summary>
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ComImport, Guid("4798DF60-7B44-42C4-841B-8BCD4206A27E"), TypeLibType((short)2), ClassInterface((short)0), SuppressUnmanagedCodeSecurity]
	public class CogPolarUnwrapToolClass : ICogPolarUnwrapTool, CogPolarUnwrapTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, ICogObject, ICogPersistArchive, IPersistStream, IPersist
	{
		/// <summary>
		/// The runtime supplies the body and forwards the call to the COM object. DispId fixes the
		/// dispatch ID that late-bound IDispatch callers use to reach Run.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16896010)]
		public virtual extern void Run();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16896011)]
		public virtual extern void Terminate();

		/// <summary>
		/// Explicit implementation, so it is readable only through an ICogTool reference. The
		/// status comes back from the COM object as an interface pointer.
		/// </summary>
		extern CogRunStatus ICogTool.RunStatus
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Reached only through an ICogTool reference. The public Run above serves the class
		/// interface, and both calls end in the same COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ICogTool.Run();

		/// <summary>
		/// Marshaled as a BSTR in both directions. The setter's [In] means the string is only
		/// passed to the COM object and never written back.
		/// </summary>
		extern string ICogTool.ToolName
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In][param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ICogTool.Terminate();

		/// <summary>
		/// SpecialName get_/set_ pairs are COM property accessors surfaced as plain methods. A C#
		/// caller invokes them as methods, and each pair reads or writes one value held by the COM
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern CogToolLastRunRecordConstants get_LastRunRecordEnableBase();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_LastRunRecordEnableBase([In] CogToolLastRunRecordConstants pVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern CogToolLastRunRecordDiagConstants get_LastRunRecordDiagEnableBase();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_LastRunRecordDiagEnableBase([In] CogToolLastRunRecordDiagConstants pVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern CogToolCurrentRecordConstants get_CurrentRecordEnableBase();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_CurrentRecordEnableBase([In] CogToolCurrentRecordConstants pVal);

		/// <summary>
		/// Both exposed-property lists come back as COM interface pointers owned by the native
		/// side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogStringCollection get_ExposedInputProperties();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogStringCollection get_ExposedOutputProperties();

		/// <summary>
		/// Returns a CogRecord built by the COM object at call time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRecord CreateCurrentRecord();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogRecord CreateLastRunRecord();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ControlProgID();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_ControlProgID([In][MarshalAs(UnmanagedType.BStr)] string pVal);

		/// <summary>
		/// Suspend and resume are separate calls. The shown code keeps no counter of its own, so
		/// any nesting or pairing rule is enforced by the COM implementation.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ResumeAndFireEvent();

		/// <summary>
		/// Returns int rather than bool, exactly as the COM side reports it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern int get_EventDeliverySuspended();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		/// <summary>
		/// The string is sent as a BSTR and the result returns as a raw IUnknown wrapped in object,
		/// so the caller must cast it to a usable interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// Tag travels as a VARIANT (UnmanagedType.Struct), so any value a VARIANT can carry may be
		/// stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Tag();

		/// <summary>
		/// let_ and set_ follow the COM property-put and property-put-by-reference convention. Both
		/// send the value as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// When Options is omitted, C# embeds 16777215 at the call site, so changing this default
		/// affects only callers that are recompiled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)16777215);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern bool get_HasChanged();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_HasChanged([In] bool pVal);

		/// <summary>
		/// IPersistStream derives from IPersist, so GetClassID appears twice. This public one
		/// serves IPersistStream and the class interface, and the explicit one at the end answers
		/// IPersist references.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// Under the IPersistStream contract, a nonzero fClearDirty asks the object to clear its
		/// dirty state once it has saved to the stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		/// <summary>
		/// Reports through the out parameter the largest byte count that Save may write, as a
		/// 64-bit unsigned value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void IPersist.GetClassID(out Guid pClassID);
	}
}
