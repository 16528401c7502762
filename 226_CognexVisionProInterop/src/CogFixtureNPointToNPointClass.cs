/*
 * Wraps a COM object as a .NET class with no fields and no method bodies: each member is an extern
 * internal call that the runtime forwards to the COM object, so all point data and settings live
 * in that object. The members edit an indexed list of point pairs, each an unfixtured X/Y with a
 * raw fixtured X/Y. A pair can be edited one coordinate at a time through indexed getters and
 * setters, one point at a time through Get/Set calls, or as a whole through add and delete.
 * Execute takes an image and hands back a result object. Alongside these come a variant Tag,
 * cloning, archive and stream persistence, a changed flag and control over change-event delivery.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// ComImport with ClassInterfaceType.None means no class interface is generated, so callers
    /// reach the object only through the listed interfaces. ComSourceInterfaces names
    /// ICogChangeEvent as the outgoing event interface, which ICogChangeEvent_Event exposes as .NET
    /// events. SuppressUnmanagedCodeSecurity skips the per-call permission stack walk on runtimes
    /// that perform one.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Ve" +
        "rsion=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [SuppressUnmanagedCodeSecurityAttribute()]
    [TypeLibTypeAttribute(((System.Int16)(2)))]
    [GuidAttribute("444CACD4-CF00-11D5-BD43-00104B1CAA62")]
    [ComImport()]
    public class CogFixtureNPointToNPointClass : ICogFixtureNPointToNPoint, CogFixtureNPointToNPoint, ICogChangeEvent_Event, ICogFixtureNPointToNPointParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// The getter and setter share one DISPID, so a late-bound caller sees them as a single
        /// indexed property read and written by Index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027017)]
        public virtual extern double get_UnfixturedPointY([In()] int Index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027017)]
        public virtual extern void set_UnfixturedPointY([In()] int Index, [In()] double pVal);
        
        /// <summary>
        /// Both raw fixtured X accessors use DISPID 0x1027014, forming one indexed property, so one
        /// coordinate of the point at Index can be written without passing the other.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027014)]
        public virtual extern double get_RawFixturedPointX([In()] int Index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027014)]
        public virtual extern void set_RawFixturedPointX([In()] int Index, [In()] double pVal);
        
        /// <summary>
        /// Paired with set_RawFixturedPointY under one DISPID; together with the X pair, each
        /// coordinate of a raw fixtured point is reachable on its own.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027015)]
        public virtual extern double get_RawFixturedPointY([In()] int Index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027015)]
        public virtual extern void set_RawFixturedPointY([In()] int Index, [In()] double pVal);
        
        /// <summary>
        /// Writes both coordinates of one unfixtured point in a single call, one COM round trip
        /// where the per-coordinate setters take two.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x102701e)]
        public virtual extern void SetUnfixturedPoint([In()] int Index, [In()] double X, [In()] double Y);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x102701f)]
        public virtual extern void SetRawFixturedPoint([In()] int Index, [In()] double X, [In()] double Y);
        
        /// <summary>
        /// Fills X and Y through out parameters in one call instead of separate indexed reads.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027020)]
        public virtual extern void GetUnfixturedPoint([In()] int Index, out double X, out double Y);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027021)]
        public virtual extern void GetRawFixturedPoint([In()] int Index, out double X, out double Y);
        
        /// <summary>
        /// Adds one whole pair; the argument order is unfixtured X, Y, then raw fixtured X, Y, and
        /// swapping the two groups would store each point in the other's space.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027022)]
        public virtual extern void AddPointPair([In()] double UnfixturedX, [In()] double UnfixturedY, [In()] double RawFixturedX, [In()] double RawFixturedY);
        
        /// <summary>
        /// Removes the pair at Index, both points together; because the call is extern, the wrapper
        /// checks nothing and any range handling happens in the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027023)]
        public virtual extern void DeletePointPair([In()] int Index);
        
        /// <summary>
        /// Marshals the input image and the returned result as COM interface pointers, so both
        /// remain COM objects on either side of the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(0x1027025)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogFixtureNPointToNPointResult Execute([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage);

        /// <summary>
        /// These explicit implementations route calls made through ICogFixtureNPointToNPointParams
        /// to the COM object; unlike the public methods of the same names, they carry no DispId.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ICogFixtureNPointToNPointParams.SetUnfixturedPoint([In()] int Index, [In()] double X, [In()] double Y);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ICogFixtureNPointToNPointParams.SetRawFixturedPoint([In()] int Index, [In()] double X, [In()] double Y);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ICogFixtureNPointToNPointParams.GetUnfixturedPoint([In()] int Index, out double X, out double Y);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ICogFixtureNPointToNPointParams.GetRawFixturedPoint([In()] int Index, out double X, out double Y);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ICogFixtureNPointToNPointParams.AddPointPair([In()] double UnfixturedX, [In()] double UnfixturedY, [In()] double RawFixturedX, [In()] double RawFixturedY);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void ICogFixtureNPointToNPointParams.DeletePointPair([In()] int Index);

        /// <summary>
        /// The name comes back as a BSTR that the marshaler turns into a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Clone returns only an ICogObject, so callers cast it to the interface whose members they
        /// need.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// Takes a ProgID or CLSID string as a BSTR and returns the new object's raw IUnknown as
        /// object, which the caller casts to the interface it expects.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag is marshaled as a VARIANT (UnmanagedType.Struct), so any value a VARIANT can hold
        /// round-trips as object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag are the two COM put forms of the Tag property, by value and by
        /// reference, and both pass the value as a VARIANT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Callers that leave out Options get the fixed default written in the signature.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xFFFFFF);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// HasChanged is a plain bool that callers can both read and set through the paired
        /// accessors.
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
        /// Load reads the object's state from a COM IStream, and Save below writes it back to one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int; under IPersistStream, a nonzero value clears the dirty state once
        /// the save succeeds.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// Reports the maximum stream size as a ULARGE_INTEGER through an out parameter, which
        /// IPersistStream callers use to size storage before Save.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Calls made through IPersist land on this explicit GetClassID, while the public one
        /// serves the other interfaces; both return the Guid through out.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// The wrapper keeps no suspend state of its own; each of the three event-delivery calls
        /// goes straight to the COM object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// The suspended state comes back as a plain int rather than a marshaled bool, so callers
        /// compare it against zero.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
