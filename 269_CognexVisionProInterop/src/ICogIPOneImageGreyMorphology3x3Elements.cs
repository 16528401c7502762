/*
 * Declares the dual COM collection interface for 3x3 grey morphology elements, covering
 * enumeration, lookup of an element's index, removal, reordering, clearing and insertion at an
 * index.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("0992AD2D-525F-4DCA-BBF0-D3C5B111F463")]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogIPOneImageGreyMorphology3x3Elements : IEnumerable
    {
        /// <summary>
        /// Dispatch ID -4 is the standard COM enumerator member. The custom marshaler wraps the
        /// returned IEnumVARIANT as a .NET IEnumerator, so the collection works with foreach.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(16916488)]
        int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogIPOneImageGreyMorphology3x3Element Item);
        [DispId(16916481)]
        void Remove([In] int Index);
        [DispId(16916482)]
        void Move([In] int FromIndex, [In] int ToIndex);
        [DispId(16916483)]
        void Clear();
        /// <summary>
        /// When Index is omitted, the marshaler passes -1.
        /// </summary>
        [DispId(16916484)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] CogIPOneImageGreyMorphology3x3Element Item, [In, Optional, DefaultParameterValue(-1)] int Index);
    }
}
