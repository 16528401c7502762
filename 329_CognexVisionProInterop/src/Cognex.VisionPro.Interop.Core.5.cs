/*
 * Binds a managed class to a COM data-analysis object identified by its CLSID, and the runtime
 * forwards each call to that COM object. The class declares no fields, so all state, including the
 * keyed and indexed collection of ICogDataAnalysisChannel items, lives in the COM object. Channels
 * are added with AddNew and located with FindKey, FindItem or get_Key. Execute returns a
 * CogDataAnalysisResults collection whose items are CogDataAnalysisResult objects. Cloning,
 * archive persistence and IPersistStream persistence are also forwarded to the same object.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    
    
    /// <summary>
    /// ComImport and the Guid make the runtime back each instance with the COM object of that
    /// CLSID, and FCanCreate marks it creatable in the type library. ClassInterfaceType.None
    /// generates no class interface, so COM clients reach it only through the listed interfaces.
    /// ComSourceInterfaces names ICogCollectionEvents as the event source, with the double null
    /// ending the list. ICogCollectionEvents_Event surfaces those events as .NET events.
    /// SuppressUnmanagedCodeSecurity skips the code access security stack walk on each native call.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0")]
    [System.Runtime.InteropServices.GuidAttribute("A38DD0EB-3B58-4777-B72D-CCC0A080FE9A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogDataAnalysisClass : ICogDataAnalysis, CogDataAnalysis, ICogCollectionEvents_Event, ICogDataAnalysisParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, System.Collections.IEnumerable {
        
        /// <summary>
        /// DISPID -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the COM
        /// IEnumVARIANT in a .NET IEnumerator, which is what lets foreach walk the channels as
        /// objects. FRestricted hides the method from scripting clients.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The channel is passed as a COM interface pointer, and the int position comes entirely
        /// from the COM object. The same DISPID, 16916488, is used by the FindItem of the other two
        /// collection classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916488)]
        public virtual extern int FindItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogDataAnalysisChannel Item);
        
        /// <summary>
        /// SpecialName marks this method as the Key property getter. It shares DISPID 16916485 with
        /// set_Key, and late-bound IDispatch callers tell the two apart by the property-get versus
        /// property-put invoke flag. The key comes back as a BSTR and is converted to a managed
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(16916485)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Key([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// The key goes over as a BSTR, and the int that comes back is the index the COM object
        /// reports. FindKey and get_Key therefore map between keys and the indices that Move and
        /// Remove take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916486)]
        public virtual extern int FindKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// UnmanagedType.Struct marshals KeyOrIndex as a VARIANT, so the caller can pass either a
        /// string key or an int index. The COM object decides which one it received from the
        /// variant type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916481)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object KeyOrIndex);
        
        /// <summary>
        /// Both positions are plain ints passed straight through, so range checks and how the other
        /// items shift are decided in the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916482)]
        public virtual extern void Move([System.Runtime.InteropServices.InAttribute()] int FromIndex, [System.Runtime.InteropServices.InAttribute()] int ToIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16916483)]
        public virtual extern void Clear();
        
        /// <summary>
        /// This is the Key property setter. The new key arrives in the parameter named pvarRet and
        /// is sent as a BSTR under the same DISPID as get_Key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(16916485)]
        public virtual extern void set_Key([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string pvarRet);
        
        /// <summary>
        /// Creates a channel under Key and returns it as an ICogDataAnalysisChannel interface
        /// pointer. Index defaults to -1, and as a C# optional value it is compiled into each call
        /// site that omits it. The COM object decides what -1 means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969772)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogDataAnalysisChannel AddNew([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.InAttribute()] int Index = -1);
        
        /// <summary>
        /// The array return has no MarshalAs, so the COM interop default applies and a SAFEARRAY is
        /// converted to a managed array. Its elements are the tool-level
        /// CogDataAnalysisToolToleranceStatusConstants, not the per-channel
        /// CogDataAnalysisToleranceStatusConstants.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969811)]
        public virtual extern CogDataAnalysisToolToleranceStatusConstants[] GetAggregateToleranceStatuses();
        
        /// <summary>
        /// ResetRunningStatistics and ResetBufferedValues are separate calls with their own DISPIDs
        /// (16969814 and 16969815), so the caller can clear running statistics and buffered values
        /// independently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969814)]
        public virtual extern void ResetRunningStatistics();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969815)]
        public virtual extern void ResetBufferedValues();
        
        /// <summary>
        /// Returns the results as a CogDataAnalysisResults interface, which
        /// CogDataAnalysisResultsClass implements, holding CogDataAnalysisResult items.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16969810)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogDataAnalysisResults Execute();
        
        /// <summary>
        /// These explicit ICogDataAnalysisParams implementations serve calls made through an
        /// ICogDataAnalysisParams reference. They carry no DISPIDs of their own. Like the public
        /// members they are InternalCall, so the runtime forwards them to the same COM object
        /// through that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        extern System.Collections.IEnumerator ICogDataAnalysisParams.GetEnumerator();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int ICogDataAnalysisParams.FindItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogDataAnalysisChannel Item);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int ICogDataAnalysisParams.FindKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisParams.Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object KeyOrIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisParams.Move([System.Runtime.InteropServices.InAttribute()] int FromIndex, [System.Runtime.InteropServices.InAttribute()] int ToIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisParams.Clear();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern ICogDataAnalysisChannel ICogDataAnalysisParams.AddNew([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.InAttribute()] int Index = -1);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern CogDataAnalysisToolToleranceStatusConstants[] ICogDataAnalysisParams.GetAggregateToleranceStatuses();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisParams.ResetRunningStatistics();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void ICogDataAnalysisParams.ResetBufferedValues();
        
        /// <summary>
        /// The BSTR result is converted to a managed string. This member and those after it share
        /// the same signatures as the ones in CogDataAnalysisResultClass and
        /// CogDataAnalysisResultsClass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The copy is typed only as ICogObject, so a caller must cast it back to the data-analysis
        /// interface it needs, which performs a COM QueryInterface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// Accepts either a ProgID or a CLSID string as a BSTR and returns the raw IUnknown as
        /// object, which the caller must cast to the interface it wants.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// This is a VB-style property Let accessor for Tag. The value travels as a VARIANT, so any
        /// type that fits in a VARIANT is accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Options defaults to cogPersistOptionAll, so a call that passes only the archive uses
        /// that option.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        /// <summary>
        /// PreLoad and PostLoad do no managed-side order checking; both go straight to the COM
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// This is the IPersist method that returns the object's CLSID through the out parameter.
        /// The explicit IPersist.GetClassID below serves calls made through an IPersist reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// Under the IPersistStream standard, a nonzero fClearDirty asks the object to clear its
        /// dirty flag after writing, and zero leaves the flag as it is. The parameter is an int
        /// because COM passes it as a BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// Reports through _ULARGE_INTEGER the largest byte count that Save may need, so a caller
        /// can size the stream before saving.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.OutAttribute()] out _ULARGE_INTEGER pcbSize);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID([System.Runtime.InteropServices.OutAttribute()] out System.Guid pClassID);
        
        /// <summary>
        /// This method comes from ICogChangeEventConfiguration. It and ResumeAndFireEvent take no
        /// arguments and forward directly to the COM object, so any holding back of change events
        /// happens there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
