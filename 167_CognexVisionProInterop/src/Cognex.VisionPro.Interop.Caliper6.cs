/*
 * Exposes the native line-finding parameter object to .NET, with only the event-delivery members
 * declared here. SuspendEventDelivery and ResumeAndFireEvent work as a pair around ICogChangeEvent
 * notifications, and get_EventDeliverySuspended reports the current state as an int.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
	[ComImport]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[SuppressUnmanagedCodeSecurity]
	[Guid("8F67826A-137E-4DA2-BB02-822BB39E4FF9")]
	public class CogFindLineParamsClass : ICogFindLineParams, CogFindLineParams, ICogChangeEvent_Event, ICogChangeEventConfiguration {
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_EventDeliverySuspended();
	}
}
