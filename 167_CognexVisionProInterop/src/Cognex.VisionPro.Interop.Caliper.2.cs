/*
 * Exposes a native COM line-finding object to .NET. Each extern member has no managed body, so the
 * runtime forwards every call to the native object created from the class GUID. Execute takes a
 * greyscale image and returns a results object. The other members cover cloning, tagging, archive
 * and stream persistence, change tracking and event delivery, with SuspendEventDelivery and
 * ResumeAndFireEvent used as a pair.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
	/// <summary>
	/// ClassInterface None stops .NET from generating a class interface, so callers reach members
	/// only through the listed interfaces. ComSourceInterfaces names ICogChangeEvent as the event
	/// source, and SuppressUnmanagedCodeSecurity skips the security stack walk on each native call.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
	[Guid("BC08A186-8BA0-41E3-9E35-BC33D4339689")]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType((short)2)]
	[ComImport]
	public class CogFindLineClass : ICogFindLine, CogFindLine, ICogChangeEvent_Event, ICogFindLineParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
		/// <summary>
		/// The dispatch id must match the type library, because late-bound callers find the method
		/// by this number.
		/// </summary>
		[DispId(16949253), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogFindLineResults Execute([In][MarshalAs(UnmanagedType.Interface)] CogImage8Grey Image);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Tag();

		/// <summary>
		/// let_Tag is the COM by-value property put and set_Tag is the by-reference put; both pass
		/// the tag as a VARIANT.
		/// </summary>
		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// When the caller leaves Options out, the DefaultParameterValue constant is passed to the
		/// native method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [Optional][DefaultParameterValue((CogPersistOptionConstants)16777215)][In] CogPersistOptionConstants Options);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_HasChanged();

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_HasChanged([In] bool pVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		/// <summary>
		/// The explicit implementation gives IPersist its own GetClassID slot, separate from the
		/// public one reached through IPersistStream.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		/// <summary>
		/// The native side returns this state as a plain int rather than a bool.
		/// </summary>
		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_EventDeliverySuspended();
	}
}
