/*
 * Binds a managed class to the COM object of this CLSID that holds the channel collection on its
 * own. It can enumerate, find, key, add, move, remove and clear ICogDataAnalysisChannel items,
 * reset statistics and buffered values, and read aggregate tolerance statuses. Every member is
 * forwarded to COM, and each member's DISPID equals the DISPID of the public member with the same
 * name in CogDataAnalysisClass. That class also implements ICogDataAnalysisParams, so late-bound
 * calls by DISPID resolve to the same numbers on either object.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    
    
    /// <summary>
    /// Unlike CogDataAnalysisClass, this class has no TypeLibType FCanCreate flag and implements no
    /// clone or persistence interfaces. It still raises ICogCollectionEvents through
    /// ICogCollectionEvents_Event.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("5EDA230F-A197-4BB7-BADD-8FDC97C9ECF6")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogDataAnalysisParamsClass : ICogDataAnalysisParams, CogDataAnalysisParams, ICogCollectionEvents_Event, System.Collections.IEnumerable {
        
        /// <summary>
        /// DISPID -4 with the custom marshaler wraps IEnumVARIANT so that foreach yields each
        /// channel as an object, which must be cast to ICogDataAnalysisChannel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Returns the index the COM object reports for the given channel pointer. The same DISPID
        /// is used in the other collection classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916488)]
        public virtual extern int FindItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogDataAnalysisChannel Item);
        
        /// <summary>
        /// This is the getter half of Key: an index goes in and a BSTR key comes out. It shares
        /// DISPID 16916485 with set_Key, and IDispatch separates the two by invoke kind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(16916485)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Key([System.Runtime.InteropServices.InAttribute()] int Index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916486)]
        public virtual extern int FindKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// KeyOrIndex is marshalled as a VARIANT, so a string key or an int index can be passed,
        /// and the COM object picks the lookup by variant type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916481)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object KeyOrIndex);
        
        /// <summary>
        /// FromIndex and ToIndex pass through unchecked on the managed side, and bounds are
        /// enforced, if at all, by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916482)]
        public virtual extern void Move([System.Runtime.InteropServices.InAttribute()] int FromIndex, [System.Runtime.InteropServices.InAttribute()] int ToIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916483)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The new key for the item at Index travels in the parameter named pvarRet as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(16916485)]
        public virtual extern void set_Key([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pvarRet);
        
        /// <summary>
        /// When Index is omitted, -1 is compiled into the call site. The new channel returns as an
        /// ICogDataAnalysisChannel pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969772)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogDataAnalysisChannel AddNew([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.InAttribute()] int Index = -1);
        
        /// <summary>
        /// Without MarshalAs, the returned SAFEARRAY is converted by default COM interop rules into
        /// a managed array of tool-level tolerance statuses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969811)]
        public virtual extern CogDataAnalysisToolToleranceStatusConstants[] GetAggregateToleranceStatuses();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969814)]
        public virtual extern void ResetRunningStatistics();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969815)]
        public virtual extern void ResetBufferedValues();
    }
}
