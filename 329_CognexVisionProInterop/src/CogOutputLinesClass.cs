/*
 * Wraps a creatable COM collection of output lines, and all of its methods are extern calls into
 * the COM object. Beside the ICogObject members, it offers enumeration, FindItem, which takes a
 * CogOutputLine and returns an int, and a GroupValue that is read and written by first index and
 * bit count. Implementing IEnumerable lets foreach walk the collection.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.GuidAttribute("8D4D5BB5-C730-11D5-BFAB-006008BE1019")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class CogOutputLinesClass : ICogOutputLines, CogOutputLines, ICogObject, System.Collections.IEnumerable {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// DispId -4 is the standard COM new-enum identifier. The custom marshaler wraps the
        /// enumerator that the COM object returns in a System.Collections.IEnumerator, which
        /// foreach over this class uses.
        /// </summary>
        [DispId(-4)]
        [TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(16916488)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int FindItem([In()] [MarshalAsAttribute(UnmanagedType.Interface)] CogOutputLine Item);
        
        /// <summary>
        /// get_GroupValue and set_GroupValue share DispId 1610743812, which makes them the read and
        /// write halves of one indexed COM property; if either id changes, keep the two equal.
        /// </summary>
        [DispId(1610743812)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern int get_GroupValue([In()] int FirstIndex, [In()] int NumberOfBits);
        
        /// <summary>
        /// The new value travels as the last argument, pVal, after the same FirstIndex and
        /// NumberOfBits pair the getter takes.
        /// </summary>
        [DispId(1610743812)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_GroupValue([In()] int FirstIndex, [In()] int NumberOfBits, [In()] int pVal);
    }
}
