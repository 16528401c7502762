/*
 * Declares the dual COM collection of input lines, enumerable from .NET through GetEnumerator,
 * with index lookup by item and a grouped read.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	#pragma warning disable 1591

	[Guid("8B94E2A0-D56E-11D2-AD1D-006097FE57F1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport, SuppressUnmanagedCodeSecurity]
    public interface ICogInputLines : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator id. The custom marshaler converts the
        /// returned IEnumVARIANT into an IEnumerator, so foreach works over the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16916488)]
        int FindItem([In, MarshalAs(UnmanagedType.Interface)] ICogInputLine Item);
        /// <summary>
        /// SpecialName marks this as the getter of a parameterized GroupValue property that takes
        /// FirstIndex and NumberOfBits and returns one 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(1610743812)]
        int get_GroupValue([In] int FirstIndex, [In] int NumberOfBits);
    }
	#pragma warning restore 1591
}
