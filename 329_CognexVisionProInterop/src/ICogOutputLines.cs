/*
 * Declares the dual COM collection interface for output lines, covering enumeration, item lookup
 * and reading or writing a run of lines as one integer.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[Guid("965801B0-D56E-11D2-AD1D-006097FE57F1")]
	public interface ICogOutputLines : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard enumerator ID. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, so foreach works.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16916488)]
		int FindItem([In][MarshalAs(UnmanagedType.Interface)] CogOutputLine Item);

		/// <summary>
		/// The get and set methods share one DispId because they are the two halves of the indexed
		/// property GroupValue, declared as SpecialName methods. The value is an int, so it carries
		/// at most 32 bits.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		int get_GroupValue([In] int FirstIndex, [In] int NumberOfBits);

		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610743812)]
		void set_GroupValue([In] int FirstIndex, [In] int NumberOfBits, [In] int pVal);
	}
}
