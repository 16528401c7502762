/*
 * Declares the COM-imported edit control class, whose extern Refresh is dispatched by DispId, and
 * the parameterless delegate type that the Resize sink and the provider use.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComSourceInterfaces(typeof(__CogAffineXformEdit))]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FControl)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E67CB20C-5DB6-448A-A90C-6AA966963005")]
	[ComImport]
	public class CogAffineXformEditClass : _CogAffineXformEdit, CogAffineXformEdit, __CogAffineXformEdit_Event {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809353)]
		public virtual extern void Refresh();
	}

	/// <summary>
	/// Hidden from COM; it is only the managed handler type.
	/// </summary>
	[ComVisible(false)]
	public delegate void __CogAffineXformEdit_ResizeEventHandler();
}
