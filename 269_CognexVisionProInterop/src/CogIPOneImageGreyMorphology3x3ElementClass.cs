/*
 * Gives managed code a COM-backed element object that, unlike an operator, has no Execute. Its
 * members are the shared object services (Clone, Tag, CreateObject), archive and IPersistStream
 * persistence, change flags and change-event delivery. Every member is extern, so the runtime
 * forwards each call to the COM object created from the class Guid and no logic runs here.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// TypeLibType(2) is FCanCreate, so new creates the COM object; the ComSourceInterfaces entry
    /// ties ICogChangeEvent_Event to the native change events.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0"), Guid("0E22D3A6-E88E-4690-A72C-4584E15E938B"), TypeLibType(2), ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageGreyMorphology3x3ElementClass : ICogIPOneImageGreyMorphology3x3Element, CogIPOneImageGreyMorphology3x3Element, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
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
        /// let_Tag and set_Tag both pass the value as a VARIANT; they are the by-value and
        /// by-reference puts, which COM keeps as separate property entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        /// <summary>
        /// Options may be omitted, in which case cogPersistOptionAll is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In()] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] IStream pstm);
        
        /// <summary>
        /// fClearDirty is a COM BOOL: any nonzero value asks the object to clear its dirty state
        /// after writing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// Reports through the out value the most bytes Save may need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Separate slot for calls made through the IPersist base interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// An int, not a bool: compare it with zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern int get_EventDeliverySuspended();
    }
}
