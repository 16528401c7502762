/*
 * Declares the COM N-point fixture interface, which extends ICogFixtureNPointToNPointParams and
 * repeats that interface's point-pair members with the same DispIds. It adds Execute, which takes
 * an input image and returns a CogFixtureNPointToNPointResult instead of an image. Callers fill
 * the point pairs through the accessor methods, the Set/Get point methods or AddPointPair, then
 * call Execute on the same COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// The base members are repeated because a ComImport interface's vtable is built from its own
	/// declarations, so their order and DispIds must stay matched to the COM definition.
	/// </summary>
	[Guid("444CACD3-CF00-11D5-BD43-00104B1CAA62")]
	[SuppressUnmanagedCodeSecurity]
	[ComImport]
	[TypeLibType(4288)]
	public interface ICogFixtureNPointToNPoint : ICogFixtureNPointToNPointParams
	{
		/// <summary>
		/// The getter and the setter share one DispId, as the get and put of a single COM property
		/// do; they differ only in direction.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936983)]
		[SpecialName]
		double get_UnfixturedPointY([In] int Index);

		[DispId(16936983)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_UnfixturedPointY([In] int Index, [In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(16936980)]
		double get_RawFixturedPointX([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936980)]
		[SpecialName]
		void set_RawFixturedPointX([In] int Index, [In] double pVal);

		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936981)]
		double get_RawFixturedPointY([In] int Index);

		[DispId(16936981)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_RawFixturedPointY([In] int Index, [In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936990)]
		void SetUnfixturedPoint([In] int Index, [In] double X, [In] double Y);

		[DispId(16936991)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetRawFixturedPoint([In] int Index, [In] double X, [In] double Y);

		[DispId(16936992)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetUnfixturedPoint([In] int Index, out double X, out double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936993)]
		void GetRawFixturedPoint([In] int Index, out double X, out double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936994)]
		void AddPointPair([In] double UnfixturedX, [In] double UnfixturedY, [In] double RawFixturedX, [In] double RawFixturedY);

		[DispId(16936995)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeletePointPair([In] int Index);

		/// <summary>
		/// Unlike ICogFixture.Execute, this Execute returns a result object marshaled as a COM
		/// interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936997)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogFixtureNPointToNPointResult Execute([In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage);
	}
}
