/*
 * Wraps a COM edge-operator object whose Execute takes a greyscale image and an optional region
 * and returns a result object. Threshold, persistence, tag and event-suspension calls all forward
 * through runtime interop to the same native instance. The class implements both ICogSobelEdge and
 * ICogSobelEdgeParams, so SetHysteresisThresholds exists once publicly and once explicitly. Change
 * notifications come through ICogChangeEvent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// ComImport with the Guid makes `new CogSobelEdgeClass()` create the COM object by that class
	/// ID. ClassInterface 0 (None) means callers use only the listed interfaces.
	/// </summary>
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ComImport, Guid("3EBFE6B7-6925-4C86-BE4B-C30E59953CC5"), TypeLibType((short)2), ClassInterface((short)0), SuppressUnmanagedCodeSecurity]
	public class CogSobelEdgeClass : ICogSobelEdge, CogSobelEdge, ICogChangeEvent_Event, ICogSobelEdgeParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
	{
		/// <summary>
		/// Low comes before high in the argument order, and both are plain ints passed by value.
		/// Any check between the two values happens inside the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16998417)]
		public virtual extern void SetHysteresisThresholds([In] int HysteresisThresholdLow, [In] int HysteresisThresholdHigh);

		/// <summary>
		/// Region is marked [Optional], so C# callers may omit it. The image and region go out as
		/// interface pointers, and the result returns as a CogSobelEdgeResult interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16998419)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogSobelEdgeResult Execute([In][MarshalAs(UnmanagedType.Interface)] CogImage8Grey InputImage, [In][Optional][MarshalAs(UnmanagedType.Interface)] ICogRegion Region);

		/// <summary>
		/// Answers calls made through an ICogSobelEdgeParams reference. It takes the same two
		/// arguments in the same order as the public overload.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void ICogSobelEdgeParams.SetHysteresisThresholds([In] int HysteresisThresholdLow, [In] int HysteresisThresholdHigh);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Tag();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// The omitted-Options value 16777215 is compiled into each caller, so changing it requires
		/// rebuilding the callers.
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

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void IPersist.GetClassID(out Guid pClassID);

		/// <summary>
		/// Suspension state lives in the COM object. get_EventDeliverySuspended reports it as an
		/// int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ResumeAndFireEvent();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern int get_EventDeliverySuspended();
	}
}
