/*
 * Declares the .NET view of a COM record object: enums for record type, record usage and state
 * identifiers, plus a class whose methods are all extern and forwarded by the runtime to the
 * native COM object. A record carries a key, type, usage, mutability flag, content and annotation,
 * set through Initialize or AddNew. It also acts as a keyed, indexed collection of child records.
 * Persistence runs through Persist, Load and Save, alongside PreLoad and PostLoad. Events are
 * raised through the ICogCollectionEvents source interface, and SuspendEventDelivery and
 * ResumeAndFireEvent bracket their delivery.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Values passed as the RecordType argument of Initialize and AddNew, and they must match the
    /// native type library exactly.
    /// </summary>
    public enum CogRecordTypeConstants
    {
        cogRecordTypeImage = 16777229,

        cogRecordTypeGraphic = 33554445,

        cogRecordTypeGraphicsCollection = 3145741,

        cogRecordTypeString = 8,

        cogRecordTypeStringsCollection = 4194317,

        cogRecordTypeDisplayMethod = 100728832,

        cogRecordTypeDisplayPropPut = 100925440,

        cogRecordTypeDisplayPropPutRef = 101187584,

        /// <summary>
        /// FHidden keeps these members out of type-library browsers while leaving them usable from
        /// code.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogRecordTypeAcqFifo = 5242893,

        /// <summary>
        /// Same numeric value as cogRecordUsageToolDefined, so the two enums share this value for
        /// their tool-defined members.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogRecordTypeToolDefined = 1073741824,

        /// <summary>
        /// Same numeric value as cogRecordUsageUserDefined in the usage enum.
        /// </summary>
        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogRecordTypeUserDefined = 1610612736,
    }

    /// <summary>
    /// Values passed as the RecordUsage argument of Initialize and AddNew.
    /// </summary>
    public enum CogRecordUsageConstants
    {
        cogRecordUsageTool = 1,

        cogRecordUsageConfiguration = 2,

        cogRecordUsagePattern = 3,

        cogRecordUsageInput = 4,

        cogRecordUsageDiagnostic = 5,

        cogRecordUsageResult = 6,

        cogRecordUsageTemporary = 7,

        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogRecordUsageLiveVideo = 256,

        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogRecordUsageToolDefined = 1073741824,

        [TypeLibVar(TypeLibVarFlags.FHidden)]
        cogRecordUsageUserDefined = 1610612736,
    }

    /// <summary>
    /// Each ID names one record property; cogRecord_Content equals the DispId on let_Content, so
    /// these are the dispatch IDs of the record's own state.
    /// </summary>
    public enum CogRecordStateIDs
    {
        cogRecord_RecordKey = 16834580,

        cogRecord_RecordType = 16834581,

        cogRecord_RecordUsage = 16834582,

        cogRecord_ContentMutable = 16834583,

        cogRecord_Content = 16834584,

        cogRecord_Annotation = 16834585,
    }

    /// <summary>
    /// ComImport with FCanCreate lets new instances be created from the Guid.
    /// ClassInterfaceType.None stops .NET generating its own class interface. The doubled null ends
    /// the event source list. SuppressUnmanagedCodeSecurity skips the security stack walk on each
    /// native call.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F746D5F8-AEAA-11D4-BF7E-006008BE1019")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents\u0000\u0000")]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class CogRecordClass : ICogRecord, CogRecord, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, IEnumerable
    {
        /// <summary>
        /// let_ is the by-value property put for Content, marshaled as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(16834584)]
        public virtual extern void let_Content([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16834611)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord Copy();

        /// <summary>
        /// DispId -4 is the standard new-enum ID. The custom marshaler wraps the native enumerator
        /// as an IEnumerator, so foreach works over the child records.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916488)]
        public virtual extern int FindItem([In] [MarshalAs(UnmanagedType.Interface)] CogRecord Item);

        /// <summary>
        /// get_Key and set_Key share one DispId and together form the indexed Key property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(16916485)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Key([In] int Index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916486)]
        public virtual extern int FindKey([In] [MarshalAs(UnmanagedType.BStr)] string Key);

        /// <summary>
        /// KeyOrIndex goes across as a VARIANT, so either a string key or an integer index can be
        /// passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916481)]
        public virtual extern void Remove([In] [MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916482)]
        public virtual extern void Move([In] int FromIndex, [In] int ToIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916483)]
        public virtual extern void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(16916485)]
        public virtual extern void set_Key([In] int Index, [In] [MarshalAs(UnmanagedType.BStr)] string pvarRet);

        /// <summary>
        /// If the caller omits Index, the default -1 is sent through to the native Add unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916484)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] CogRecord Item, [In] int Index = -1);

        /// <summary>
        /// RecordType and RecordUsage take the enums above. Content is passed by reference as a
        /// VARIANT, and the trailing arguments are optional.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16834614)]
        public virtual extern void Initialize([In] [MarshalAs(UnmanagedType.BStr)] string RecordKey, [In] CogRecordTypeConstants RecordType, [In] CogRecordUsageConstants RecordUsage, [In] bool ContentMutable, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Content, [In] [Optional] [MarshalAs(UnmanagedType.BStr)] string Annotation, [In] [Optional] [MarshalAs(UnmanagedType.Interface)] ICogRecordConstructor Constructor, [In] [Optional] int Flags);

        /// <summary>
        /// Takes the same arguments as Initialize but returns the newly created child record.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16834615)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogRecord AddNew([In] [MarshalAs(UnmanagedType.BStr)] string RecordKey, [In] CogRecordTypeConstants RecordType, [In] CogRecordUsageConstants RecordUsage, [In] bool ContentMutable, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object Content, [In] [Optional] [MarshalAs(UnmanagedType.BStr)] string Annotation, [In] [Optional] [MarshalAs(UnmanagedType.Interface)] ICogRecordConstructor Constructor, [In] [Optional] int Flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

        /// <summary>
        /// Options defaults to cogPersistOptionAll when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        /// <summary>
        /// The size comes back in the native _ULARGE_INTEGER struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        /// <summary>
        /// Explicit implementation so that IPersist.GetClassID binds to its own native slot,
        /// separate from the public GetClassID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);

        /// <summary>
        /// Call ResumeAndFireEvent afterwards so event delivery starts again.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
