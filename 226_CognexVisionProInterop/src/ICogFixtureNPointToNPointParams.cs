/*
 * Declares the COM parameter interface that holds an N-point fixture's point pairs, each made of
 * an unfixtured point and a raw fixtured point. A pair can be read or written one coordinate at a
 * time through SpecialName accessor methods, or both coordinates at once through the Set/Get point
 * methods. Whole pairs are added through AddPointPair and removed by index through
 * DeletePointPair. All members are InternalCall and forward to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[Guid("498AD78E-1C6E-48EA-94D3-4CF41AD92AC4")]
	[ComImport]
	[TypeLibType(4288)]
	[SuppressUnmanagedCodeSecurity]
	public interface ICogFixtureNPointToNPointParams
	{
		/// <summary>
		/// Each coordinate's get and set share one DispId, so through IDispatch they act as a
		/// single indexed property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(16936983)]
		double get_UnfixturedPointY([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936983)]
		[SpecialName]
		void set_UnfixturedPointY([In] int Index, [In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936980)]
		[SpecialName]
		double get_RawFixturedPointX([In] int Index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		[DispId(16936980)]
		void set_RawFixturedPointX([In] int Index, [In] double pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936981)]
		[SpecialName]
		double get_RawFixturedPointY([In] int Index);

		[DispId(16936981)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_RawFixturedPointY([In] int Index, [In] double pVal);

		[DispId(16936990)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetUnfixturedPoint([In] int Index, [In] double X, [In] double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936991)]
		void SetRawFixturedPoint([In] int Index, [In] double X, [In] double Y);

		/// <summary>
		/// The Get methods return both coordinates of the pair at Index through out parameters in
		/// one COM call.
		/// </summary>
		[DispId(16936992)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetUnfixturedPoint([In] int Index, out double X, out double Y);

		[DispId(16936993)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetRawFixturedPoint([In] int Index, out double X, out double Y);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936994)]
		void AddPointPair([In] double UnfixturedX, [In] double UnfixturedY, [In] double RawFixturedX, [In] double RawFixturedY);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16936995)]
		void DeletePointPair([In] int Index);
	}
}
