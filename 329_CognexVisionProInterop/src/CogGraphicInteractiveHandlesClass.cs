/*
 * Wraps the COM collection of interactive handles, exposing only enumeration and lookup, with no
 * members here to add, remove or reorder items. GetEnumerator uses dispatch ID -4 and the
 * enumerator marshaler, so foreach works over it.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("A4C3392E-B32F-11D3-9729-0060089571FC")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurity]
    public class CogGraphicInteractiveHandlesClass : ICogGraphicInteractiveHandles, CogGraphicInteractiveHandles, IEnumerable
    {
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")][MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Shares dispatch ID 0x1022008 with the graphics collection's FindItem but takes a handle
        /// instead of a graphic.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1022008)]
        public virtual extern int FindItem([In, MarshalAs(UnmanagedType.Interface)] ICogGraphicInteractiveHandle Item);
    }
}
