/*
 * Runtime-callable wrapper for a COM graphics frame class. Creating it with new asks COM for the
 * object whose class id is the Guid below. Each extern method has no managed body; the runtime
 * routes the call to the matching COM member. Its methods render into a CogRenderContext, register
 * an ICogGraphicsFrameEvents sink for invalidation, pass display events through ProcessEvent, and
 * compute an enclosing screen rectangle and a fitted zoom and pan.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("1616AEEF-0E23-407F-9405-A1CD3D677FCF")]
	[SuppressUnmanagedCodeSecurity]
	public class CogGraphicsFrameClass : ICogGraphicsFrame, CogGraphicsFrame
	{
		[DispId(16859203), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Render([In] int Sulx, [In] int Suly, [In] int Slrx, [In] int Slry, [In][MarshalAs(UnmanagedType.Interface)] CogRenderContext Context, [In] bool UseCachedHint);

		[DispId(16859204), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InvalidationNotification([In][MarshalAs(UnmanagedType.Interface)] ICogGraphicsFrameEvents EventSink);

		[DispId(16859210), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ProcessEvent(CogDisplayEventConstants Event, int KeyState, int ButtonState, int Key, int Mx, int My);

		[DispId(16859213), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetScreenEncloseRect(out int Left, out int Top, out int Right, out int Bottom);

		/// <summary>
		/// The first nine arguments are inputs only, while Zoom, PanX and PanY are outputs written
		/// by the COM side.
		/// </summary>
		[DispId(16859276), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FitContent([In] int DisplayWidth, [In] int DisplayHeight, [In] int ImgWidth, [In] int ImgHeight, [In] double DPAX, [In] double DPAY, [In] double IPAX, [In] double IPAY, [In] bool IntegerScale, out double Zoom, out double PanX, out double PanY);
	}
}
