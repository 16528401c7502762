/*
 * Gives managed code a COM-backed collection of CogIPOneImageGreyMorphology3x3Element items
 * addressed by int index. Add, Remove, Move and Clear change it, FindItem searches it, and
 * GetEnumerator lets foreach walk it. Every member is extern, so the runtime forwards each call to
 * the COM object created from the class Guid and the storage lives on the native side. Alongside
 * collection events it keeps the same clone, tag, persistence and event-suspension members as the
 * element class.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// The event source is ICogCollectionEvents rather than the change-event interface, surfaced as
    /// ICogCollectionEvents_Event, while IEnumerable lets foreach use GetEnumerator.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), Guid("9BD48070-B394-4763-A43C-A7D1D704E428"), TypeLibType(2), ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageGreyMorphology3x3ElementsClass : ICogIPOneImageGreyMorphology3x3Elements, CogIPOneImageGreyMorphology3x3Elements, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard new-enum ID, so COM clients find the enumerator by it. The
        /// custom marshaler turns the returned IEnumVARIANT into an IEnumerator, and TypeLibFunc(1)
        /// marks the function restricted so it is hidden from type-library browsers.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(((short)(1)))]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// Takes an element and returns an int position from the native collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916488)]
        public virtual extern int FindItem([MarshalAs(UnmanagedType.Interface), In()] CogIPOneImageGreyMorphology3x3Element Item);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916481)]
        public virtual extern void Remove([In()] int Index);
        
        /// <summary>
        /// Both positions are indexes into the same collection; any range checking happens on the
        /// native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916482)]
        public virtual extern void Move([In()] int FromIndex, [In()] int ToIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916483)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Omitting Index sends -1 instead of a real position, and the native collection decides
        /// where the item goes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916484)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In()] CogIPOneImageGreyMorphology3x3Element Item, [Optional, DefaultParameterValue(-1), In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag both marshal the value as a VARIANT, as by-value and by-reference
        /// puts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        /// <summary>
        /// cogPersistOptionAll is sent when Options is left out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In()] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern bool get_HasChanged();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] IStream pstm);
        
        /// <summary>
        /// Nonzero fClearDirty asks for the dirty state to be cleared after the write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// The out value bounds the bytes Save may write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Returned as int rather than bool; test it against zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern int get_EventDeliverySuspended();
    }
}
