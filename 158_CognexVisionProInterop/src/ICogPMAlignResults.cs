/*
 * Declares a COM-imported, enumerable collection of alignment results. Managed code can iterate it
 * with foreach and locate an item with FindItem. It can also read the collection's info strings
 * and IDs and a train-area rectangle, with each call going through COM interop to the native
 * object.
 */
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop;

[Guid("32DE08B1-359C-4BD7-8DDA-23B4C227DC31")]
[TypeLibType((short)4288)]
[SuppressUnmanagedCodeSecurity]
[ComImport]
public interface ICogPMAlignResults : IEnumerable
{
    /// <summary>
    /// Hidden from editor completion; the custom marshaler wraps the native enumerator as a .NET
    /// IEnumerator so foreach works, and new replaces IEnumerable.GetEnumerator with this marshaled
    /// version.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [TypeLibFunc((short)1)]
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();

    /// <summary>
    /// The item passes as a COM interface pointer, and the native side gives back an integer for
    /// it.
    /// </summary>
    [DispId(16916488)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int FindItem([In][MarshalAs(UnmanagedType.Interface)] CogPMAlignResult Item);

    [DispId(16867433)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogStringCollection GetInfoStrings();

    [DispId(16867434)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogCollection GetInfoIDs();

    [DispId(16867483)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    CogRectangle GetTrainArea();
}
