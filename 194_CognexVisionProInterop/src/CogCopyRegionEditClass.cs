/*
 * Declares a COM-imported control class; calls such as Refresh go straight to the native object
 * instead of running managed code. The control's events come through the separate source
 * interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComSourceInterfaces("Cognex.VisionPro.Interop.__CogCopyRegionEdit\0\0")]
	[TypeLibType(TypeLibTypeFlags.FControl)]
	[Guid("0E986954-778C-4EF1-ADE5-7347FB0251F1")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	public class CogCopyRegionEditClass : _CogCopyRegionEdit, CogCopyRegionEdit, __CogCopyRegionEdit_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809352)]
		public virtual extern void Refresh();
	}
}
