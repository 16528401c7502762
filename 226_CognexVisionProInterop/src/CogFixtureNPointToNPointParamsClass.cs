/*
 * Wraps a COM object that holds just the point-pair settings, with no managed fields and every
 * member an extern call forwarded to that object. It offers the same indexed coordinate accessors,
 * per-point Get/Set, AddPointPair and DeletePointPair as CogFixtureNPointToNPointClass, under the
 * same DISPIDs. It has no Execute, so it stores pairs without running anything on an image. The
 * remaining members cover the variant Tag, cloning, object creation, archive and stream
 * persistence, the changed flag and change-event control.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// With ComImport and ClassInterfaceType.None, only the listed interfaces are callable;
    /// ICogChangeEvent is declared as the event source and reaches .NET handlers through
    /// ICogChangeEvent_Event.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Ve" +
        "rsion=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [GuidAttribute("036F2291-C34B-11D5-BD3E-00104B1CAA62")]
    [ComImport()]
    public class CogFixtureNPointToNPointParamsClass : ICogFixtureNPointToNPointParams, CogFixtureNPointToNPointParams, ICogChangeEvent_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// get_ and set_UnfixturedPointY share DISPID 0x1027017, as in the fixture class, so
        /// late-bound code sees one indexed property on either object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027017)]
        public virtual extern double get_UnfixturedPointY([In()] int Index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027017)]
        public virtual extern void set_UnfixturedPointY([In()] int Index, [In()] double pVal);
        
        /// <summary>
        /// Raw fixtured X and Y each have a getter and setter under one DISPID, so a single
        /// coordinate can be changed without resending the other.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027014)]
        public virtual extern double get_RawFixturedPointX([In()] int Index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027014)]
        public virtual extern void set_RawFixturedPointX([In()] int Index, [In()] double pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027015)]
        public virtual extern double get_RawFixturedPointY([In()] int Index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027015)]
        public virtual extern void set_RawFixturedPointY([In()] int Index, [In()] double pVal);
        
        /// <summary>
        /// Sets X and Y of one unfixtured point together, and SetRawFixturedPoint does the same for
        /// a raw fixtured point.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x102701e)]
        public virtual extern void SetUnfixturedPoint([In()] int Index, [In()] double X, [In()] double Y);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x102701f)]
        public virtual extern void SetRawFixturedPoint([In()] int Index, [In()] double X, [In()] double Y);
        
        /// <summary>
        /// Both coordinates come back through out parameters, which the C# caller supplies at the
        /// call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027020)]
        public virtual extern void GetUnfixturedPoint([In()] int Index, out double X, out double Y);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027021)]
        public virtual extern void GetRawFixturedPoint([In()] int Index, out double X, out double Y);
        
        /// <summary>
        /// The four doubles form one pair: unfixtured X, Y, then raw fixtured X, Y, so both points
        /// are added together.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027022)]
        public virtual extern void AddPointPair([In()] double UnfixturedX, [In()] double UnfixturedY, [In()] double RawFixturedX, [In()] double RawFixturedY);
        
        /// <summary>
        /// Takes only Index; since the call is extern, the wrapper checks nothing and any range
        /// handling belongs to the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027023)]
        public virtual extern void DeletePointPair([In()] int Index);
        
        /// <summary>
        /// Returns the name as a BSTR converted to a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Clone yields an ICogObject, so reaching the point members means casting it to the
        /// interface that declares them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// ProgIDOrClassID travels as a BSTR, and the new object's IUnknown comes back as object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag reads back as a VARIANT converted to object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag is the by-value put and set_Tag the by-reference put of the COM Tag property.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Omitting Options passes the fixed default written in the signature.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xFFFFFF);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// HasChanged can be written as well as read, so a caller can reset it after handling a
        /// change.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Load reads state from an IStream; in Save, a nonzero fClearDirty asks for the dirty
        /// state to be cleared, per IPersistStream.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// Returns the size bound through an out ULARGE_INTEGER struct.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Calls through IPersist land on this explicit GetClassID, while the public one serves the
        /// other interfaces.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// Event-delivery state lives in the COM object; these calls only forward, so pairing
        /// suspend with resume is up to the caller.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Returns the suspended state as an int, so compare it against zero rather than expecting
        /// a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
