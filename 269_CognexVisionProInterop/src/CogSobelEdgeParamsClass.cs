/*
 * Wraps a COM object that carries only the edge-operator parameters and change-event control, with
 * no Execute or persistence members. SetHysteresisThresholds and the suspend, resume and query
 * calls forward through runtime interop to the native instance. Handlers subscribe to
 * ICogChangeEvent through the _Event interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// The Guid gives the CLSID that `new` uses to create the COM object. Unlike the other classes,
	/// no TypeLibType attribute is given here.
	/// </summary>
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), ComImport, Guid("FE474058-50F9-4BB6-B37B-7493D14D55C3"), ClassInterface((short)0), SuppressUnmanagedCodeSecurity]
	public class CogSobelEdgeParamsClass : ICogSobelEdgeParams, CogSobelEdgeParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(16998417)]
		public virtual extern void SetHysteresisThresholds([In] int HysteresisThresholdLow, [In] int HysteresisThresholdHigh);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void ResumeAndFireEvent();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern int get_EventDeliverySuspended();
	}
}
